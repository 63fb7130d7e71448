/*
 * Holds an OAuth refresh token and access token; outside code reads both and can replace either
 * one through the two setter methods, which do no validation.
 */
namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// OAuth 帐号：access_token 用于请求头，过期后用 refresh_token 重新获取
    /// </summary>
    public class Account
    {
        public Account(string refreshToken, string token)
        {
            RefreshToken = refreshToken;
            Token = token;
        }

        public string RefreshToken { get; private set; }

        public string Token { get; private set; }

        public void SetToken(string token)
        {
            Token = token;
        }

        public void SetRefreshToken(string refreshToken)
        {
            RefreshToken = refreshToken;
        }
    }
}
