/*
 * Handles Alibaba sign-in for AliExpress sellers. OpenAuthorizeUri hands WebUtility.OpenUrl an
 * authorization URL whose query is signed with HMAC-SHA1. Once the user approves, Authorize
 * exchanges the returned code through the member API client and checks that the authorized shop is
 * the expected one. RefreshAccessToken renews tokens through the same client. Failures other than
 * a shop mismatch are written to a text file beside the assembly and replaced by
 * InvalidLoginException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace JSON.GTA.LoginCore
{
    public class AliLogin : ILogin
    {
        public string AppKey
        {
            get { return "YOUR_ALI_APP_KEY"; }
        }

        public string AppSecret
        {
            get { return "YOUR_ALI_APP_SECRET"; }
        }

        public string CallBackUrl
        {
            get { return Utilities.WebUtility.ApiCallbackUri; }
        }

        public string ProviderName
        {
            get { return "阿里巴巴"; }
        }

        public void OpenAuthorizeUri()
        {
            // The same query string is both sent and signed, so any pair added here becomes part
            // of the signature.
            string parameter = string.Format("client_id={0}&site=aliexpress&redirect_uri={1}&state=json", AppKey, CallBackUrl);
            Utilities.WebUtility.OpenUrl("http://authhz.alibaba.com/auth/authorize.htm?" + parameter + string.Format("&_aop_signature={0}", GetSignatur(parameter)));
        }

        /// <summary>
        /// Each name=value pair except _aop_signature becomes name+value, e.g.
        /// "client_id=k&amp;site=x" gives "client_idk" and "sitex". The pieces are sorted with the
        /// default string comparer, prefixed by urlPath when given, and hashed as ASCII with
        /// AppSecret as the key. The 20-byte hash comes back as 40 uppercase hex characters with
        /// BitConverter's dashes removed.
        /// </summary>
        private string GetSignatur(string parameter, string urlPath = null)
        {
            List<string> lstString = new List<string>();
            foreach (string str in parameter.Split(new char[] { '&' }))
            {
                string[] ss = str.Split(new char[] { '=' });
                if (string.Compare(ss[0], "_aop_signature", true) != 0)
                {
                    // Concat joins every piece of the split, so any '=' inside a value is dropped
                    // from the signed text as well.
                    lstString.Add(string.Concat(ss));
                }
            }
            lstString.Sort();
            string finalString = "";
            if (!string.IsNullOrEmpty(urlPath))
            {
                finalString = urlPath;
            }
            finalString += string.Concat(lstString.ToArray());
            byte[] bytes = Encoding.ASCII.GetBytes(finalString);
            System.Security.Cryptography.HMACSHA1 encrypttor = new System.Security.Cryptography.HMACSHA1(Encoding.ASCII.GetBytes(this.AppSecret));

            encrypttor.ComputeHash(bytes);
            return BitConverter.ToString(encrypttor.Hash).Replace("-", string.Empty).ToUpper();
        }

        /// <summary>
        /// When sourceIdentity is given, the returned Identity must match it ignoring case; with
        /// null or empty, any account is accepted.
        /// </summary>
        public API.Contract.ThirdPartyAccount Authorize(string code, string sourceIdentity = null)
        {
            try
            {
                API.Contract.ThirdPartyAccount token = ApiClient.GetMemberClient().AuthorizeForSmt(code);
                if (string.IsNullOrEmpty(sourceIdentity) || string.Compare(token.Identity, sourceIdentity, true) == 0)
                {
                    return new API.Contract.ThirdPartyAccount(token.Identity, token.RefreshToken, token.AccessToken);
                }
                else
                {
                    throw new InvalidShopLoginException(sourceIdentity, token.Identity);
                }
            }
            catch (InvalidShopLoginException)
            {
                // Rethrown untouched so the caller sees the message naming both shops, not the
                // generic InvalidLoginException.
                throw;
            }
            catch (Exception ex)
            {
                StringBuilder build = new StringBuilder();
                // Walks the whole inner-exception chain, writing each level's message, source and
                // stack trace followed by two blank lines. Ali.Authorize.txt next to the executing
                // assembly is overwritten on every failure.
                while (ex != null)
                {
                    build.AppendLine(ex.Message);
                    build.AppendLine(ex.Source);
                    build.AppendLine(ex.StackTrace);
                    build.AppendLine().AppendLine();
                    ex = ex.InnerException;
                }
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Ali.Authorize.txt"), build.ToString());
                throw new InvalidLoginException(ProviderName);
            }
        }

        public Uri Icon
        {
            get { return new Uri("/JSON.GTA.LoginCore;component/ICO/ali.png", UriKind.Relative); }

        }

        public string RefreshAccessToken(string refreshToken)
        {
            try
            {
                // Any exception is swallowed and reported as null, so callers must treat null as a
                // failed refresh.
                return ApiClient.GetMemberClient().GetAccessTokenForSmt(refreshToken);
            }
            catch
            {
                return null;
            }
        }
    }
}
