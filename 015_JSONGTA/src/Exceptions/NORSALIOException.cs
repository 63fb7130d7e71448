using System;
using System.Globalization;
using System.Resources;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// Base for application errors. ShouldRecord controls writing to err.log and ShowErrorWindow
    /// controls the popup. Subclasses may override these getters to fix the values.
    /// </summary>
    public class NORSALIOException : Exception
    {
        /// <summary>
        /// 创建默认的异常
        /// </summary>
        public NORSALIOException() : this(null, null) { }

        /// <summary>
        /// 初始化一个<see cref="NORSALIOException" />类的新实例,
        ///  指定的<see cref="NORSALIOException" />类的消息和一个对作为此异常的原因的内部异常的引用.
        /// </summary>
        public NORSALIOException(string message, Exception innerException) : base(message, innerException)
        {
            // Sets the static culture used for every ErrorMessage lookup from CurrentCulture. The
            // most recently constructed exception decides it for all threads.
            ErrorMessage.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// 区域器
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                // Shared static value, so a later exception's constructor can change what this
                // reports.
                return ErrorMessage.Culture;
            }
        }

        /// <summary>
        /// 创建异常 指定发生错误的参数
        /// </summary>
        /// <param name="shouldRecord">布尔，是否需要写到err.log</param>
        public NORSALIOException(bool shouldRecord)
            : this()
        {
            // The default constructor runs first. Subclasses that override the getter ignore this
            // value.
            ShouldRecord = shouldRecord;
        }

        /// <summary>
        /// 指定异常的信息
        /// </summary>
        /// <param name="message">异常消息</param>
        /// <param name="shouldRecord">布尔，是否需要写到err.log</param>
        /// <param name="showErrorWindow">是否显示异常消息弹窗</param>
        public NORSALIOException(string message, bool shouldRecord, bool showErrorWindow)
            : base(message)
        {
            // This path does not update ErrorMessage.Culture.
            this.ShouldRecord = shouldRecord;
            ShowErrorWindow = showErrorWindow;
        }

        /// <summary>
        /// 指定异常的信息
        /// </summary>
        /// <param name="message">异常消息</param>
        public NORSALIOException(string message)
            : this(message, false, false)
        { }

        /// <summary>
        /// 是否需要存储到err.log文件
        /// </summary>
        public virtual bool ShouldRecord
        {
            get;
            set;
        }

        /// <summary>
        /// 是否显示异常弹窗
        /// </summary>
        public virtual bool ShowErrorWindow
        {
            get;
            set;
        }

        /// <summary>
        /// 异常的详细描述
        /// </summary>
        public virtual string Description
        {
            get;
            set;
        }

        /// <summary>
        /// 当前软件版本
        /// </summary>
        public static string Version { get; set; }
    }
}
