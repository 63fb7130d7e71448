/*
 * Signals an authorization failure with the text ErrorMessage.UnauthorizedExceptionMessage.
 * ApiHelper throws it for error code 401 and when no access token can be obtained. When built from
 * a WebException with a response, that body is kept in Description and ShouldRecord is set.
 */
using System.Text;
using System.Net;
using System.IO;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 授权异常类
    /// </summary>
    public class UnauthorizedException : NORSALIOException
    {
        public UnauthorizedException(WebException webex)
            : base(ErrorMessage.UnauthorizedExceptionMessage, webex)
        {
            if (webex != null && webex.Response != null)
            {
                try
                {
                    this.Description = GetResponseString(webex.Response, System.Text.Encoding.UTF8);
                    base.ShouldRecord = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// A read IOException becomes a RequestWebException with the response URI; the
        /// constructor's empty catch swallows it and leaves Description unset.
        /// </summary>
        private string GetResponseString(WebResponse response, Encoding encode)
        {
            if (response != null)
            {
                try
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), encode))
                    {
                        return reader.ReadToEnd();
                    }
                }
                catch (IOException)
                {
                    throw new RequestWebException(null, response.ResponseUri.ToString());
                }
            }
            else
            {
                return "";
            }

        }

        public UnauthorizedException()
            : base(ErrorMessage.UnauthorizedExceptionMessage, null)
        {

        }
    }
}
