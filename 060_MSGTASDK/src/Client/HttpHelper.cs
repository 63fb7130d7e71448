/*
 * Sends a JSON POST with HttpWebRequest and returns the whole response body as a string; the Api
 * classes send all their requests through it.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace MS.GTA.SDK.Client
{
    internal static class HttpHelper
    {
        internal static string HttpPost(string url, string paramData, Dictionary<string, string> headerDic = null)
        {
            var result = string.Empty; //返回内容
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/json";
            // The length is counted in UTF-8, which matches the StreamWriter below because it
            // writes UTF-8 by default; a null paramData throws here.
            req.ContentLength = Encoding.UTF8.GetByteCount(paramData);

            if (headerDic != null && headerDic.Count > 0)
            {
                foreach (var item in headerDic)
                {
                    req.Headers.Add(item.Key, item.Value);
                }
            }

            // Disposing the writer before GetResponse flushes the body and closes the request
            // stream first.
            using (var reqStream = req.GetRequestStream())
            {
                using (var sw = new StreamWriter(reqStream))
                {
                    sw.Write(paramData);
                }
            }
            // A non-success HTTP status makes GetResponse throw WebException, so callers only
            // receive bodies of successful replies.
            var resp = (HttpWebResponse)req.GetResponse();

            using (var reqStream = resp.GetResponseStream())
            {
                using (var sr = new StreamReader(reqStream))
                {
                    result = sr.ReadToEnd();
                }
            }

            return result;
        }
    }
}
