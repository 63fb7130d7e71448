/*
 * Event data for a request that was skipped from one URI to another. It carries the encoding, the
 * original URI (exposed as SourceValue), the URI after the skip, and a name-value collection that
 * starts empty for handlers to fill. IsHandle starts false and is the only property with a public
 * setter.
 */
using System;
using System.Collections.Specialized;
using System.Text;

namespace JSON.GTA
{
    /// <summary>
    /// Request {0}被跳过后产生的事件参数
    /// </summary>
    public class RequsetSkippedEventArgs : EventArgs
    {
        /// <summary>
        /// 编码方式
        /// </summary>
        public Encoding Encoding { private set; get; }

        /// <summary>
        /// 原始请求地址
        /// </summary>
        public Uri SourceValue { private set; get; }

        /// <summary>
        /// 跳转后的请求地址
        /// </summary>
        public Uri SkippedUri { private set; get; }

        /// <summary>
        /// 表示事件是否已被处理过
        /// </summary>
        public bool IsHandle { set; get; }

        /// <summary>
        /// 从收集的请求及响应中获取的参数
        /// </summary>
        public NameValueCollection Arguments { private set; get; }

        public RequsetSkippedEventArgs(Encoding encoding, Uri sourceUri, Uri skippedUri)
        {
            this.Encoding = encoding;
            this.SourceValue = sourceUri;
            this.SkippedUri = skippedUri;
            this.Arguments = new NameValueCollection();
            this.IsHandle = false;
        }
    }
}
