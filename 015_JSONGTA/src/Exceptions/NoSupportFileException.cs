/*
 * Rejects a file by its extension, building Message from the extension with the dots removed.
 */
using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 不支持的文件异常
    /// </summary>
    public class NoSupportFileException : NORSALIOException
    {
        public string FileExt { get; set; }

        public NoSupportFileException(string fileExt) {

            // Every dot is stripped, so ".xls" is kept as "xls". fileExt must not be null, because
            // Replace is called on it.
            this.FileExt = fileExt.Replace(".", "");
        }

        /// <summary>
        /// 异常消息
        /// </summary>
        public override string Message
        {
            get
            {
                return string.Format("错误的文件格式{0},必须为xls文件", FileExt);
            }
        }
    }
}
