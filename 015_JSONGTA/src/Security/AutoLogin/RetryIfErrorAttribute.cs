/*
 * Opts a method into AutoLoginSink's retry loop. TryCount is the number of extra attempts and
 * defaults to 2. ExcludeExceptionEx lists non-ApiException types that are not retried. The params
 * constructor chains to the parameterless one, so it also gets TryCount 2.
 */
using System;

namespace JSON.GTA.Security.AutoLogin
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class RetryIfErrorAttribute : Attribute
    {
        public RetryIfErrorAttribute()
            : this(2)
        {
        }

        public RetryIfErrorAttribute(params Type[] excludeExceptionEx)
            : this()
        {
            ExcludeExceptionEx = excludeExceptionEx;
        }

        public Type[] ExcludeExceptionEx { get; set; }

        public RetryIfErrorAttribute(int tryCount)
        {
            TryCount = tryCount;
        }

        public int TryCount { get; set; }
    }
}
