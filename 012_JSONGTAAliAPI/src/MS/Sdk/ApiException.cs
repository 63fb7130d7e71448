using System;

namespace MS.Sdk
{
    /// <summary>
    /// 接口服务返回的错误（HTTP 错误应答），ErrorCode 为服务给出的错误码
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(string errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// 错误码，如 invalid-ShopIdentity-Over-Authrize（店铺授权失效）
        /// </summary>
        public string ErrorCode { get; private set; }
    }
}
