/*
 * Signals failed parameter initialization with the InitializingFailedExceptionMessage resource
 * text, deriving straight from Exception rather than the common base.
 */
using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 初始化参数失败
    /// </summary>
    public class InitializingFailedException : Exception
    {
        public InitializingFailedException()
            : base(ErrorMessage.InitializingFailedExceptionMessage)
        { }
    }
}
