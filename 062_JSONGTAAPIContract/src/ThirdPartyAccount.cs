/*
 * Serializable holder for the identity and refresh and access tokens from a third-party
 * authorization. The three-argument constructor sets all three properties, and the empty one
 * leaves them null.
 */
using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 第三方登录（授权）得到的账户：账户标识与令牌。
    /// </summary>
    [Serializable]
    public class ThirdPartyAccount
    {
        public ThirdPartyAccount()
        {
        }

        public ThirdPartyAccount(string identity, string refreshToken, string accessToken)
        {
            this.Identity = identity;
            this.RefreshToken = refreshToken;
            this.AccessToken = accessToken;
        }

        /// <summary>
        /// 第三方账户标识
        /// </summary>
        public string Identity { get; set; }

        public string RefreshToken { get; set; }

        public string AccessToken { get; set; }
    }
}
