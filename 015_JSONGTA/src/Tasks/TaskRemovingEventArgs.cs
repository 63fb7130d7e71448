/*
 * Event data for a GTATask that is about to be removed: RemoveTask names it, and Cancel starts
 * false and can be set by handlers.
 */
using System;

namespace JSON.GTA.Tasks
{
    public class TaskRemovingEventArgs : EventArgs
    {
        public TaskRemovingEventArgs(GTATask task)
        {
            RemoveTask = task;   
        }

        /// <summary>
        /// 要移除的任务
        /// </summary>
        public GTATask RemoveTask { get; set; }

        /// <summary>
        /// 是否取消
        /// </summary>
        public bool Cancel { get; set; }
    }
}
