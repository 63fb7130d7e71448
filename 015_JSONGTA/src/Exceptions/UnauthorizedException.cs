/*
 * Client authorization failure with a fixed resource message and the originating WebException as
 * inner exception.
 */
using System.Net;
using System.Text;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 客户验证失败的异常
    /// </summary>
    public class UnauthorizedException : NORSALIOException
    {
        /// <summary>
        /// 初始化授权异常
        /// </summary>
        /// <param name="webex"></param>
        public UnauthorizedException(WebException webex)
            : base(ErrorMessage.UnauthorizedExceptionMessage, webex)
        {
            // When a response exists, its UTF-8 body goes into Description and ShouldRecord is
            // turned on. Any read error is swallowed, leaving both unchanged.
            if (webex != null && webex.Response != null)
            {
                try
                {
                    Description = Utility.GetResponseString(webex.Response, Encoding.UTF8);
                    ShouldRecord = true;
                }
                catch
                { }
               
            }
        }

        /// <summary>
        /// Parameterless form has no cause and no Description.
        /// </summary>
        public UnauthorizedException():base(ErrorMessage.UnauthorizedExceptionMessage, null)
        {
            
        }
    }
}
