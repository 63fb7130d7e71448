/*
 * Carries the error code, message and, optionally, the API method name from a failed Ali API call,
 * and formats them into one multi-line Message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 阿里官方API调用异常。
    /// 指调用阿里官方API时发生的错误
    /// </summary>
    public class AliApiException : Exception
    {
        public string ErrorCode { get; private set; }

        public string ErrorMessage { get; private set; }

        /// <summary>
        /// 调用的API方法名
        /// </summary>
        public string MethodName { get; private set; }

        /// <summary>
        /// A null or empty code leaves ErrorCode null. A blank message is replaced by a fixed
        /// default text; otherwise both values are trimmed.
        /// </summary>
        public AliApiException(string errorCode, string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorCode))
            {
                ErrorCode = errorCode.Trim();
            }
            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                ErrorMessage = "请求API时出现未知异常";
            }
            else
            {
                ErrorMessage = errorMessage.Trim();
            }
        }

        public AliApiException(string methodName, string errorCode, string errorMessage)
            : this(errorCode, errorMessage)
        {
            this.MethodName = methodName;
        }

        /// <summary>
        /// Starts with the message, then adds the code line and the method line only when each is
        /// non-blank. For example, code "500" with message "timeout" gives two lines: the message,
        /// then the code.
        /// </summary>
        public override string Message
        {
            get
            {
                var messages = new List<string>();
                messages.Add(ErrorMessage);
                if (!string.IsNullOrWhiteSpace(ErrorCode)) { messages.Add("错误代码：" + ErrorCode); }
                if (!string.IsNullOrWhiteSpace(MethodName)) { messages.Add("API方法：" + MethodName); }
                return string.Join(Environment.NewLine, messages);
            }
        }
    }
}
