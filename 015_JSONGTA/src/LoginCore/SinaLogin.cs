/*
 * Handles Sina Weibo sign-in with the authorization-code flow. OpenAuthorizeUri opens the
 * authorize page, and Authorize posts the code with the app credentials to the token endpoint. It
 * reads uid and access_token from the single JSON reply. The uid becomes the account identity, and
 * the refresh token passed on is always empty.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JSON.GTA.Utilities;
using WebUtility = JSON.GTA.Utilities.WebUtility;

namespace JSON.GTA.LoginCore
{
    public class SinaLogin : ILogin
    {
        public string AppKey
        {
            get { return "YOUR_SINA_APP_KEY"; }
        }

        public string AppSecret
        {
            get { return "YOUR_SINA_APP_SECRET"; }
        }

        public string ProviderName
        {
            get { return "新浪"; }
        }

        public string CallBackUrl
        {
            get { return WebUtility.ApiCallbackUri; }
        }

        private string GetAccessTokenParameter(string code)
        {
            // redirect_uri is the same CallBackUrl used by GetAuthorizeUrl, which OAuth 2 requires
            // for the code exchange.
            return string.Format("client_id={0}&client_secret={1}&grant_type=authorization_code&code={2}&redirect_uri={3}", AppKey, AppSecret, code, CallBackUrl);
        }

        private string GetAuthorizeUrl()
        {
            return string.Format("https://api.weibo.com/oauth2/authorize?client_id={0}&response_type=code&redirect_uri={1}", this.AppKey, this.CallBackUrl);
        }

        public void OpenAuthorizeUri()
        {
            WebUtility.OpenUrl(GetAuthorizeUrl());
        }

        /// <summary>
        /// Only one request is made, since uid is read from the token reply itself, and loginId is
        /// not consulted.
        /// </summary>
        public API.Contract.ThirdPartyAccount Authorize(string code, string loginId = null)
        {

            try
            {
                using (HttpWebResponse response1 = Utility.CreatePostHttpResponse("https://api.weibo.com/oauth2/access_token", GetAccessTokenParameter(code)))
                {
                    object obj = JsonConvert.DeserializeObject(Utility.GetResponseString(response1));
                    // A missing uid or access_token leaves the indexer null, and the ToString call
                    // throws inside the try, ending in InvalidLoginException.
                    string uid = (obj as JObject)["uid"].ToString();
                    string accessToken = (obj as JObject)["access_token"].ToString();
                    return new API.Contract.ThirdPartyAccount(uid, string.Empty, accessToken);
                }
            }
            catch
            {
                throw new InvalidLoginException(ProviderName);
            }
        }

        public Uri Icon
        {
            get { return new Uri("/JSON.GTA.LoginCore;component/ICO/sina.png", UriKind.Relative); }
        }

        public string RefreshAccessToken(string refreshToken)
        {
            throw new NotImplementedException();
        }
    }
}
