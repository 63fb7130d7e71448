/*
 * Builds an API error exception whose message can be produced lazily by a callback. The callback
 * receives the exception and the base message, and whatever it leaves in InnertMessage becomes
 * Message. Without a callback, the base message is used. An empty or whitespace result falls back
 * to the inner exception's message, then to a fixed text.
 */
using System;

namespace JSON.GTA.Exceptions
{
    public class ApiException : NORSALIOException
    {
        /// <summary>
        /// Callback that supplies the display text; the errorCode constructor never sets it, so it
        /// stays null there.
        /// </summary>
        private Action<ApiException, string> handErrorMessage;
        /// <summary>
        /// Set only inside GetMessage, so the call made by the constructor does not count and the
        /// first read of Message runs the callback again.
        /// </summary>
        private bool hasGetErrorMessage;

        /// <summary>
        /// Resolves to the errorCode/parameters/message overload with both codes null, so message
        /// is stored as the base message and as InnertMessage.
        /// </summary>
        public ApiException(string message)
            : this(null, null, message)
        {
        }

        /// <summary>
        /// Passes a null callback, so Message resolves to the base message.
        /// </summary>
        public ApiException(string message, Exception innerException)
            : this(message, innerException, null)
        {
        }

        public ApiException(string message, Exception innerException, Action<ApiException, string> handErrorMessage, string apiSource = null, string parameters = null)
            : base(message, innerException)
        {
            APISource = apiSource;
            Parameters = parameters;
            this.handErrorMessage = handErrorMessage;

            if (handErrorMessage != null)
            {
                handErrorMessage(this, base.Message);
            }
        }

        /// <summary>
        /// Keeps no callback, so GetMessage returns the base message rather than InnertMessage.
        /// </summary>
        public ApiException(string errorCode, string parameters, string message)
            : base(message, true, true)
        {
            ErrorCode = errorCode;
            Parameters = parameters;
            InnertMessage = message;
        }

        /// <summary>
        /// 外贸API的地址
        /// </summary>
        public string APISource { get; private set; }

        /// <summary>
        /// 外贸API返回的错误码
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// 动态参数
        /// </summary>
        public string Parameters { get; private set; }

        /// <summary>
        /// 是否记录
        /// </summary>
        public override bool ShouldRecord
        {
            get
            {
                return true;
            }
        }

        public string InnertMessage { get; set; }

        public override string Message
        {
            get
            {
                var message = GetMessage();
                if (string.IsNullOrWhiteSpace(message))
                {
                    if (InnerException != null && !string.IsNullOrEmpty(InnerException.Message))
                    {
                        return InnerException.Message;
                    }

                    return "未知错误";
                }

                return message;
            }
        }

        private string GetMessage()
        {
            if (!hasGetErrorMessage && handErrorMessage != null)
            {
                handErrorMessage(this, base.Message);
                hasGetErrorMessage = true;
            }
            else if (handErrorMessage == null)
            {
                return base.Message;
            }

            return InnertMessage;
        }
    }
}
