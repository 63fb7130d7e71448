/*
 * Event data for a GTATask whose state changed.
 */
using System;
using System.Threading.Tasks;

namespace JSON.GTA.Tasks
{
    /// <summary>
    /// 任务状态改变事件参数
    /// </summary>
    public class TaskStateChangeEventArgs : EventArgs
    {
        public TaskStateChangeEventArgs(GTATask task)
        {
            Task = task;
        }
        /// <summary>
        /// 任务改变后的状态
        /// </summary>
        public TaskState State
        {
            // Read from the task on each access rather than stored, so it shows the current state
            // and needs Task to be non-null.
            get { return Task.State; }
        }

        /// <summary>
        /// 状态改变的任务
        /// </summary>
        public GTATask Task { get; set; }
    }
}
