/*
 * Event data that carries the removed GTATask in its RemoveTask property.
 */
using System;

namespace JSON.GTA.Tasks
{
    public class TaskRemovedEventArgs : EventArgs
    {
        public TaskRemovedEventArgs(GTATask task)
        {
            RemoveTask = task;
        }

        /// <summary>
        /// 被移除的任务
        /// </summary>
        public GTATask RemoveTask { get; set; }
    }
}
