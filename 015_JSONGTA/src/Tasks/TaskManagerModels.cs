using System.Collections.Generic;

namespace JSON.GTA.Tasks
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TaskState
    {
        /// <summary>
        /// 列队中
        /// </summary>
        Queue,

        /// <summary>
        /// 运行中
        /// </summary>
        Running,

        /// <summary>
        /// 暂停等待
        /// </summary>
        Pause,

        /// <summary>
        /// 中止
        /// </summary>
        Stop,

        /// <summary>
        /// 已删除
        /// </summary>
        Removed,

        /// <summary>
        /// 任务执行结束
        /// </summary>
        Finish
    }

    /// <summary>
    /// 任务子项的状态
    /// </summary>
    public enum TaskItemStatus
    {
        /// <summary>
        /// 等待
        /// </summary>
        Waitting,

        /// <summary>
        /// 运行中
        /// </summary>
        Running,

        /// <summary>
        /// 已完成
        /// </summary>
        Completed,

        /// <summary>
        /// 错误
        /// </summary>
        Error,

        /// <summary>
        /// 忽略
        /// </summary>
        Ignore
    }
}
