/*
 * Exception for a failed HTTP request, holding the WebException and the request URL. When built
 * from a WebException that has a response, it also keeps that response's body as Description.
 * Message comes from a supplied text or else ErrorMessage.WebException, and the overrides make
 * ShouldRecord and ShowErrorWindow report false.
 */
using System.Text;
using System.Net;
using System.IO;
namespace JSON.LogisticsDock
{
    /// <summary>
    /// Http请求WEB时发生的异常信息
    /// </summary>
    public class RequestWebException : NORSALIOException
    {
        /// <summary>
        /// 内部异常消息
        /// </summary>
        private string innerMessage;


        /// <summary>
        /// Reads the error response body into Description. Any exception while reading is
        /// swallowed, leaving Description unset.
        /// </summary>
        public RequestWebException(WebException webEx)
        {
            this.InnerWebException = webEx;
            if (webEx != null && webEx.Response != null)
            {
                try
                {
                    this.Description = GetResponseString(webEx.Response, System.Text.Encoding.UTF8);
                    base.ShouldRecord = true;
                }
                catch { }
            }
        }

        #region private method

        /// <summary>
        /// A read IOException becomes a RequestWebException that carries only the response URI; the
        /// constructor's empty catch then discards it.
        /// </summary>
        private string GetResponseString(WebResponse response, Encoding encode)
        {
            if (response != null)
            {
                try
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), encode))
                    {
                        return reader.ReadToEnd();
                    }
                }
                catch (IOException)
                {
                    throw new RequestWebException(null, response.ResponseUri.ToString());
                }
            }
            else
            {
                return "";
            }

        }

        #endregion

        public RequestWebException(WebException webEx, string requestUrl)
        {
            this.InnerWebException = webEx;
            this.Url = requestUrl;
        }

        /// <summary>
        /// The only constructor that sets the custom text that Message returns.
        /// </summary>
        public RequestWebException(WebException webEx, string requestUrl, string message)
            : this(webEx, requestUrl)
        {
            this.innerMessage = message;
        }

        public string Url { get; set; }

        /// <summary>
        /// 异常类型描述
        /// </summary>
        public override string Message
        {
            get
            {
                if (string.IsNullOrEmpty(innerMessage))
                {
                    return ErrorMessage.WebException;
                }
                return innerMessage;
            }
        }

        /// <summary>
        /// Returns false no matter what the base setters stored.
        /// </summary>
        public override bool ShouldRecord
        {
            get
            {
                return false;
            }
        }

        public override bool ShowErrorWindow
        {
            get
            {
                return false;
            }
        }

        public WebException InnerWebException { get; set; }
    }
}
