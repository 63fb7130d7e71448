/*
 * Sends a JSON POST and reads the reply as UTF-8 text. An HTTP 401 becomes UnauthorizedException
 * so that callers can tell an authorization failure apart from other network errors.
 */
using System.IO;
using System.Net;
using System.Text;
using JSON.GTA.Exceptions;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// HTTP 请求
    /// </summary>
    public static class RequestHelper
    {
        /// <summary>
        /// 以 POST 发送 JSON 请求体并返回响应文本（UTF-8）。401 时抛出 UnauthorizedException，其它网络错误原样抛出。
        /// </summary>
        public static string CreatePostHttpResponse(string url, Stream data)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            using (Stream requestStream = request.GetRequestStream())
            {
                // Data is copied from the stream's current position. The request stream must be
                // closed before GetResponse, and the using block does this.
                data.CopyTo(requestStream);
            }

            // Only the response phase is covered here: errors while opening or writing the request
            // stream reach the caller unchanged.
            try
            {
                using (var response = request.GetResponse())
                {
                    response.CheckIsHijacked();
                    return GetResponseString(response);
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedException(ex);
                }
                // The bare throw keeps the original stack trace for every status other than 401
                // and for errors that carry no response.
                throw;
            }
        }

        /// <summary>
        /// 以 UTF-8 读出响应文本
        /// </summary>
        public static string GetResponseString(WebResponse response)
        {
            return Exceptions.Utility.GetResponseString(response, Encoding.UTF8);
        }
    }
}
