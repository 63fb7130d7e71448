/*
 * Sends HTTP GET and POST requests to the Ali open API, retries failures, and turns error payloads
 * into AliApiException or UnauthorizedException. The account overload puts an access token into
 * the parameters before building the URL with SmtApiHelper; the token is refreshed through
 * GetAccessTokenForSmt when empty or rejected. Every response body, from a success or an error
 * status, passes through HandleException, which checks the raw JSON text with regular expressions
 * instead of parsing it. Date conversions for the API's timestamp formats and a ToValue extension
 * are also provided here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace JSON.LogisticsDock
{
    public static class ApiHelper
    {
        /// <summary>
        /// Format provider used when parsing the zone-qualified timestamp format.
        /// </summary>
        private static readonly System.Globalization.CultureInfo currentCulture = new System.Globalization.CultureInfo("zh-CN", true);

        /// <summary>
        /// 下载（GET）
        /// </summary>
        /// <param name="url"></param>
        /// <returns>响应内容</returns>
        /// <exception cref="WebException"></exception>
        private static string DownloadString(string url, int retryCount = 3)
        {
            // Counts failed attempts. With the default of 3, the request is tried up to three
            // times before the last exception is thrown. An UnauthorizedException is rethrown at
            // once so the caller can refresh the token.
            int count = 0;
            while (true)
            {
                try
                {
                    var rqt = WebRequest.Create(url) as HttpWebRequest;
                    rqt.AllowAutoRedirect = false;
                    rqt.ReadWriteTimeout = 5000;
                    rqt.Timeout = 15000;
                    var str = GetResponseContent(rqt);
                    return str;
                }
                catch (UnauthorizedException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    count++;
                    if (count < retryCount)
                    {
                        continue;
                    }
                    throw e;
                }
            }

        }

        public static string DownloadString(LogisticsAccountLDO account, string methodName, Dictionary<string, string> parameters, int retryCount = 3)
        {
            // An empty Password is treated as a missing access token, and SecretKey is used as the
            // refresh token. The new token is stored back on the account so later calls reuse it.
            if (string.IsNullOrWhiteSpace(account.Password))
            {
                //没有accessToken时，用refreshToken获取新的accessToken
                account.Password = GetAccessTokenForSmt(account.SecretKey);
                if (string.IsNullOrWhiteSpace(account.Password))
                {
                    throw new UnauthorizedException();
                }
            }
            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }
            // When the caller passed a dictionary, the access_token entry is written into it and
            // stays there after the call.
            parameters["access_token"] = account.Password;

            try
            {
                return DownloadString(SmtApiHelper.GenApiUri(methodName, parameters), retryCount);
            }
            catch (UnauthorizedException)
            {
                //accessToken失效时清空，重新获取后再请求
                account.Password = string.Empty;
                // The token was cleared above, so a new one is fetched and the request is repeated
                // once; a further 401 propagates to the caller.
                account.Password = GetAccessTokenForSmt(account.SecretKey);
                // If the refresh yields nothing, the call fails with UnauthorizedException instead
                // of repeating the request without a token.
                if (string.IsNullOrWhiteSpace(account.Password))
                {
                    throw new UnauthorizedException();
                }
                parameters["access_token"] = account.Password;
                return DownloadString(SmtApiHelper.GenApiUri(methodName, parameters), retryCount);
            }
        }

        /// <summary>
        /// 上传（POST）
        /// </summary>
        /// <param name="url"></param>
        /// <param name="datas"></param>
        /// <param name="contentType"></param>
        /// <returns>响应内容</returns> 
        /// <exception cref="WebException"></exception>
        public static string UploadData(string url, byte[] datas, string contentType, int retryCount)
        {
            // Makes up to retryCount attempts, each with a fresh request; a retryCount of 0 or 1
            // means one attempt. The empty-url ArgumentNullException is thrown inside the try, so
            // it is also caught and repeated until the count runs out.
            int count = 0;
            while (true)
            {
                try
                {
                    if (string.IsNullOrEmpty(url))
                    {
                        throw new ArgumentNullException("url");
                    }
                    var rqt = WebRequest.Create(url) as HttpWebRequest;
                    rqt.AllowAutoRedirect = false;
                    rqt.Method = "POST";
                    rqt.Accept = "*/*";
                    rqt.KeepAlive = true;
                    rqt.ContentType = contentType;
                    // Sends the process's default credentials with the request.
                    rqt.Credentials = CredentialCache.DefaultCredentials;
                    using (var stream = rqt.GetRequestStream())
                    {
                        stream.Write(datas, 0, datas.Length);
                        // Closing the request stream completes the body before GetResponseContent
                        // calls GetResponse.
                        stream.Close();
                        var str = GetResponseContent(rqt);
                        return str;
                    }
                }
                catch (UnauthorizedException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    count++;
                    if (count < retryCount)
                    {
                        continue;
                    }
                    else
                    {
                        throw e;
                    }
                }
            }

        }

        /// <summary>
        /// 返回正确的响应值，否则抛出有错的异常
        /// </summary>
        /// <returns>响应内容</returns>
        /// <exception cref="ApiException"></exception>
        /// <exception cref="UnauthorizedException"></exception>
        /// <exception cref="WebException"></exception>
        private static string GetResponseContent(HttpWebRequest request)
        {
            // GetResponse throws WebException for error statuses. The body of such a response is
            // read from ex.Response and checked the same way as a normal one.
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        //获取返回值  
                        var result = sr.ReadToEnd();
                        // Throws for a body that has an error code but no success flag. A body
                        // with neither passes and is returned as valid.
                        HandleException(result);
                        //流程走到这里，请求的结果应该是有效的
                        return result;
                    }
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    //用以下方法读取错误信息，不能重复调用GetResponse()
                    using (var sr = new System.IO.StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        //获取返回值  
                        var result = sr.ReadToEnd();
                        // An empty error body rethrows the original WebException. A body that
                        // HandleException accepts still ends in an AliApiException whose message
                        // is the raw body, so an HTTP error status never returns a result.
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            throw ex;
                        }
                        HandleException(result);
                        throw new AliApiException(string.Empty, result);
                    }
                }
                else
                {
                    // With no response at all, for example a timeout or a name-resolution failure,
                    // the WebException is rethrown so the retry loop can try again.
                    throw ex;
                }
            }
        }

        private static void HandleException(string result)
        {
            // A blank body yields an AliApiException with no code and the default message.
            if (string.IsNullOrWhiteSpace(result))
            {
                throw new AliApiException(string.Empty, string.Empty);
            }
            else
            {
                // （新增对HTTP 200的响应情况判断）
                if (!Regex.IsMatch(result, "\"(success|isSuccess)\":true"))
                {
                    var code = Regex.Match(result, "\"(errorCode|error_code)\":(\"[^\"]*\"|[0-9]*)");
                    if (code.Success)
                    {
                        // Group 2 holds the value. Surrounding quotes are trimmed, so "401" and
                        // 401 compare equal.
                        var errorCode = code.Groups[2].Value.Trim('"');
                        string errorMessage = null;
                        // Code 401 becomes UnauthorizedException. The retry loops rethrow it, and
                        // the account overload answers it with a token refresh.
                        if (errorCode == "401")
                        {
                            throw new UnauthorizedException();
                        }
                        else
                        {
                            var msg = Regex.Match(result, "\"(error_message|memo)\":\"([^\"]*)\"");
                            if (code.Success)
                            {
                                errorMessage = HttpUtility.HtmlDecode(msg.Groups[2].Value).Trim();
                                // For code 500, a message shaped like API_EXCEPTION:CODE|text
                                // (prefix compared case-insensitively) is split. For example,
                                // "API_EXCEPTION:E1|bad input" gives code "E1" and message "bad
                                // input".
                                if (errorCode == "500" && !string.IsNullOrWhiteSpace(errorMessage))
                                {
                                    var n1 = errorMessage.IndexOf(':');
                                    var n2 = errorMessage.IndexOf('|');
                                    if (n1 > 0 && n2 > n1 && string.Compare(errorMessage.Substring(0, n1), "API_EXCEPTION", true) == 0)
                                    {
                                        n1++;
                                        errorCode = errorMessage.Substring(n1, n2 - n1);
                                        errorMessage = errorMessage.Substring(n2 + 1);
                                    }
                                }
                            }
                        }
                        // When no message was extracted, the whole raw body becomes the message.
                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessage = result;
                        }
                        throw new AliApiException(errorCode, errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the object's ToString, otherwise the default, which may itself be null.
        /// </summary>
        public static string ToValue(this object param, string defaultValue = null)
        {
            if (param != null)
                return param.ToString();

            if (defaultValue != null)
                return defaultValue;

            return null;
        }

        private const string DateTimeFormatForBeijing = "yyyyMMddHHmmssfffzzz";
        /// <summary>
        /// Accepts only the exact yyyyMMddHHmmssfff digits followed by a zzz offset. Blank or
        /// non-matching input yields null instead of throwing.
        /// </summary>
        internal static DateTime? ConverToBeijingTime(string dateString)
        {
            DateTime dt = new DateTime();
            if (!string.IsNullOrWhiteSpace(dateString) && DateTime.TryParseExact(dateString, DateTimeFormatForBeijing, currentCulture, System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取速卖通accessToken
        /// </summary>
        public static string GetAccessTokenForSmt(string refreshToken)
        {
            // Builds a refresh_token grant form body and signs it with SmtApiHelper.GetSignature
            // over the body and the API path. The signature is then appended as _aop_signature.
            var data = string.Format("grant_type=refresh_token&client_id={0}&client_secret={1}&refresh_token={2}", "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", refreshToken);
            var api = string.Format("http/1/system.oauth2/getToken/{0}", "YOUR_CLIENT_ID");
            data += string.Format("&_aop_signature={0}", SmtApiHelper.GetSignature(data, api));

            var rqt = WebRequest.Create("https://gw.api.alibaba.com/openapi/" + api) as HttpWebRequest;
            rqt.Method = "POST";
            rqt.ContentType = "application/x-www-form-urlencoded";
            // The form body is encoded with Encoding.Default, while the response is read as UTF-8.
            var dataBytes = Encoding.Default.GetBytes(data);
            using (var rs = rqt.GetRequestStream())
            {
                rs.Write(dataBytes, 0, dataBytes.Length);
            }
            // A WebException from GetResponse reaches the caller unchanged. A reply without
            // access_token yields null, which DownloadString turns into UnauthorizedException.
            using (var rsp = rqt.GetResponse() as HttpWebResponse)
            {
                using (var sr = new System.IO.StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
                {
                    var jo = JsonConvert.DeserializeObject<JObject>(sr.ReadToEnd());
                    return jo.Value<string>("access_token");
                }
            }
        }


        /// <summary>
        /// Date必须格式化成“yyyyMMddHHmmssfff”格式,源短“yyyyMMddHHmmssfffzzz”
        /// </summary>
        /// <param name="dateString"></param>
        /// <returns></returns>
        internal static DateTime? ConvertToDateTime(string dateString)
        {
            // Keeps only the first 17 characters, dropping any offset suffix. A non-blank string
            // shorter than 17 characters makes Substring throw, and ParseExact throws on a
            // non-matching prefix.
            if (!string.IsNullOrWhiteSpace(dateString))
            {
                return DateTime.ParseExact(dateString.Substring(0, 17), DateTimeFormat, null);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// long类型必须为毫秒数。此方法格式化后与API返回日志记录时的日期完全一致
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static DateTime ConverToDateTime(long value)
        {
            // Adds the milliseconds to the Unix epoch with Unspecified kind, so no time-zone
            // conversion happens. For example, 1000 gives one second past the epoch.
            return startDate.AddMilliseconds(value);
        }


        private static readonly DateTime startDate = new DateTime(1970, 1, 1);
        /// <summary>
        /// yyyyMMddHHmmssfff“格式
        /// </summary>
        private const string DateTimeFormat = "yyyyMMddHHmmssfff";
    }
}
