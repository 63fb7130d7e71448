/*
 * Caches one ApiUtls and one QimenTools per shop id, building each only after a purchase check
 * and, for an unauthorized shop, after repeated logins. The public DownloadString and UploadData
 * overloads attach the shop's access_token and hand off to private retry loops. Those loops read
 * every response through GetResponseContent and HandleException, which turn error bodies into
 * AliApiException or UnauthorizedException. On UnauthorizedException the public overloads clear
 * the token, log in again and retry once. Other helpers shrink images before OSS upload, check
 * Qimen responses and parse the API's date formats.
 */
using System.Collections.Generic;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.BLL;
using MS.Sdk;
using ApiException = MS.Sdk.ApiException;
using System;
using System.IO;
using JSON.GTA.Utilities;
using System.Drawing.Drawing2D;
using System.Drawing;
using JSON.GTA.API.Contract;
using JSON.GTA.Logging;
using QimenCloud.Api;
using System.Linq;
using System.Threading;
using System.Globalization;
using MS.Qm.Sdk;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using Aliyun.OSS;
using System.Configuration;

namespace JSON.GTA.Ali.API
{
	static class ApiHelper
	{
        /// <summary>
        /// Shared by LoggerInfo and UploadFile, and public so other classes can log through it.
        /// </summary>
        public static ILog Logger = LogProvider.GetCurrentClassLogger();

        /// <summary>
        /// Cache of ApiUtls keyed by OnlineShop.ShopId; it is read and written only under a lock on
        /// itself.
        /// </summary>
        private static readonly Dictionary<int, ApiUtls> dict = new Dictionary<int, ApiUtls>();

        /// <summary>
        /// 创建ApiUtls
        /// </summary>
        public static ApiUtls GetApiUtls(OnlineShop currentShop)
		{
			// The lock is held while CreateApiUtls runs, including any network login, so
			// concurrent callers for any shop wait until creation finishes. This ensures at most
			// one instance is created per shop id.
			lock(dict)
			{
				ApiUtls apiUtls;
				if (!dict.TryGetValue(currentShop.ShopId, out apiUtls))
				{
					// If creation throws, nothing is stored, so the next call for this shop tries
					// again instead of getting a cached failure.
					apiUtls = CreateApiUtls(currentShop, 3);

					dict[currentShop.ShopId] = apiUtls;
				}

				return apiUtls;
			}
		}

		/// <summary>
		/// Recursive: each unauthorized pass calls Login and retries with retryCount - 1. With the
		/// default 3, calls run with 3, 2, 1 and 0, so at most three logins happen before
		/// UnauthorizedException.
		/// </summary>
		private static ApiUtls CreateApiUtls(OnlineShop currentShop, int retryCount = 3)
		{
            // The server-side purchase check is asked only when the local AppContext check fails.
            if (!AppContext.CheckUpShopIsPurchase(currentShop.ShopIdentity) && !ApiClient.GetShopClient().GetPurchase(currentShop.ShopIdentity))
            {
                throw new Exception("当前店铺未购买，请先购买！");
            }

			if (currentShop.Authrized)
            {
				// A non-empty Apihost app setting overrides the host. Otherwise an empty string is
				// passed and ApiUtls decides the host itself.
				var host = System.Configuration.ConfigurationManager.AppSettings["Apihost"];
				if (!string.IsNullOrEmpty(host))
				{
					return new ApiUtls(currentShop.ShopIdentity, AppContext.AccountId, true, host, "");
				}

				return new ApiUtls(currentShop.ShopIdentity, AppContext.AccountId, true, "", "");
			}

			if (retryCount <= 0 || !AliShopBLL.Current.Login(currentShop))
			{
				throw new UnauthorizedException();
			}

			return CreateApiUtls(currentShop, retryCount - 1);
		}

        /// <summary>
        /// Same per-ShopId cache and locking rule as dict, but for Qimen clients.
        /// </summary>
        private static readonly Dictionary<int, QimenTools> dictQm = new Dictionary<int, QimenTools>();

        public static QimenTools GetQmApi(OnlineShop currentShop)
        {
            lock (dictQm)
            {
                QimenTools qimenTools;
                if (!dictQm.TryGetValue(currentShop.ShopId, out qimenTools))
                {
                    qimenTools = CreateQmApi(currentShop, 3);

                    dictQm[currentShop.ShopId] = qimenTools;
                }

                return qimenTools;
            }
        }

        /// <summary>
        /// Mirrors CreateApiUtls: purchase check, then up to three login-and-retry passes before
        /// UnauthorizedException.
        /// </summary>
        private static QimenTools CreateQmApi(OnlineShop currentShop, int retryCount = 3)
        {
            //V3新账号
            if (AppContext.ApiVersion == ApiVersion.G)
            {
                // Sets a process-wide static flag that affects every QimenTools instance. It is
                // set only here and never reset.
                QimenToolsBase.IsQiMen = true;
            }

            if (!AppContext.CheckUpShopIsPurchase(currentShop.ShopIdentity) && !ApiClient.GetShopClient().GetPurchase(currentShop.ShopIdentity))
            {
                throw new Exception("当前店铺未购买，请先购买！");
            }

            if (currentShop.Authrized)
            {
                return new QimenTools(currentShop.ShopIdentity, false);
            }

            if (retryCount <= 0 || !AliShopBLL.Current.Login(currentShop))
            {
                throw new UnauthorizedException();
            }

            return CreateQmApi(currentShop, retryCount - 1);
        }

        /// <summary>
        /// 处理奇门接口返回结果
        /// </summary>
        public static void HandleError(QimenCloudResponse response)
        {

            // A null response or an empty body is treated as a failed request, not as an empty
            // result.
            if (response == null || string.IsNullOrEmpty(response.Body))
            {
                throw new Exception("请求失败，请重试！");
            }

            // Any message text makes the response count as failed, even if Flag is not "failure".
            // A response with no failure flag and no messages returns without throwing.
            if (response.Flag == "failure" || !string.IsNullOrEmpty(response.SubMessage) || !string.IsNullOrEmpty(response.Message))
            {
                // Sub-level details win over the top-level Code/Message pair when either
                // SubMessage or SubCode is present.
                if (!string.IsNullOrEmpty(response.SubMessage) || !string.IsNullOrEmpty(response.SubCode))
                {
                    if (response.SubCode == "isp.http-service-unavailable" || response.SubCode == "isp.http-read-timeout" || response.SubCode == "isp.http-connection-refuse")
                    {
                        // Blocks the calling thread for 10 seconds on these three gateway
                        // sub-codes before throwing, which delays the caller's next attempt.
                        Thread.Sleep(10000);
                        throw new AliApiException(response.SubCode, "服务请求超时，请稍等两到三分钟之后再试！");
                    }

                    throw new AliApiException(response.SubCode, response.SubMessage);
                }

                throw new AliApiException(response.Code, response.Message);
            }
        }

        /// <summary>
        /// 奇门请求参数记录
        /// </summary>
        public static void LoggerInfo(string apiName, IDictionary<string, string> dictParam, QimenCloudResponse reponse)
        {
            // Writes the API name, every parameter and the raw response body at Info level.
            Logger.Info(string.Format("奇门请求参数：{0} => {1} ---> 奇门返回结果：{2}", apiName, dictParam.ParamToString(), reponse.Body));
        }

        /// <summary>
        /// Writes each pair as "key:value, ", so the result ends with a trailing separator. An
        /// empty dictionary gives an empty string.
        /// </summary>
        private static string ParamToString(this IDictionary<string, string> parDict)
        {
            StringBuilder content = new StringBuilder();
            foreach (KeyValuePair<string, string> keyValuePair in parDict)
            {
                content.Append(string.Format("{0}:{1}, ", keyValuePair.Key, keyValuePair.Value));
            }
            return content.ToString();
        }

        /// <summary>
        /// 上传图片到OSS
        /// </summary>
        public static bool UploadImageToOss(string key, string imageUri)
        {
            // A file URI is turned into its local path before upload. Any other URI string is
            // passed through unchanged.
            var uri = new Uri(imageUri);
            var fileToUpload = imageUri;
            if (uri.IsFile)
            {
                fileToUpload = uri.LocalPath;
            }

            return UploadFile(key, fileToUpload);
        }

        /// <summary>
        /// Endpoint and key pair read by UploadFile, which builds a new OssClient from them on
        /// every upload.
        /// </summary>
        static string OcsUrl = "http://oss-cn-hangzhou.aliyuncs.com";
        static string OcsAccessKeyId = "YOUR_OSS_ACCESS_KEY_ID";
        static string OcsAccessKeySecret = "YOUR_OSS_ACCESS_KEY_SECRET";

        /// <summary>
        /// Returns true only for an HTTP 200 from PutObject. Any exception while downloading,
        /// processing or uploading is logged at Debug level and rethrown as a plain Exception. That
        /// message carries the key, source, bucket and the original exception text.
        /// </summary>
        private static bool UploadFile(string key, string fileToUpload, string bucketName = "sellera")
        {
            try
            {
                var client = new OssClient(new Uri(OcsUrl), OcsAccessKeyId, OcsAccessKeySecret);
                // The image bytes are normalized and possibly shrunk by ProcessImage before
                // upload, so the stored object can differ from the source file.
                var file = new MemoryStream(ProcessImage(ImageUtility.DownloadImage(fileToUpload)));

                var res = client.PutObject(bucketName, key, file);

                return res.HttpStatusCode == HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                var msg = string.Format("图片上传至OSS失败：{0},{1},{2},{3}", key, fileToUpload, bucketName, ex);
                Logger.Debug(msg);
                throw new Exception(msg);
            }
        }

        /// <summary>
		/// 处理图片：
		/// 大小限制：限制在1024K以内
		/// 格式限制：支持jpg/png/gif
		/// </summary>
		private static byte[] ProcessImage(byte[] datas)
        {
            FileType fileType;
            datas = ConverterImage(datas, out fileType);
            // GIF data is never resized, whatever its size.
            if (fileType == FileType.Gif || datas.Length <= 1024 * 1024)
            {
                return datas;
            }

            using (var ms = new MemoryStream(datas))
            {
                using (var image = Image.FromStream(ms))
                {
                    int width = 1024; //宽度先压缩到1024.
                    int height;
                    if (image.Width > width)
                    {
                        // Keeps the aspect ratio with integer math. For example, 2048x1536 gives
                        // height 1536 * 1024 / 2048 = 768, so the result is 1024x768.
                        height = image.Height * width / image.Width;
                    }
                    else
                    {
                        // An image already 1024 pixels wide or narrower keeps its size and is only
                        // re-encoded.
                        width = image.Width;
                        height = image.Height;
                    }

                    Size newSize = new Size(width, height);
                    Bitmap bitmap = new Bitmap(newSize.Width, newSize.Height);
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.CompositingQuality = CompositingQuality.HighQuality;
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        // Paints a white background first, so transparent areas of a PNG come out
                        // white after redrawing.
                        graphics.FillRectangle(Brushes.White, 0, 0, newSize.Width, newSize.Height);
                        graphics.DrawImage(image,
                            0, 0, newSize.Width, newSize.Height);
                        using (var file = new MemoryStream())
                        {
                            // Saves in the detected format; ConverterImage has already mapped
                            // unsupported formats to Jpeg.
                            bitmap.Save(file, ImageUtility.GetFormate(fileType));

                            return file.ToArray();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Formats other than GIF, PNG and JPEG are converted to JPEG, and fileType is updated so
		/// later steps save as JPEG.
		/// </summary>
		private static byte[] ConverterImage(byte[] datas, out FileType fileType)
		{
            fileType = FileUtility.GetFileType(datas);
            if(fileType != FileType.Gif && fileType != FileType.Png && fileType != FileType.Jpeg)
            {
                datas = ImageUtility.ConvertImageFormatTo(datas, FileType.Jpeg, false);
                fileType = FileType.Jpeg;
            }

			return datas;
		}


        /// <summary>
        /// Handles only the error code "invalid-ShopIdentity-Over-Authrize". In that case the shop
        /// is marked unauthorized and logged in again, and true tells the caller to retry. Any
        /// other code returns false with no side effects. A failed login throws
        /// UnauthorizedException.
        /// </summary>
        public static bool ShopAgainAuthorize(OnlineShop currentShop, ApiException ex)
        {
            if (ex.ErrorCode == "invalid-ShopIdentity-Over-Authrize")
            {
                currentShop.Authrized = false;
                if (!AliShopBLL.Current.Login(currentShop))
                {
                    throw new UnauthorizedException();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same behavior as the ApiException overload, for callers that hold only the error code
        /// string.
        /// </summary>
        public static bool ShopAgainAuthorize(OnlineShop currentShop, string exErrorCode)
        {
            if (exErrorCode == "invalid-ShopIdentity-Over-Authrize")
            {
                currentShop.Authrized = false;
                if (!AliShopBLL.Current.Login(currentShop))
                {
                    throw new UnauthorizedException();
                }

                return true;
            }

            return false;
        }


#region DownloadString

        /// <summary>
        /// Each attempt is a fresh GET. UnauthorizedException is rethrown at once.
        /// HijackedException allows three attempts no matter what retryCount is. Other exceptions
        /// allow retryCount attempts, so the default 3 gives three tries, and 0 or less still gives
        /// one.
        /// </summary>
        private static string DownloadString(string url, int retryCount = 3)
        {
            var tryTime = 0;
            string result;
            while (true)
            {
                try
                {
                    var request = WebRequest.Create(url) as HttpWebRequest;
                    // Redirects are not followed, so a 3xx response reaches GetResponseContent as
                    // is.
                    request.AllowAutoRedirect = false;
                    request.ReadWriteTimeout = 5000;
                    request.Timeout = 15000;

                    result = GetResponseContent(request);
                    break;
                }
                catch (UnauthorizedException)
                {
                    throw;
                }
                catch (HijackedException)
                {
                    tryTime++;
                    if (tryTime >= 3)
                    {
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    tryTime++;
                    if (tryTime >= retryCount)
                    {
                        throw ex;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Logs in first if the shop has no token. Note that access_token is written into the
        /// caller's dictionary, not into a copy.
        /// </summary>
        public static string DownloadString(OnlineShop currentShop, string methodName, Dictionary<string, string> parameters, int retryCount = 3)
        {
            if (string.IsNullOrWhiteSpace(currentShop.AccessToken))
            {
                if (!AliShopBLL.Current.Login(currentShop))
                {
                    throw new UnauthorizedException();
                }
            }

            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            parameters["access_token"] = currentShop.AccessToken;

            try
            {
                var url = SmtApiHelper.GenApiUri(methodName, parameters);

                return DownloadString(url, retryCount);
            }
            catch (UnauthorizedException)
            {
                // Clearing the token before Login forces a fresh one. This inner retry is not
                // guarded, so a second UnauthorizedException reaches the caller.
                currentShop.AccessToken = string.Empty;
                if (!AliShopBLL.Current.Login(currentShop))
                {
                    throw new UnauthorizedException();
                }

                parameters["access_token"] = currentShop.AccessToken;
                return DownloadString(SmtApiHelper.GenApiUri(methodName, parameters), retryCount);
            }
        }
#endregion 

#region UploadData

        /// <summary>
        /// Sends parameters as a UTF-8 form body to the bare method URL. It uses the same login,
        /// token and single re-login retry as DownloadString.
        /// </summary>
        public static string UploadData(OnlineShop currentShop, string methodName, Dictionary<string, string> parameters, int retryCount)
        {
            if (string.IsNullOrWhiteSpace(currentShop.AccessToken))
            {
                if (!AliShopBLL.Current.Login(currentShop))
                {
                    throw new UnauthorizedException();
                }
            }

            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            parameters["access_token"] = currentShop.AccessToken;

            try
            {
                var url = SmtApiHelper.GenApiUri(methodName);
                var datas = Encoding.UTF8.GetBytes(SmtApiHelper.GenParameters(methodName, parameters));

                return UploadData(url, datas, "application/x-www-form-urlencoded", retryCount);
            }
            catch (UnauthorizedException)
            {
                currentShop.AccessToken = string.Empty;
                if (!AliShopBLL.Current.Login(currentShop))
                {
                    throw new UnauthorizedException();
                }

                parameters["access_token"] = currentShop.AccessToken;
                return UploadData(SmtApiHelper.GenApiUri(methodName), Encoding.UTF8.GetBytes(SmtApiHelper.GenParameters(methodName, parameters)), "application/x-www-form-urlencoded", retryCount);
            }
        }

        /// <summary>
        /// Sends raw bytes as application/octet-stream. Here the parameters, including
        /// access_token, go in the URL.
        /// </summary>
        public static string UploadData(OnlineShop currentShop, string methodName, Dictionary<string, string> parameters, byte[] datas, int retryCount)
        {
            if (string.IsNullOrWhiteSpace(currentShop.AccessToken))
            {
                if (!AliShopBLL.Current.Login(currentShop))
                {
                    throw new UnauthorizedException();
                }
            }

            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            parameters["access_token"] = currentShop.AccessToken;

            try
            {
                var url = SmtApiHelper.GenApiUri(methodName, parameters);

                return UploadData(url, datas, "application/octet-stream", retryCount);
            }
            catch (UnauthorizedException)
            {
                currentShop.AccessToken = string.Empty;
                if (!AliShopBLL.Current.Login(currentShop))
                {
                    throw new UnauthorizedException();
                }

                parameters["access_token"] = currentShop.AccessToken;
                return UploadData(SmtApiHelper.GenApiUri(methodName, parameters), datas, "application/octet-stream", retryCount);
            }
        }

        /// <summary>
        /// A POST retry loop with the same rules as the GET loop. An empty url throws
        /// ArgumentNullException, which the general catch retries up to retryCount times.
        /// </summary>
        private static string UploadData(string url, byte[] datas, string contentType, int retryCount)
        {
            var tryTime = 0;
            HttpWebRequest httpWR = null;
            string result;
            while (true)
            {
                try
                {
                    if (string.IsNullOrEmpty(url))
                    {
                        throw new ArgumentNullException("url");
                    }

                    httpWR = WebRequest.Create(url) as HttpWebRequest;
                    httpWR.AllowAutoRedirect = false;
                    httpWR.Method = "POST";
                    httpWR.Accept = "*/*";
                    httpWR.KeepAlive = true;
                    httpWR.ContentType = contentType;
                    httpWR.Credentials = CredentialCache.DefaultCredentials;
                    using (var stream = httpWR.GetRequestStream())
                    {
                        stream.Write(datas, 0, datas.Length);
                        // The request body is closed before GetResponse is called. Reading the
                        // response only happens after the upload body has been written.
                        stream.Close();

                        result = GetResponseContent(httpWR);
                        break;
                    }
                }
                catch (UnauthorizedException)
                {
                    throw;
                }
                catch (HijackedException)
                {
                    tryTime++;
                    if (tryTime >= 3)
                    {
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    tryTime++;
                    if (tryTime >= retryCount)
                    {
                        throw ex;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// For a successful status, the body is checked by AppUtility.CheckIsHijacked and
        /// HandleException before being returned.
        /// </summary>
        private static string GetResponseContent(HttpWebRequest request)
        {
            try
            {
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    AppUtility.CheckIsHijacked(response);

                    using (var stream = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        var result = stream.ReadToEnd();
                        HandleException(result);

                        return result;
                    }
                }
            }
            catch (WebException ex)
            {
                // A WebException with a response (for example a 4xx or 5xx status) has its body
                // parsed for an error code. If HandleException finds none, the whole body becomes
                // the AliApiException message with an empty code. With an empty body, or with no
                // response at all (timeout, DNS failure), the original WebException is rethrown.
                if (ex.Response != null)
                {
                    using (var stream = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        var result = stream.ReadToEnd();
                        if(string.IsNullOrWhiteSpace(result))
                        {
                            throw ex;
                        }

                        HandleException(result);

                        throw new AliApiException(string.Empty, result);
                    }
                }

                throw ex;
            }
        }

        /// <summary>
        /// Returns normally when the body has "success" or "isSuccess" set to true, or has no error
        /// code at all. Otherwise it always throws. Code 401 becomes UnauthorizedException, which
        /// the public callers answer with a re-login. Every other code becomes AliApiException.
        /// </summary>
        private static void HandleException(string result)
        {
            if (string.IsNullOrWhiteSpace(result))
            {
                throw new AliApiException(string.Empty, string.Empty);
            }

            // The patterns need exact JSON text with no space after the colon, so "success": true
            // with a space does not match.
            if (Regex.IsMatch(result, @"""(success|isSuccess)"":true"))
            {
                return;
            }

            // Group 2 takes either a quoted string or bare digits, and the surrounding quotes are
            // trimmed on the next line.
            var codeMatch = Regex.Match(result, @"""(errorCode|error_code)"":(""[^""]*""|[0-9]*)");
            if (!codeMatch.Success)
            {
                return;
            }

            var errorCode = codeMatch.Groups[2].Value.Trim('"');
            string errorMessage = null;
            if (errorCode == "401")//API无权限
            {
                throw new UnauthorizedException();
            }

            // The message is taken from error_message or memo and HTML-decoded. If neither is
            // present, the group is empty and the whole body is used as the message below.
            var messageMatch = Regex.Match(result, @"""(error_message|memo)"":""([^""]*)""");
            if (codeMatch.Success)
            {
                errorMessage = System.Web.HttpUtility.HtmlDecode(messageMatch.Groups[2].Value).Trim();
                if (errorCode == "500" && !string.IsNullOrWhiteSpace(errorMessage))
                {
                    var codeSeparatorIndex = errorMessage.IndexOf(':');
                    var messageSeparatorIndex = errorMessage.IndexOf('|');
                    // Splits "API_EXCEPTION:code|text" (prefix compared case-insensitively). For
                    // "API_EXCEPTION:ABC|bad", ':' is at 13 and '|' at 17, so the code becomes
                    // Substring(14, 3) = "ABC" and the message becomes "bad".
                    if (codeSeparatorIndex > 0 && messageSeparatorIndex > codeSeparatorIndex && string.Compare(errorMessage.Substring(0, codeSeparatorIndex), "API_EXCEPTION", true) == 0)
                    {
                        codeSeparatorIndex += 1;
                        errorCode = errorMessage.Substring(codeSeparatorIndex, messageSeparatorIndex - codeSeparatorIndex);
                        errorMessage = errorMessage.Substring(messageSeparatorIndex + 1);
                    }
                }
            }

            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = result;
            }

            throw new AliApiException(errorCode, errorMessage);
        }

#endregion 

        /// <summary>
        /// Null gives defaultValue, which is itself null unless given. Any other object gives its
        /// trimmed ToString().
        /// </summary>
        public static string ToValue(this object param, string defaultValue = null)
		{
            if (param != null)
            {
                return param.ToString().Trim();
            }

            return defaultValue;
        }

        static readonly CultureInfo currentCulture = new CultureInfo("zh-CN", true);
        /// <summary>
        /// Seventeen digits (year through milliseconds) followed by a UTC offset such as "+08:00".
        /// </summary>
        private const string DateTimeFormatForBeijing = "yyyyMMddHHmmssfffzzz";
        internal static DateTime? ConverToBeijingTime(string dateString)
        {
            DateTime result;
            // Returns null for blank or non-matching input instead of throwing. Because the input
            // has an offset and no style flags are set, the result is adjusted to the machine's
            // local time.
            if (!string.IsNullOrWhiteSpace(dateString) && DateTime.TryParseExact(dateString, DateTimeFormatForBeijing, currentCulture, DateTimeStyles.None, out result))
            {
                return result;
            }

            return null;
        }

        private const string DateTimeFormat = "yyyyMMddHHmmssfff";
        internal static DateTime? ConvertToDateTime(string dateString)
        {
            if (!string.IsNullOrWhiteSpace(dateString))
            {
                // Keeps only the first 17 characters and drops any offset. A string shorter than
                // 17 characters makes Substring throw, and a non-matching value makes ParseExact
                // throw FormatException. Only blank input returns null.
                var value = dateString.Substring(0, 17); //只保留到毫秒
                return DateTime.ParseExact(value, DateTimeFormat, null);
            }

            return null;
        }

        static readonly DateTime startDate = new DateTime(1970, 1, 1);
        /// <summary>
        /// Treats the value as milliseconds since the Unix epoch. No time zone adjustment is made,
        /// so the result's Kind is Unspecified.
        /// </summary>
        internal static DateTime ConverToDateTime(long value)
        {
            return startDate.AddMilliseconds(value);
        }
    }
}
