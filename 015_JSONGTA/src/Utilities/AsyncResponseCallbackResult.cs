/*
 * Pairs a WebResponse with the IAsyncResult of the call that produced it, and every IAsyncResult
 * member forwards to that inner result, so callers can wait on it or inspect it while also reading
 * the response.
 */
using System;
using System.Net;
using System.Threading;

namespace JSON.GTA.Utilities
{
    public class AsyncResponseCallbackResult : IAsyncResult
    {
        public WebResponse Response;
        public AsyncResponseCallbackResult(WebResponse response, IAsyncResult result)
        {
            this.Response = response;
            this.InnerResult = result;
        }
        public IAsyncResult InnerResult { get; private set; }

        public object AsyncState
        {
            // A null inner result makes each of these getters throw.
            get { return this.InnerResult.AsyncState; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return this.InnerResult.AsyncWaitHandle; }
        }

        public bool CompletedSynchronously
        {
            get { return this.InnerResult.CompletedSynchronously; }
        }

        public bool IsCompleted
        {
            get { return this.InnerResult.IsCompleted; }
        }
    }
}
