/*
 * Exception with a fixed message signalling that the user paused a task.
 */
using System;
namespace JSON.GTA.Exceptions
{
    public class PauseTaskException : Exception
    {
        public PauseTaskException() : base("用户暂停任务") { }
    }
}
