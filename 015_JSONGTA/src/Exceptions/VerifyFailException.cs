/*
 * Verification failure that carries only a caller-supplied message.
 */
using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 验证失败异常
    /// </summary>
    public class VerifyFailException:Exception
    {
        public VerifyFailException(string message):base(message)
        {
        }
    }
}
