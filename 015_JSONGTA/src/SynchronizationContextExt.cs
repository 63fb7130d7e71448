/*
 * Typed overloads of SynchronizationContext.Send that pass arguments to a delegate and bring back
 * its return value. Each overload packs the delegate and its arguments into a Helper and hands it
 * to the context's Send with Execute as the callback. Execute runs the delegate through
 * DynamicInvoke and stores the result on the same Helper. Because Send waits until the callback
 * has run, the calling overload can read Result afterwards and cast it to TResult.
 */
using System;
using System.Threading;

namespace JSON.GTA
{
    /// <summary>
    /// SynchronizationContext的扩展方法类
    /// </summary>
    public static class SynchronizationContextExt
    {
        #region 帮助类

        /// <summary>
        /// 处理器
        /// </summary>
        private class Helper
        {
            /// <summary>
            /// Helper is the only state passed between the calling thread and the context's thread:
            /// Execute writes Result there, and the Send overloads read it once Send returns.
            /// </summary>
            public Delegate Method { private set; get; }
            public object[] Parameters { private set; get; }
            public object Result { get; set; }
            public Helper(Delegate method, params object[] parameters)
            {
                Method = method;
                Parameters = parameters;
            }
        }
        #endregion

        /// <summary>
        /// 同步调用指定的方法
        /// </summary>
        /// <param name="context"></param>
        /// <param name="method"></param>
        public static void Send(this SynchronizationContext context, Action method)
        {
            // Passing null to the params array leaves Parameters null, which DynamicInvoke accepts
            // for a delegate that takes no arguments.
            Helper helper = new Helper(method, null);
            context.Send(Execute, helper);
        }

        /// <summary>
        /// 同步调用指定的方法
        /// </summary>
        /// <param name="context">同步上下文对象</param>
        /// <param name="method">自定义方法</param>
        /// <param name="arg">方法的参数</param>
        public static void Send<T>(this SynchronizationContext context, Action<T> method, T arg)
        {
            Helper helper = new Helper(method, new object[] { arg });

            context.Send(Execute, helper);
        }

        /// <summary>
        /// 同步调用指定的方法
        /// </summary>
        /// <param name="context">同步上下文对象</param>
        /// <param name="method">自定义方法</param>
        /// <param name="arg1">参数1</param>
        /// <param name="arg2">参数2</param>
        public static void Send<T1, T2>(this SynchronizationContext context, Action<T1, T2> method, T1 arg1, T2 arg2)
        {
            Helper helper = new Helper(method, new object[] { arg1, arg2 });

            context.Send(Execute, helper);
        }

        /// <summary>
        /// 同步调用指定的方法
        /// </summary>
        /// <param name="context">同步上下文对象</param>
        /// <param name="method">自定义方法</param>
        public static TResult Send<TResult>(this SynchronizationContext context, Func<TResult> method)
        {
            Helper helper = new Helper(method, null);

            context.Send(Execute, helper);

            // The cast unboxes when TResult is a value type. The Action overloads never read
            // Result, where it is null.
            return (TResult)helper.Result;
        }

        /// <summary>
        /// 同步调用指定的方法
        /// </summary>
        /// <param name="context">同步上下文对象</param>
        /// <param name="method">自定义方法</param>
        /// <param name="parameter1">方法的参数</param>
        public static TResult Send<T1, TResult>(this SynchronizationContext context, Func<T1, TResult> method, T1 parameter1)
        {
            Helper helper = new Helper(method, new object[] { parameter1 });

            context.Send(Execute, helper);

            return (TResult)helper.Result;
        }

        /// <summary>
        /// 同步调用指定的方法
        /// </summary>
        /// <param name="context">同步上下文对象</param>
        /// <param name="method">自定义方法</param>
        /// <param name="parameter1">方法的参数1</param>
        /// <param name="parameter2">方法的参数2</param>
        /// <returns></returns>
        public static TResult Send<T1, T2, TResult>(this SynchronizationContext context, Func<T1, T2, TResult> method, T1 parameter1, T2 parameter2)
        {
            Helper helper = new Helper(method, new object[] { parameter1, parameter2 });

            context.Send(Execute, helper);

            return (TResult)helper.Result;
        }

        private static void Execute(object parameter)
        {
            Helper helper = (Helper)parameter;

            // DynamicInvoke matches Parameters to the delegate's parameters by position at run
            // time, and any exception thrown by the target reaches the caller wrapped in a
            // TargetInvocationException.
            helper.Result = helper.Method.DynamicInvoke(helper.Parameters);
        }
    }
}
