/*
 * Exception for an unsupported platform that keeps the platform's name and path. Both are
 * formatted into the NotSuportThePlatformError resource as arguments 0 and 1 on each read of
 * Message, so values changed through the public setters appear in the text.
 */
namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 不支持的平台 
    /// </summary>
    public class NotSuportThePlatformException : NORSALIOException
    {

        /// <summary>
        /// Calls the parameterless base constructor, so ShouldRecord and ShowErrorWindow start
        /// false.
        /// </summary>
        public NotSuportThePlatformException(string platformName, string platformPath)
        {
            PlatformName = platformName;
            PlatformPath = platformPath;
        }

        /// <summary>
        /// 平台名称 
        /// </summary>
        public string PlatformName { get; set; }

        /// <summary>
        /// 类型的解释器
        /// </summary>
        public string PlatformPath { get; set; }

        /// <summary>
        ///  显示消息
        /// </summary>
        public override string Message
        {
            get
            {
                return string.Format(ErrorMessage.NotSuportThePlatformError, PlatformName, PlatformPath);
            }
        }
    }
}
