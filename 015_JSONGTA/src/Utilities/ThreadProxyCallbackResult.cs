/*
 * Carries the outcome of a background call to ThreadProxy callbacks: the caller's tag plus either
 * an exception or a result value. A generic subclass exposes the result already cast to its type.
 */
using System;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 后台执行的结果：Error 与 Result 只有一个有值。Result 在有错误时抛出该错误，读取前先看 HasError。
    /// </summary>
    public class ThreadProxyCallbackResult
    {
        private object _result;

        public ThreadProxyCallbackResult(object tag, Exception e)
        {
            this.Tag = tag;
            this.Error = e;
        }

        public ThreadProxyCallbackResult(object tag, object result)
        {
            this.Tag = tag;
            this._result = result;
        }

        public bool HasError
        {
            get { return this.Error != null; }
        }

        public Exception Error { get; private set; }

        /// <summary>
        /// 调用 Execute 时传入的附加对象
        /// </summary>
        public object Tag { get; private set; }

        public object Result
        {
            get
            {
                // Reading Result after a failure rethrows the stored exception, so check HasError
                // or read Error first.
                if (this.HasError)
                    throw this.Error;

                return _result;
            }
        }
    }

    /// <summary>
    /// 结果类型为 T 的后台执行结果
    /// </summary>
    public class ThreadProxyCallbackResult<T> : ThreadProxyCallbackResult
    {
        public ThreadProxyCallbackResult(object tag, Exception e)
            : base(tag, e)
        {
        }

        public ThreadProxyCallbackResult(object tag, T result)
            : base(tag, (object)result)
        {
        }

        public new T Result
        {
            // Casts the boxed value back to T. The typed constructors store a T, so the cast
            // matches whenever there is no error.
            get { return (T)base.Result; }
        }
    }
}
