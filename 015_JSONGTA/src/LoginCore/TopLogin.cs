/*
 * Handles Taobao sign-in with the authorization-code flow. Authorize posts the code to the token
 * endpoint and builds the account from taobao_user_id, refresh_token and access_token in the one
 * JSON reply, so this provider does return a refresh token. ShopType reports 3 for this provider.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JSON.GTA.Utilities;
using WebUtility = JSON.GTA.Utilities.WebUtility;

namespace JSON.GTA.LoginCore
{
    public class TopLogin : ILogin
    {
        public byte? ShopType
        {
            get { return 3; }
        }

        public string AppKey
        {
            get { return "YOUR_TAOBAO_APP_KEY"; }
        }

        public string AppSecret
        {
            get { return "YOUR_TAOBAO_APP_SECRET"; }
        }

        public string CallBackUrl
        {
            get { return WebUtility.ApiCallbackUri; }
        }

        private string GetAccessTokenParameter(string code)
        {
            return string.Format("client_id={0}&client_secret={1}&grant_type=authorization_code&code={2}&redirect_uri=http://www.shop-login.example/login/sinalogin.htm&view=web&scope=item", AppKey, AppSecret, code, CallBackUrl);
        }

        private string GetAuthorizeUrl()
        {
            return string.Format("https://oauth.taobao.com/authorize?response_type=code&client_id={0}&redirect_uri={1}", this.AppKey, this.CallBackUrl);
        }

        public void OpenAuthorizeUri()
        {
            WebUtility.OpenUrl(GetAuthorizeUrl());
        }

        /// <summary>
        /// loginId is ignored. All three keys must be present: any one missing throws inside the
        /// try and becomes InvalidLoginException.
        /// </summary>
        public API.Contract.ThirdPartyAccount Authorize(string code, string loginId = null)
        {

            try
            {
                using (HttpWebResponse response1 = Utility.CreatePostHttpResponse("https://oauth.taobao.com/token", GetAccessTokenParameter(code)))
                {
                    // The reply body is decoded with the system default encoding by the
                    // one-argument GetResponseString.
                    object obj = JsonConvert.DeserializeObject(Utility.GetResponseString(response1));
                    string uid = (obj as JObject)["taobao_user_id"].ToString();
                    string accessToken = (obj as JObject)["access_token"].ToString();
                    string refreshToken = (obj as JObject)["refresh_token"].ToString();
                    return new API.Contract.ThirdPartyAccount(uid, refreshToken, accessToken);
                }
            }
            catch
            {
                throw new InvalidLoginException(ProviderName);
            }
        }

        public string ProviderName
        {
            get { return "淘宝"; }
        }

        public Uri Icon
        {
            get { return new Uri("/JSON.GTA.LoginCore;component/ICO/top.png", UriKind.Relative); }
        }

        public string RefreshAccessToken(string refreshToken)
        {
            throw new NotImplementedException();
        }
    }
}
