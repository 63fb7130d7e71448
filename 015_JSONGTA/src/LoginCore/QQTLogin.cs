/*
 * Handles Tencent Weibo sign-in with the authorization-code flow. Authorize posts the code to the
 * token endpoint and, instead of parsing JSON, scans the reply for word=word pairs. The value of
 * name becomes the identity and the value of access_token becomes the token. A reply without an
 * access_token pair, like any request or parsing failure, ends in InvalidLoginException.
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
    public class QQTLogin : ILogin
    {
        public string AppKey
        {
            get { return "YOUR_QQ_WEIBO_APP_KEY"; }
        }

        public string AppSecret
        {
            get { return "YOUR_QQ_WEIBO_APP_SECRET"; }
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
            return string.Format("https://open.t.qq.com/cgi-bin/oauth2/authorize?client_id={0}&response_type=code&redirect_uri={1}", this.AppKey, this.CallBackUrl);
        }

        public API.Contract.ThirdPartyAccount Authorize(string code, string loginId = null)
        {
            try
            {
                using (HttpWebResponse response1 = Utility.CreatePostHttpResponse("https://open.t.qq.com/cgi-bin/oauth2/access_token", GetAccessTokenParameter(code)))
                {
                    // \w covers only letters, digits and underscore, so each value is taken only
                    // up to its first other character. For example, "access_token=ab12&name=tom"
                    // yields the pairs access_token/ab12 and name/tom.
                    MatchCollection mh = Regex.Matches(Utility.GetResponseString(response1), @"(?<key>\w+)=(?<value>\w+)");
                    string screenName = "";
                    string accessToken = "";
                    for (int i = 0; i < mh.Count; i++)
                    {
                        if (mh[i].Groups["key"] != null)
                        {
                            if (mh[i].Groups["key"].Value == "name")
                            {
                                // Groups[2] is the named value group: with no unnamed groups, key
                                // is numbered 1 and value 2. If a key appears twice, the later
                                // pair overwrites the earlier one.
                                screenName = mh[i].Groups[2].Value;
                            }
                            if (mh[i].Groups["key"].Value == "access_token")
                            {
                                accessToken = mh[i].Groups[2].Value;
                            }
                        }
                    }
                    // If no access_token pair appears, the login is treated as invalid.
                    if (string.IsNullOrEmpty(accessToken))
                    {
                        throw new InvalidLoginException(ProviderName);
                    }
                    // screenName stays empty when no name pair appears, and that empty string
                    // becomes the identity.
                    return new API.Contract.ThirdPartyAccount(screenName, string.Empty, accessToken);
                }
            }
            catch
            {
                // This also catches the throw above, so callers receive a fresh
                // InvalidLoginException without the inner cause either way.
                throw new InvalidLoginException(ProviderName);
            }
        }

        private string GetAccessTokenParameter(string code)
        {
            return string.Format("client_id={0}&client_secret={1}&grant_type=authorization_code&code={2}&redirect_uri={3}", AppKey, AppSecret, code, CallBackUrl);
        }

        public Uri Icon
        {
            get { return new Uri("/JSON.GTA.LoginCore;component/ICO/qq.png", UriKind.Relative); }
        }

        public string RefreshAccessToken(string refreshToken)
        {
            throw new NotImplementedException();
        }

        public byte? ShopType
        {
            get { return null; }
        }
    }
}
