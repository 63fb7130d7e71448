/*
 * Handles Google sign-in with the OAuth 2 authorization-code flow, asking only for the profile
 * scope. Authorize posts the returned code to the token endpoint and reads access_token from the
 * JSON reply. It then calls the userinfo endpoint with that token and takes the returned id as the
 * account identity. No refresh token is kept.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JSON.GTA.Utilities;
using WebUtility = JSON.GTA.Utilities.WebUtility;

namespace JSON.GTA.LoginCore
{
    public class GoogleLogin : ILogin
    {
        public byte? ShopType
        {
            get { return null; }
        }

        public string AppKey
        {
            get { return "YOUR_GOOGLE_CLIENT_ID"; }
        }

        public string AppSecret
        {
            get { return "YOUR_GOOGLE_CLIENT_SECRET"; }
        }

        public string ProviderName
        {
            get { return "谷歌"; }
        }

        public string CallBackUrl
        {
            get { return WebUtility.ApiCallbackUri; }
        }

        public void OpenAuthorizeUri()
        {
            WebUtility.OpenUrl(GetAuthorizeUrl());
        }

        /// <summary>
        /// loginId is not consulted. A failed request, unreadable JSON or a missing key leads to a
        /// null dereference or web error inside the try, and all of these surface as
        /// InvalidLoginException.
        /// </summary>
        public API.Contract.ThirdPartyAccount Authorize(string code, string loginId = null)
        {
            try
            {
                using (HttpWebResponse response1 = Utility.CreatePostHttpResponse("https://accounts.google.com/o/oauth2/token", GetAccessTokenParameter(code)))
                {
                    string accessToken = (JsonConvert.DeserializeObject(Utility.GetResponseString(response1)) as JObject)["access_token"].ToString();
                    using (WebResponse response2 = Utility.CreateGetRequest(string.Format("https://www.googleapis.com/oauth2/v1/userinfo?access_token={0}", accessToken), null, null, null).GetResponse())
                    {
                        // The account is built from the userinfo id, an empty refresh token and
                        // the token from the first call. The userinfo reply is read as UTF-8,
                        // while the token reply uses the system default encoding.
                        return new API.Contract.ThirdPartyAccount((JsonConvert.DeserializeObject(Utility.GetResponseString(response2, Encoding.UTF8)) as JObject)["id"].ToString(), string.Empty, accessToken);
                    }
                }
            }
            catch
            {
                throw new InvalidLoginException(ProviderName);
            }
        }

        private string GetAccessTokenParameter(string code)
        {
            // Form body for the code exchange, posted form-encoded by
            // Utility.CreatePostHttpResponse. OAuth 2 requires redirect_uri to match the one sent
            // by GetAuthorizeUrl, and both come from CallBackUrl.
            return string.Format("client_id={0}&client_secret={1}&grant_type=authorization_code&code={2}&redirect_uri={3}", AppKey, AppSecret, code, CallBackUrl);
        }

        private string GetAuthorizeUrl()
        {
            return string.Format("https://accounts.google.com/o/oauth2/auth?client_id={0}&response_type=code&redirect_uri={1}&scope=https://www.googleapis.com/auth/userinfo.profile", this.AppKey, this.CallBackUrl);
        }

        public Uri Icon
        {
            get { return new Uri("/JSON.GTA.LoginCore;component/ICO/google.png", UriKind.Relative); }
        }

        public string RefreshAccessToken(string refreshToken)
        {
            throw new NotImplementedException();
        }
    }
}
