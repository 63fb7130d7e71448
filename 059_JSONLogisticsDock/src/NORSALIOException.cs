/*
 * Base exception for the library. It adds flags for whether an error should be recorded or shown
 * in a window, plus a description and a culture read from ErrorMessage. The constructors that
 * chain to (message, innerException), including the parameterless and shouldRecord ones, set
 * ErrorMessage.Culture to the current thread's culture.
 */
using System;
using System.Threading;
using System.Resources;
using System.Globalization;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 自定义异常类型
    /// </summary>
    public class NORSALIOException : Exception
    {
        public NORSALIOException()
            : this(null, null)
        {
        }

        public NORSALIOException(string message, Exception innerException)
            : base(message, innerException)
        {
            //默认设置异常文字描述的信息的本地化文化属性默认与计算机当前文化属性一致
            ErrorMessage.Culture = Thread.CurrentThread.CurrentCulture;
        }

        public CultureInfo Culture
        {
            get { return ErrorMessage.Culture; }
        }

        public NORSALIOException(bool shouldRecord)
            : this()
        {
            this.ShouldRecord = shouldRecord;
        }

        /// <summary>
        /// Leaves ErrorMessage.Culture untouched and sets both flags from the arguments.
        /// </summary>
        public NORSALIOException(string message, bool shouldRecord, bool showErrorWindow)
            : base(message)
        {
            this.ShouldRecord = shouldRecord;
            this.ShowErrorWindow = showErrorWindow;
        }

        public NORSALIOException(string message)
            : this(message, false, false)
        { }


        public virtual bool ShouldRecord { get; set; }

        public virtual bool ShowErrorWindow { get; set; }

        public virtual string Description { get; set; }
        /// <summary>
        /// Static, so shared by all instances.
        /// </summary>
        public static string Version { get; set; }
    }
}
