using System;
using System.Threading;

namespace JSON.GTA.Archive
{
    /// <summary>
    /// Runs the work on a thread-pool thread. The callback gets the result or the error and runs
    /// on the caller's synchronization context (the UI thread for the window), or on the worker
    /// when the caller has none. Without a callback an error goes unreported.
    /// </summary>
    static class ThreadProxy
    {
        public static void Execute(Func<object> func, Action<ThreadProxyCallbackResult> callback)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(state =>
            {
                ThreadProxyCallbackResult result;
                try
                {
                    result = new ThreadProxyCallbackResult(null, func());
                }
                catch (Exception e)
                {
                    result = new ThreadProxyCallbackResult(null, e);
                }

                if (callback == null)
                    return;
                if (context != null)
                    context.Post(s => callback(result), null);
                else
                    callback(result);
            });
        }

        public static void Execute<T>(Action<T> action, T arg)
        {
            Execute(() => { action(arg); return null; }, null);
        }

        public static void Execute<T1, T2>(Action<T1, T2> action, T1 arg1, T2 arg2, Action<ThreadProxyCallbackResult> callback)
        {
            Execute(() => { action(arg1, arg2); return null; }, callback);
        }
    }
}
