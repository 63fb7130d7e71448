/*
 * Handles QQ sign-in with the implicit flow. The authorize URL asks for response_type=token, so
 * the value passed to Authorize is already an access token. Authorize sends it to the "me"
 * endpoint, cuts the JSON out of the callback(...) wrapper in the reply and takes its openid as
 * the account identity.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JSON.GTA.Utilities;
using WebUtility = JSON.GTA.Utilities.WebUtility;

namespace JSON.GTA.LoginCore
{
    public class QQLogin : ILogin
    {
        public string AppKey
        {
            get { return "YOUR_QQ_APP_ID"; }
        }

        public string AppSecret
        {
            get { return "YOUR_QQ_APP_SECRET"; }
        }

        public string ProviderName
        {
            get { return "腾讯QQ"; }
        }

        public string CallBackUrl
        {
            get { return WebUtility.ApiCallbackUri; }
        }

        public void OpenAuthorizeUri()
        {
            WebUtility.OpenUrl(GetAuthorizeUrl());
        }

        private string GetAuthorizeUrl()
        {
            return string.Format("https://graph.qq.com/oauth2.0/authorize?response_type=token&client_id={0}&redirect_uri={1}", this.AppKey, this.CallBackUrl);
        }

        public API.Contract.ThirdPartyAccount Authorize(string code, string loginId = null)
        {
            try
            {
                using (WebResponse response1 = Utility.CreateGetRequest(string.Format("https://graph.qq.com/oauth2.0/me?access_token={0}", code), null, null, null).GetResponse())
                {
                    // The match starts at the space after "callback(" and runs lazily to the first
                    // ')'. For example, "callback( {"openid":"A1"} );" yields " {"openid":"A1"} "
                    // and openId A1. A reply without that space gives an empty match, whose null
                    // JObject then ends in InvalidLoginException.
                    string openId = (JsonConvert.DeserializeObject(Regex.Match(Utility.GetResponseString(response1), @"(?<=callback\() .*?(?=\))").Value) as JObject)["openid"].ToString();

                    // openId fills both the identity and the access-token slot, with an empty
                    // refresh token.
                    return new API.Contract.ThirdPartyAccount(openId, string.Empty, openId);
                }
            }
            catch
            {
                throw new InvalidLoginException(ProviderName);
            }
        }

        private string GetAccessTokenParameter(string code)
        {
            return string.Format("client_id={0}&client_secret={1}&grant_type=authorization_code&code={2}&redirect_uri={3}", AppKey, AppSecret, code, CallBackUrl);
        }

        public Uri Icon
        {
            get { return new Uri("/JSON.GTA.LoginCore;component/ICO/QQ.jpg", UriKind.Relative); }
        }

        public string RefreshAccessToken(string refreshToken)
        {
            throw new NotImplementedException();
        }
    }
}
