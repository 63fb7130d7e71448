/*
 * Signals that a named platform does not exist. PlatformName can be set after construction and is
 * formatted into the NoThePlatformException resource text on each read. Derives from Exception,
 * not the common base.
 */
using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 没有这样的平台异常
    /// </summary>
    public class NoThePlatformException : Exception
    {
        public NoThePlatformException(string platformName)
        {
            PlatformName = platformName;
        }

        /// <summary>
        /// 指定的平台
        /// </summary>
        public string PlatformName { get; set; }

        public override string Message
        {
            get
            {
                return string.Format(ErrorMessage.NoThePlatformException, PlatformName);
            }
        }
    }
}
