/*
 * Wraps an image upload failure, formatting the title, image URI and cause's message into a fixed
 * text; innerException must not be null, since its Message is read.
 */
using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 上传图片时引发的异常
    /// </summary>
    public class UploadImageException: Exception
    {
        /// <summary>
        /// Placeholder order differs from argument order: {2}, the cause's message, appears in the
        /// text before {1}, the URI.
        /// </summary>
        public UploadImageException(string imageUri, string title, Exception innerException)
            : base(string.Format("上传{0}时出现错误，请稍后重试;如重试无法解决请联系在线客服：800000000 原因：{2}\r\n图片地址：{1}", title, imageUri,innerException.Message), innerException)
        {

        }
    }
}
