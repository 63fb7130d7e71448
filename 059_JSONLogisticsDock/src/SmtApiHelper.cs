/*
 * Builds signed request URLs for an open API gateway. GenApiUri(methodName, parameters) joins the
 * base address from GenApiUri(methodName) with the query string from GenParameters. That query
 * string puts an HMAC-SHA1 signature first, followed by every parameter URL-encoded.
 * GetSignature(methodName, parameters) signs the fixed path segment, the method name and AppKey,
 * followed by the sorted key-value pairs, using AppSecret as the key. GenSystemParameters starts a
 * parameter dictionary holding the access token, which callers can extend before building the URL;
 * the class holds no mutable state.
 */
namespace JSON.LogisticsDock
{
	#region 系统类库
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Security.Cryptography;
	using System.Web;
    #endregion
	
    /// <summary>
    /// API助手类
    /// </summary>
    public static class SmtApiHelper
    {
        #region Public Fields
		
		/// <summary>
		/// 应用key
		/// </summary>
		public const string AppKey = "YOUR_APP_KEY";
		
		/// <summary>
		/// 应用密钥
		/// </summary>
		public const string AppSecret = "YOUR_APP_SECRET";
		
		/// <summary>
		/// 默认URI(IP)
		/// </summary>
		private const string _defaultUriForIp = "http://140.205.254.3/openapi/";

		/// <summary>
		/// 默认URI
		/// </summary>
		private const string _defaultUri = "http://gw.api.alibaba.com/openapi/";

		/// <summary>
        /// 默认Https Uri
        /// </summary>
		private const string _defaultUriForHttps = "https://gw.api.alibaba.com/openapi/";

        /// <summary>
        /// 默认url
        /// </summary>
        public static string DefaultUri
        {
            // URL building uses this plain-HTTP address; the HTTPS address is exposed only through
            // DefaultUriForHttps.
            get { return SmtApiHelper._defaultUri; }
        }

        /// <summary>
        /// 默认Https Url
        /// </summary>
        public static string DefaultUriForHttps
        {
            get { return _defaultUriForHttps; }
        }

        /// <summary>
        /// 访问令牌
        /// </summary>
        public const string AccessTokenKey = "access_token";
        #endregion
         #region Private Fields
        /// <summary>
        /// URI固定部分
        /// </summary>
        const string uriPart = "param2/1/aliexpress.open/";

        /// <summary>
        /// API参数中aop签名的key
        /// </summary>
        const string AopSignatureKey = "_aop_signature";
        #endregion
        #region Public Method
        /// <summary>
        /// 生成通过API系统调用通用参数
        /// </summary>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GenSystemParameters(string accessToken)
        {
            //全局参数
            var xopParameters = new Dictionary<string, string>();
            // Keyed by AccessTokenKey; because GenParameters signs every entry, the token becomes
            // part of the signature.
            xopParameters[SmtApiHelper.AccessTokenKey] = accessToken;
            return xopParameters;
        }

        /// <summary>
        /// 根据参数字典生成完整api地址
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

            // For example, method "m" with {access_token: "t"} gives GenApiUri("m") +
            // "?_aop_signature=<hex>&access_token=t".
            var uri = GenApiUri(methodName);
            var parametersOfUri = GenParameters(methodName, parameters);
            return uri + "?" + parametersOfUri;
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 生成api地址
        /// </summary>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public static string GenApiUri(string methodName)
        {
            if (string.IsNullOrWhiteSpace(methodName))
            {
                throw new ArgumentNullException("methodName");
            }

            // The path segment here must match the one GetSignature(methodName, parameters)
            // writes, because the signature covers that path without the host.
            var uri = SmtApiHelper.DefaultUri + uriPart + methodName + "/" + SmtApiHelper.AppKey;

            return uri;
        }

        /// <summary>
        /// 获取签名
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string GetSignature(string parameters, string uri)
        {
            // Signs parameters followed by uri exactly as given, with no sorting or encoding, so
            // the caller decides what both strings contain.
            var signature = new StringBuilder();
            signature.Append(parameters);
            signature.Append(uri);
            var signBytes = Encoding.UTF8.GetBytes(signature.ToString());
            var encoding = Encoding.UTF8;
            var keyBytes = encoding.GetBytes(SmtApiHelper.AppSecret);

            var hmac = new HMACSHA1(keyBytes);
            hmac.ComputeHash(signBytes);

            // The 20-byte HMAC becomes 40 uppercase hex characters once BitConverter's dashes are
            // removed.
            return BitConverter.ToString(hmac.Hash).Replace("-", string.Empty).ToUpper();
        }

        /// <summary>
        /// 生成签名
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

            var signature = new StringBuilder();
            signature.AppendFormat(@"param2/1/aliexpress.open/{0}/{1}", methodName, SmtApiHelper.AppKey);

            // Each entry becomes its key immediately followed by its value, so {b:"2", a:"1"}
            // gives "b2" and "a1".
            var paramsList = new List<string>(parameters.Count);

            foreach (var parame in parameters)
            {
                paramsList.Add(parame.Key + parame.Value);
            }

            //key的字符顺序排序
            paramsList.Sort();
            // After sorting, the pairs are appended with no separators, so the example yields the
            // path plus "a1b2". Sort uses the default culture-sensitive string comparer and orders
            // whole key+value strings, not keys alone.
            foreach (var param in paramsList)
            {
                signature.Append(param);
            }

            var signBytes = Encoding.UTF8.GetBytes(signature.ToString());
            var encoding = Encoding.UTF8;
            var keyBytes = encoding.GetBytes(SmtApiHelper.AppSecret);

            // Uses AppSecret's UTF-8 bytes as the key, and the hash is formatted as in the other
            // overload.
            var hmac = new HMACSHA1(keyBytes);
            hmac.ComputeHash(signBytes);

            return BitConverter.ToString(hmac.Hash).Replace("-", string.Empty).ToUpper();
        }

        /// <summary>
        /// 生成全部参数，返回为加密后的url的query部分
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

            var paramsUri = new StringBuilder();
            var sep = '&';
            var equ = '=';
            // The signature comes first and is computed over the raw values; the values appended
            // below are URL-encoded, and the keys are appended unencoded.
            paramsUri.Append(AopSignatureKey);
            paramsUri.Append(equ);
            paramsUri.Append(GetSignature(methodName, parameters));

            // Pairs follow the dictionary's enumeration order, which need not match the sorted
            // order used for signing.
            foreach (var parame in parameters)
            {
                paramsUri.Append(sep);
                paramsUri.Append(parame.Key);
                paramsUri.Append(equ);
                // HttpUtility.UrlEncode turns a space into + and &, for example, into %26, so
                // "a&b" is appended as a%26b.
                paramsUri.Append(HttpUtility.UrlEncode(parame.Value));
            }
            return paramsUri.ToString();
        }
        #endregion
    }
}
