/*
 * Builds signed request URIs for a remote open-platform API. GenApiUri(method, parameters) joins
 * the base URI to the fixed path, the method name and AppKey, then appends GenParameters, which
 * puts an HMAC-SHA1 signature first and the URL-encoded parameters after it. The signature is
 * keyed with AppSecret and computed over the path plus the sorted key-value pairs. The host in the
 * base URI comes from a settings file written by SaveAccessMethod and read on every access through
 * GetAccessMethod, with a hard-coded default host when the file is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace JSON.GTA
{
    /// <summary>
    /// ‘全球速卖通开放平台’ 的api管理
    /// </summary>
    public static class SmtApiHelper
    {
        /// <summary>
        /// AppKey is embedded in every API path and in the signed path string, while AppSecret is
        /// used only as the HMAC-SHA1 key and is never placed in a URI.
        /// </summary>
        public const string AppKey = "YOUR_APP_KEY";
        public const string AppSecret = "YOUR_APP_SECRET";

        /// <summary>
        /// 用户认证秘钥
        /// </summary>
        public const string AccessTokenKey = "access_token";
        /// <summary>
        /// GetSignature(string, Dictionary) repeats this path text literally instead of using the
        /// constant, so the two copies must stay identical for the signature to cover the path
        /// actually requested.
        /// </summary>
        private const string uriPart = "param2/1/aliexpress.open/";
        private const string AopSignatureKey = "_aop_signature";

        /// <summary>
        /// 用户访问路径的配置文件
        /// </summary>
        private static readonly string _userForSmtApiFile = Path.Combine(AppUtility.SettingsPath, "UserForSmtApi.txt");
        public static string DefaultUri
        {
            get
            {
                return string.Format("http://{0}/openapi/", GetAccessMethod());
            }
        }

        /// <summary>
        /// Keys are host names in the form GetAccessMethod returns, and values are display labels.
        /// A new dictionary is built on each access, so callers may change their copy freely.
        /// </summary>
        public static Dictionary<string, string> SmtApiUris
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"hzapi.alibaba.com", "国内域名(默认)"},
                    {"usapi.alibaba.com", "国际域名"},
                };
            }
        }

        /// <summary>
        /// 产生api访问系统参数
        /// </summary>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GenSystemParameters(string accessToken)
        {
            // Returns a new mutable dictionary holding only the token under AccessTokenKey;
            // method-specific parameters can be added to it before it is signed.
            return new Dictionary<string, string>
            {
                {AccessTokenKey, accessToken},
            };
        }

        /// <summary>
        /// 产生api的访问地址
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string GenApiUri(string methodName, Dictionary<string, string> parameters)
        {
            if (string.IsNullOrWhiteSpace(methodName))
            {
                throw new ArgumentNullException("methodName");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Example: GenApiUri("m", {access_token: t}) yields the base URI, the fixed path,
            // "m/", AppKey, then "?_aop_signature=" followed by the signature, then
            // "&access_token=t".
            return GenApiUri(methodName) + "?" + GenParameters(methodName, parameters);
        }

        public static string GenApiUri(string methodName)
        {
            if (string.IsNullOrWhiteSpace(methodName))
            {
                throw new ArgumentNullException("methodName");
            }

            return DefaultUri + uriPart + methodName + "/" + AppKey;
        }

        /// <summary>
        /// 计算签名
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string GetSignature(string parameters, string uri)
        {
            // This overload signs the parameters text followed by the uri text and is not the one
            // GenParameters uses.
            StringBuilder sbHashString = new StringBuilder();
            sbHashString.Append(parameters);
            sbHashString.Append(uri);
            byte[] SrcBytes = Encoding.UTF8.GetBytes(sbHashString.ToString());
            HMACSHA1 sha1 = new HMACSHA1(Encoding.UTF8.GetBytes(AppSecret));
            sha1.ComputeHash(SrcBytes);

            // BitConverter yields pairs such as "AB-CD". Removing the dashes and upper-casing
            // gives 40 uppercase hex characters for the 20-byte HMAC-SHA1 digest.
            return BitConverter.ToString(sha1.Hash).Replace("-", string.Empty).ToUpper();
        }

        /// <summary>
        /// 计算签名
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string GetSignature(string methodName, Dictionary<string, string> parameters)
        {
            if (string.IsNullOrWhiteSpace(methodName))
            {
                throw new ArgumentNullException("methodName");
            }

            string urlPath = string.Format("param2/1/aliexpress.open/{0}/{1}", methodName, AppKey);
            List<string> arrayList = new List<string>(parameters.Count);

            foreach (KeyValuePair<string, string> item in parameters)
            {
                // Key and value are joined with no separator, and the raw, unencoded value is
                // signed even though the query string carries the URL-encoded value.
                arrayList.Add(item.Key + item.Value);
            }

            // Ordinal sorting makes the signed text independent of dictionary order. Example: {b:
            // "2", a: "1"} signs the path followed by "a1b2"; the path is inserted at the front
            // only after sorting so it is not sorted in with the pairs.
            arrayList.Sort(string.CompareOrdinal);
            arrayList.Insert(0, urlPath);

            byte[] SrcBytes = Encoding.UTF8.GetBytes(string.Concat(arrayList));
            HMACSHA1 sha1 = new HMACSHA1(Encoding.UTF8.GetBytes(AppSecret));
            sha1.ComputeHash(SrcBytes);

            return BitConverter.ToString(sha1.Hash).Replace("-", string.Empty).ToUpper();
        }

        /// <summary>
        /// 产生访问参数
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string GenParameters(string methodName, Dictionary<string, string> parameters)
        {
            if (string.IsNullOrWhiteSpace(methodName))
            {
                throw new ArgumentNullException("methodName");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            StringBuilder builder = new StringBuilder();

            char splitter = '&';
            char equals = '=';

            // The signature always comes first. The pairs then follow in dictionary enumeration
            // order, with keys written as they are and values passed through
            // HttpUtility.UrlEncode, which turns spaces into '+'.
            builder.Append(AopSignatureKey);
            builder.Append(equals);
            builder.Append(GetSignature(methodName, parameters));

            foreach (KeyValuePair<string, string> item in parameters)
            {
                builder.Append(splitter);
                builder.Append(item.Key);
                builder.Append(equals);
                builder.Append(HttpUtility.UrlEncode(item.Value));
            }

            return builder.ToString();
        }

        /// <summary>
        /// 存储用户访问路径
        /// </summary>
        /// <param name="smtApiUri"></param>
        public static void SaveAccessMethod(string smtApiUri)
        {
            try
            {
                File.WriteAllText(_userForSmtApiFile, smtApiUri);
            }
            catch (Exception ex)
            {
                // Any write failure is rethrown as a plain Exception carrying a fixed message
                // prefix plus the original message; the original exception is not attached as
                // InnerException.
                throw new Exception("域名访问方式保存失败!" + ex.Message);
            }
        }

        /// <summary>
        /// 获取用户设置的访问路径
        /// </summary>
        /// <returns></returns>
        public static string GetAccessMethod()
        {
            if (File.Exists(_userForSmtApiFile))
            {
                string method = File.ReadAllText(_userForSmtApiFile);

                // Two specific stored values are mapped to the default host. Any other file
                // content is returned verbatim, including surrounding whitespace or an empty
                // string.
                return method == "140.205.254.3" || method == "gw.api.alibaba.com" ? "hzapi.alibaba.com" : method;
            }
            else
            {
                return "hzapi.alibaba.com";
            }
        }
    }
}
