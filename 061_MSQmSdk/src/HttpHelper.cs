using System.IO;
using System.Net;
using System.Text;
using MS.Qm.SDK.Common;

namespace MS.Qm.SDK
{
    /// <summary>
    /// Posts text to the relay and gateway services.
    /// </summary>
    public static class HttpHelper
    {
        /// <summary>
        /// Posts postData (JSON unless contentType says otherwise) and returns the reply as UTF-8 text.
        /// </summary>
        public static string HttpPost(UserInfo user, string url, string postData, string contentType = null, int retryCount = 0, int timeout = 30)
        {
            return Encoding.UTF8.GetString(HttpBytePost(user, url, postData, contentType, retryCount, timeout));
        }

        /// <summary>
        /// Posts postData and returns the reply bytes; a network failure is tried again up to
        /// retryCount times, then thrown.
        /// </summary>
        public static byte[] HttpBytePost(UserInfo user, string url, string postData, string contentType = null, int retryCount = 0, int timeout = 30)
        {
            var data = Encoding.UTF8.GetBytes(postData ?? string.Empty);
            for (var tried = 0; ; tried++)
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = contentType ?? "application/json;charset=utf-8";
                    request.Timeout = timeout * 1000;
                    request.ContentLength = data.Length;
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                    using (var response = request.GetResponse())
                    using (var stream = response.GetResponseStream())
                    using (var memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        return memory.ToArray();
                    }
                }
                catch (WebException) when (tried < retryCount)
                {
                }
            }
        }
    }
}
