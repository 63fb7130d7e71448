/*
 * Event data that carries the completed GTATask, set by the constructor and still writable
 * afterwards.
 */
using System;

namespace JSON.GTA.Tasks
{
    public class TaskCompletedEventArgs : EventArgs
    {
        public TaskCompletedEventArgs(GTATask completedTask)
        {
            CompletedTask = completedTask;
        }

        /// <summary>
        /// 已完成的任务
        /// </summary>
        public GTATask CompletedTask { get; set; }
    }
}
