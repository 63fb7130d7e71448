/*
 * Carries the outcome of a ThreadProxy.Execute call to its callback: either an exception or a
 * result, plus a caller-supplied Tag.
 */
using System;

namespace JSON.GTA.Archive
{
    public class ThreadProxyCallbackResult
    {
        public bool HasError
        {
            get { return this.Error != null; }
        }

        public Exception Error { get; private set; }
        public object Tag { get; private set; }
        private object _result;
        public object Result
        {
            get
            {
                // Reading Result after a failed call rethrows the stored exception, so check
                // HasError first.
                if (this.HasError)
                    throw this.Error;

                return _result;
            }
            private set { _result = value; }
        }

        public ThreadProxyCallbackResult(object tag, Exception e)
        {
            this.Tag = tag;
            this.Error = e;
        }

        public ThreadProxyCallbackResult(object tag, object result)
        {
            this.Tag = tag;
            this.Result = result;
        }
    }
}
