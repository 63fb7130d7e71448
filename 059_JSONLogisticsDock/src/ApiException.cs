/*
 * Wraps an API call failure with its method name, parameters and error code. It can hand the
 * message text to a callback that fills InnertMessage. When no message is produced, Message falls
 * back to the inner exception's message and then to a fixed unknown-error text.
 */
using System;
namespace JSON.LogisticsDock
{
    /// <summary>
    /// API调用异常
    /// </summary>
    public class ApiException : NORSALIOException
    {
        /// <summary>
        /// Callback that receives the exception and the base message. It is expected to set
        /// InnertMessage, which GetMessage then returns.
        /// </summary>
        private Action<ApiException, string> handErrorMessage;

        /// <summary>
        /// The message goes in as the third argument, so it becomes both the base message and
        /// InnertMessage, while the code and parameters stay null.
        /// </summary>
        public ApiException(string message)
            : this(null, null, message)
        {
        }

        /// <summary>
        /// The callback runs once here. Because hasGetErrorMessage starts false, it runs again on
        /// the first read of Message.
        /// </summary>
        public ApiException(string message, Exception innerException, Action<ApiException, string> handErrorMessage, string apiSource = null, string parameters = null)
            : base(message, innerException)
        {
            this.APISource = apiSource;
            this.Parameters = parameters;
            this.handErrorMessage = handErrorMessage;
            if (handErrorMessage != null)
            {
                handErrorMessage(this, base.Message);
            }
        }

        public ApiException(string errorCode, string parameters, string message)
            : base(message, true, true)
        {
            this.ErrorCode = errorCode;
            this.Parameters = parameters;
            this.InnertMessage = message;
        }

        /// <summary>
        /// API方法名称
        /// </summary>
        public string APISource { get; private set; }

        public string ErrorCode { get; set; }

        /// <summary>
        /// API入参
        /// </summary>
        public string Parameters { get; private set; }

        public override bool ShouldRecord
        {
            get { return true; }
        }

        public string InnertMessage { get; set; }

        public override string Message
        {
            get
            {
                string message = GetMessage();
                if (string.IsNullOrWhiteSpace(message))
                {
                    if (InnerException != null && !string.IsNullOrEmpty(InnerException.Message))
                    {
                        return InnerException.Message;
                    }
                    else
                    {
                        return "未知错误";
                    }
                }
                else
                {
                    return message;
                }
            }
        }

        /// <summary>
        /// Without a callback, returns the base message. With one, calls it on first use and then
        /// returns InnertMessage, which may be null and so trigger the fallback in Message.
        /// </summary>
        private string GetMessage()
        {
            if (!hasGetErrorMessage && handErrorMessage != null)
            {
                handErrorMessage(this, base.Message);
                hasGetErrorMessage = true;
            }
            else
            {
                if (handErrorMessage == null)
                {
                    return base.Message;
                }
            }
            return this.InnertMessage;
        }

        private bool hasGetErrorMessage = false;
    }
}
