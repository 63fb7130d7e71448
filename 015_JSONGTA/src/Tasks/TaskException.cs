/*
 * Task-level exception that can wrap an inner exception, but whose Message is always
 * Tasks.TaskException, whatever the inner exception says.
 */
using System;

namespace JSON.GTA.Tasks
{
    public class TaskException : Exception
    {
        public TaskException() : base() { }

        public TaskException(Exception innerException) : base(null, innerException) { }

        public override string Message
        {
            get
            {
                return Tasks.TaskException;
            }
        }
    }
}
