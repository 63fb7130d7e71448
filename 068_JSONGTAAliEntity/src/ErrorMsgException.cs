/*
 * An exception that carries an ErrorType next to its message, so a handler can branch on the kind
 * of error as well as show the text.
 */
using System;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 带错误类型的提示信息异常
    /// </summary>
    public class ErrorMsgException : Exception
    {
        public ErrorMsgException(ErrorType errorType, string message)
            : base(message)
        {
            this.ErrorType = errorType;
        }

        public ErrorType ErrorType { get; private set; }
    }
}
