/*
 * HTTP helpers shared by the login providers. CreateGetRequest only builds a GET request with an
 * optional timeout, user agent and cookie header, and the caller must still call GetResponse.
 * CreatePostHttpResponse sends a form-encoded POST and returns the live response.
 * GetResponseString reads a response body as text. Callers own the responses and dispose them, as
 * the providers do with using blocks.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
namespace JSON.GTA.LoginCore
{
    class Utility
    {
        /// <summary>
        /// Accepts the server certificate only when no SSL policy error was reported.
        /// </summary>
        static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain,
     System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        public static HttpWebRequest CreateGetRequest(string url, int? timeout, string userAgent, string cookies)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    throw new ArgumentNullException("url");
                }
                HttpWebRequest request;
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    // The callback is set on ServicePointManager, so it applies process-wide to
                    // every later HTTPS request in the application, not only this one.
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    request = WebRequest.Create(url) as HttpWebRequest;
                    // HTTPS requests are switched to HTTP/1.0, while plain HTTP requests keep the
                    // default version.
                    request.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    request = WebRequest.Create(url) as HttpWebRequest;
                }
                request.Method = "GET";
                if (!string.IsNullOrEmpty(userAgent))
                {
                    request.UserAgent = userAgent;
                }
                if (timeout.HasValue)
                {
                    // Timeout is in milliseconds; null leaves HttpWebRequest's default of 100
                    // seconds.
                    request.Timeout = timeout.Value;
                }
                if (!string.IsNullOrEmpty(cookies))
                {
                    request.Headers["Cookie"] = cookies;
                }
                return request;
            }
            catch (UriFormatException)
            {
                throw;
            }
        }

        public static HttpWebResponse CreatePostHttpResponse(string url, string parameters)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Parameters are encoded with the system default code page rather than UTF-8, so
            // non-ASCII values depend on the machine's locale, and a null string throws.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(parameters);
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(bytes, 0, bytes.Length);
            }
            // GetResponse throws WebException for error status codes, so callers only receive a
            // response object for successful replies.
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// A null response yields an empty string rather than an exception; disposing the reader
        /// also closes the response stream.
        /// </summary>
        public static string GetResponseString(WebResponse response, Encoding encoding)
        {
            if (response != null)
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
            return "";
        }

        public static string GetResponseString(WebResponse response)
        {
            return GetResponseString(response, System.Text.Encoding.Default);
        }

        public static Stream GetFileFromAssembly(System.Reflection.Assembly assembly, string fileName)
        {
            // Returns null when the assembly has no manifest resource with exactly that name.
            return assembly.GetManifestResourceStream(fileName);
        }
    }
}
