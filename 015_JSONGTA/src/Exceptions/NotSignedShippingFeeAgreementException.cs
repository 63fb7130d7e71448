/*
 * Raised when online shipping is used before the shipping fee agreement is signed; its message is
 * a fixed literal.
 */
using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 未签署运费协议异常
    /// </summary>
    public class NotSignedShippingFeeAgreementException: Exception
    {
        public NotSignedShippingFeeAgreementException() : base("使用线上发货功能，必须完成运费协议签署") { }
    }
}
