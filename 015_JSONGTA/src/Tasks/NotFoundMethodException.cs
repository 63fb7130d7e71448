/*
 * Exception for a method that was not found on a type, whose Message fills a format string with
 * the type's full name and the method name.
 */
using System;

namespace JSON.GTA.Tasks
{
    public class NotFoundMethodException : Exception
    {
        public NotFoundMethodException(Type ownType, string methodName)
        {
            OwnType = ownType;
            MethodName = methodName;
        }
        
        public Type OwnType { get; set; }

        public string MethodName { get; set; }

        private string messageFormat = Tasks.NotFoundMehtod; //格式化消息

        public override string Message
        {
            get
            {
                // OwnType must be non-null when Message is read.
                return string.Format(messageFormat, OwnType.FullName, MethodName);
            }
        }
    }
}
