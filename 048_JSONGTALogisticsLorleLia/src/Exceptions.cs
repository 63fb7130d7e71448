/*
 * Two exception types with fixed messages. They separate a failed refresh grant, which needs a new
 * authorization, from an expired access token, which a refresh can renew.
 */
using System;

namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// refresh_token 或授权码已失效（invalid_grant），需要重新授权
    /// </summary>
    public class InvalidRefreshException : Exception
    {
        public InvalidRefreshException()
            : base("授权已过期，请重新授权")
        {
        }
    }

    /// <summary>
    /// access_token 已失效（invalid_token），需要用 refresh_token 重新获取
    /// </summary>
    public class InvalidTokenException : Exception
    {
        public InvalidTokenException()
            : base("access_token 已失效")
        {
        }
    }
}
