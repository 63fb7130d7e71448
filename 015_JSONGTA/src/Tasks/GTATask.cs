namespace JSON.GTA.Tasks
{
    /// <summary>
    /// 任务：以 TaskID 区分，State 为当前状态
    /// </summary>
    public class GTATask
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public string TaskID { get; set; }

        /// <summary>
        /// 任务状态
        /// </summary>
        public TaskState State { get; set; }
    }
}
