/*
 * Describes a report template by its file path and storage location, with a display name taken
 * from the file name and a visibility flag that notifies listeners. A shared Empty instance, built
 * once by the static constructor, stands for no real template and carries a fixed placeholder
 * name. The public constructor rejects null or empty arguments, and it also flags the instance as
 * empty for one specific file and location pair.
 */
using JSON.GTA.ComponentModel;
using System;
using System.ComponentModel;
using System.IO;

namespace JSON.GTA.Entity
{
    public class ReportTemplate:INotifyPropertyChanged
    {
        public static ReportTemplate Empty { get; private set; }

        public bool IsEmpty { get; private set; }

        /// <summary>
        /// Runs once before the type is first used, so Empty is the same reference everywhere. Test
        /// IsEmpty rather than comparing references, because the public constructor can also
        /// produce instances where IsEmpty is true.
        /// </summary>
        static ReportTemplate()
        {
            Empty = new ReportTemplate(true);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isEmpty">是否空实例</param>
        private ReportTemplate(bool isEmpty)
        {
            this.IsEmpty = isEmpty;
            // This placeholder name survives only on Empty; the public constructor overwrites it
            // from the file name.
            this.ReportName = "模板设置(可隐藏不使用的模板)";
        }

        /// <summary>
        /// 根据模板文件初始化一个实例
        /// </summary>
        /// <param name="templateFile">模板文件</param>
        public ReportTemplate(string templateFile, string location)
            : this(false)
        {
            // Both checks throw ArgumentNullException for an empty string as well as for null.
            if (string.IsNullOrEmpty(templateFile))
                throw new ArgumentNullException("templateFile");

            if (string.IsNullOrEmpty(location))
                throw new ArgumentNullException("location");

            // Both strings must match exactly and case-sensitively. Such an instance is still
            // given its file, location and name below; only IsEmpty differs.
            if (templateFile == "更多模版下载" && location == "more")
                this.IsEmpty = true;

            ReportFile = templateFile;
            Location = location; //记录模板存储位置
            // Drops the directories and the last extension, so "C:\t\Invoice.frx" gives "Invoice".
            ReportName = Path.GetFileNameWithoutExtension(this.ReportFile);
        }

        public string ReportName { get; private set; }

        public string ReportFile { get; private set; }

        public string Location { get; private set; }//记录模板存储位置

        private bool _isVisible;
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Joins the two values with no separator, so the example above gives
            // "InvoiceC:\t\Invoice.frx". For Empty, ReportFile is null, and the concatenation
            // yields just the placeholder name.
            return ReportName + ReportFile;
        }
    }
}
