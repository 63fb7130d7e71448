/*
 * Reports an invalid site URL; Message is read from the InvalidSiteUrl resource on each access, so
 * no base message is used.
 */
using System;
namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 无效的站点链接
    /// </summary>
    public class InvalidSiteUrlException : Exception
    {
        public override string Message
        {
            get
            {
                return ErrorMessage.InvalidSiteUrl;
            }
        }
    }
}
