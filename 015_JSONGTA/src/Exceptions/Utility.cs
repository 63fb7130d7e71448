/*
 * Reads a web response body as a string in the given encoding; the HTTP exception constructors use
 * it to fill Description.
 */
using System.IO;
using System.Net;
using System.Text;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 帮助类
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// 从响应信息获取编码字符串
        /// </summary>
        /// <param name="response"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string GetResponseString(WebResponse response, Encoding encode)
        {
            // A null response yields an empty string rather than an error.
            if (response != null)
            {
                try
                {
                    // Disposing the reader also closes the response stream it wraps.
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), encode))
                    {
                        string res = sr.ReadToEnd();
                        return res;
                    }
                }
                catch (IOException)
                {
                    // An IOException while reading becomes a RequestWebException carrying the
                    // response URI and no inner web exception.
                    throw new RequestWebException(null, response.ResponseUri.ToString());
                }
            }

            return "";
        }
    }
}
