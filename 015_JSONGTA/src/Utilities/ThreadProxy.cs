/*
 * Runs a delegate on a thread-pool thread and hands its outcome to an optional callback. The
 * callback runs on the synchronization context that was current when Execute was called, or
 * directly on the pool thread when there was none. Every public Execute overload wraps its
 * delegate and arguments into a parameterless function and forwards it to the private Run methods,
 * and the Action overloads report a null result. Exceptions from the delegate are caught and
 * delivered inside the result object instead of escaping the pool thread.
 */
using System;
using System.Threading;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 在线程池中执行方法，执行完后把结果（或异常）交给回调。回调在调用 Execute 的线程的同步上下文（界面线程）中执行，
    /// 没有同步上下文时在后台线程中执行。
    /// </summary>
    public static class ThreadProxy
    {
        /// <summary>
        /// createResult decides which result class the callback receives, which lets the typed
        /// overload reuse the same queuing logic.
        /// </summary>
        private static void Run<TResult>(Func<TResult> func, Func<object, Exception, TResult, ThreadProxyCallbackResult> createResult, Action<ThreadProxyCallbackResult> callback, object tag)
        {
            // The context is captured before queuing, on the caller's thread. Reading it inside
            // the work item would give the pool thread's context, which is normally null.
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(state =>
            {
                ThreadProxyCallbackResult result;
                try
                {
                    // func runs on the pool thread. tag passes through untouched so the callback
                    // can match each result to its call.
                    result = createResult(tag, null, func());
                }
                catch (Exception e)
                {
                    result = createResult(tag, e, default(TResult));
                }

                // With no callback, the result is built and then dropped, and an exception from
                // func goes nowhere.
                if (callback == null)
                    return;
                // Post queues the callback asynchronously on the captured context, such as a UI
                // thread. Without a context, the callback runs on this pool thread.
                if (context != null)
                    context.Post(s => callback(result), null);
                else
                    callback(result);
            });
        }

        private static void Run<TResult>(Func<TResult> func, Action<ThreadProxyCallbackResult> callback, object tag)
        {
            // Casting r to object selects the result constructor rather than the Exception one,
            // even when TResult is itself an exception type.
            Run(func, (t, e, r) => e != null ? new ThreadProxyCallbackResult(t, e) : new ThreadProxyCallbackResult(t, (object)r), callback, tag);
        }

        public static void Execute<TResult>(Func<TResult> func, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            Run(func, callback, tag);
        }

        public static void Execute<T, TResult>(Func<T, TResult> func, T arg, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            // arg holds the value passed at call time, so func sees that value when it later runs
            // on the pool thread.
            Run(() => func(arg), callback, tag);
        }

        public static void Execute<T, TResult>(Func<T, TResult> func, T arg, Action<ThreadProxyCallbackResult<TResult>> callback, object tag = null)
        {
            // The callback is wrapped so that Run can hand over the base type. The cast always
            // holds because createResult here only builds ThreadProxyCallbackResult<TResult>.
            Run(() => func(arg),
                (t, e, r) => e != null ? new ThreadProxyCallbackResult<TResult>(t, e) : new ThreadProxyCallbackResult<TResult>(t, r),
                callback == null ? (Action<ThreadProxyCallbackResult>)null : result => callback((ThreadProxyCallbackResult<TResult>)result),
                tag);
        }

        public static void Execute<T1, T2, TResult>(Func<T1, T2, TResult> func, T1 arg1, T2 arg2, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            Run(() => func(arg1, arg2), callback, tag);
        }

        public static void Execute<T1, T2, T3, TResult>(Func<T1, T2, T3, TResult> func, T1 arg1, T2 arg2, T3 arg3, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            Run(() => func(arg1, arg2, arg3), callback, tag);
        }

        public static void Execute<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, TResult> func, T1 arg1, T2 arg2, T3 arg3, T4 arg4, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            Run(() => func(arg1, arg2, arg3, arg4), callback, tag);
        }

        public static void Execute(Action action, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            // Actions are adapted to Func<object> returning null, so their callbacks see a null
            // Result unless an exception occurred.
            Run<object>(() => { action(); return null; }, callback, tag);
        }

        public static void Execute<T>(Action<T> action, T arg, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            Run<object>(() => { action(arg); return null; }, callback, tag);
        }

        public static void Execute<T1, T2>(Action<T1, T2> action, T1 arg1, T2 arg2, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            Run<object>(() => { action(arg1, arg2); return null; }, callback, tag);
        }

        public static void Execute<T1, T2, T3>(Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3, Action<ThreadProxyCallbackResult> callback = null, object tag = null)
        {
            Run<object>(() => { action(arg1, arg2, arg3); return null; }, callback, tag);
        }
    }
}
