/*
 * Wraps a failed HTTP request. Message returns the text given to the three-argument constructor,
 * or the WebException resource text when none was given. ShouldRecord and ShowErrorWindow always
 * read as false through their overrides.
 */
using System.Net;
using System.Text;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// http访问抛出的错误
    /// </summary>
    public class RequestWebException : NORSALIOException
    {
        /// <summary>
        /// Set only by the three-argument constructor; while null or empty, Message returns the
        /// resource text.
        /// </summary>
        private string innerMessage;

        /// <summary>
        /// Casts null to WebException to select the single-argument overload, so no response body
        /// is read.
        /// </summary>
        public RequestWebException()
            : this((WebException)null)
        {
        }

        public RequestWebException(WebException webEx)
        {
            InnerWebException = webEx;
            // The body is read only when a response exists, decoded as UTF-8 into Description.
            if (webEx != null && webEx.Response != null)
            {
                // Read errors are swallowed, including the RequestWebException that
                // GetResponseString throws on IOException, leaving Description unset.
                try
                {
                    Description = Utility.GetResponseString(webEx.Response, Encoding.UTF8);
                    ShouldRecord = true;
                }
                catch
                { }
              
            }
        }

        /// <summary>
        /// Keeps the exception and URL but, unlike the single-argument overload, does not read the
        /// response body.
        /// </summary>
        public RequestWebException(WebException webEx, string requestUrl)
        {
            InnerWebException = webEx;
            Url = requestUrl;
        }

        public RequestWebException(WebException webEx, string requestUrl, string message)
            : this(webEx, requestUrl)
        {
            innerMessage = message;
        }

        public string Url { get; set; }

        /// <summary>
        /// 访问http的错误
        /// </summary>
        public override string Message
        {
            get
            {
                if (string.IsNullOrEmpty(innerMessage))
                {
                    return ErrorMessage.WebException;
                }
                else
                {
                    return innerMessage;
                }
            }
        }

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

        /// <summary>
        /// 内建http状态指示
        /// </summary>
        public WebException InnerWebException { get; set; }
    }
}
