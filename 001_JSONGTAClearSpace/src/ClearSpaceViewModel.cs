/*
 * Holds the cleanup screen's state: a list of FileModel entries, overall size totals, and flags
 * for loading and for showing the result message. Each FileModel is one cleanup category, with its
 * folder path, a list of found files, day-based age options and file suffixes. Setting a
 * category's SelectItem filters its FileList by age through GetFileList and refreshes that
 * category's FileCount and FileSize. So FileList has to be filled before SelectItem is assigned,
 * or the counts stay stale. SaveConfig writes every category in Datas, including its options and
 * suffixes, to an XML file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows;
using System.Xml;

namespace JSON.GTA.ClearSpace
{
    /// <summary>
    /// 程序集名称: 交易助手清理工具
    /// 功能: 得到指定目录下的文件
    /// CLR版本:4.0.30319.42000
    /// 创建时间:2021/6/7 12:52:36
    /// 主要命名空间: JSON.GTA.ClearSpace
    /// </summary>
    /// 修改时间:2021/6/7 12:52:36
    internal class ClearSpaceViewModel : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged 成员
        #region PropertyChanged
        /// <summary>
        /// The field: target puts the attribute on the event's hidden delegate field, because
        /// NonSerialized can only be applied to fields.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and invoking it would throw a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClearSpaceViewModel()
        {
            // Datas starts as an empty collection, so callers can add categories without a null
            // check; assigning through the setter also raises Datas.
            Datas = new ObservableCollection<ClearSpaceViewModel.FileModel>();
        }
        /// <summary>
        /// 数据
        /// </summary>
        private ObservableCollection<FileModel> _datas;

        public ObservableCollection<FileModel> Datas
        {
            get { return _datas; }
            set
            {
                // The check compares references, so only swapping in a different collection
                // notifies; adding to or removing from the current collection relies on the
                // collection's own change events.
                if (_datas != value)
                {
                    _datas = value;
                    OnPropertyChanged(nameof(Datas));
                }
            }
        }

        /// <summary>
        /// One cleanup category shown as a row. It carries its selection state, age options and
        /// suffixes, plus the files found for it and the count and size derived from them.
        /// </summary>
        public class FileModel : INotifyPropertyChanged
        {
            #region INotifyPropertyChanged 成员
            #region PropertyChanged
            [field: NonSerialized()]
            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void OnPropertyChanged(String propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
            #endregion

            /// <summary>
            /// 名称
            /// </summary>
            private string _name;

            public string Name
            {
                get { return _name; }
                set
                {
                    if (_name != value)
                    {
                        _name = value;
                        OnPropertyChanged(nameof(Name));
                    }
                }
            }
            /// <summary>
            /// 是否选中
            /// </summary>
            private bool _isSelect;

            public bool IsSelect
            {
                get { return _isSelect; }
                set
                {
                    if (_isSelect != value)
                    {
                        _isSelect = value;
                        OnPropertyChanged(nameof(IsSelect));
                    }
                }
            }
            /// <summary>
            /// 选中的项目
            /// </summary>
            private int _selectItem;

            /// <summary>
            /// Unlike the other setters, this one has no equality check. Assigning the same day
            /// value again still raises the notification and recomputes FileCount and FileSize,
            /// which refreshes the figures after FileList has changed.
            /// </summary>
            public int SelectItem
            {
                get { return _selectItem; }
                set
                {
                    _selectItem = value;
                    OnPropertyChanged(nameof(SelectItem));

                    // GetFileList is called once and the result reused for both figures. FileSize
                    // is the sum of Size over the same filtered files that FileCount counts.
                    var files = this.GetFileList();
                    this.FileCount= files.Count();
                    this.FileSize= files.Sum(x => x.Size);
                }
            }
            /// <summary>
            /// 是否配置固定的值
            /// </summary>
            private bool _isOption;

            public bool IsOption
            {
                get { return _isOption; }
                set
                {
                    if (_isOption != value)
                    {
                        _isOption = value;
                        OnPropertyChanged(nameof(IsOption));
                    }
                }
            }
            /// <summary>
            /// Pairs of display text and day value offered for this category. SaveConfig writes
            /// each pair as an option element and flags the one whose value equals SelectItem;
            /// changes made inside the list raise no notification.
            /// </summary>
            private List<KeyValuePair<string,int>> _optionAl =new List<KeyValuePair<string, int>>();
            /// <summary>
            /// 固定的值
            /// </summary>
            public List<KeyValuePair<string, int>> OptionAl
            {
                get { return _optionAl; }
                set
                {
                    if (_optionAl != value)
                    {
                        _optionAl = value;
                        OnPropertyChanged(nameof(OptionAl));
                    }
                }
            }

            /// <summary>
            /// SaveConfig stores these comma-joined in a single Suffixs element, and omits that
            /// element when the list is empty.
            /// </summary>
            private List<string> _suffixs = new List<string>();
            /// <summary>
            /// 文件的固定后缀名
            /// </summary>
            public List<string> Suffixs
            {
                get { return _suffixs; }
                set
                {
                    if (_suffixs != value)
                    {
                        _suffixs = value;
                        OnPropertyChanged(nameof(Suffixs));
                    }
                }
            }

            /// <summary>
            /// No change notification here. Replacing or filling this list does not update
            /// FileCount or FileSize until SelectItem is set again.
            /// </summary>
            public List<FileConfig> FileList { get; set; }=new List<FileConfig>();

            /// <summary>
            /// 文件数
            /// </summary>
            private int _fileCount;

            public int FileCount
            {
                get { return _fileCount; }
                set
                {
                    if (_fileCount != value)
                    {
                        _fileCount = value;
                        OnPropertyChanged(nameof(FileCount));
                    }
                }
            }
            /// <summary>
            /// 释放空间
            /// </summary>
            private long _fileSize;

            public long FileSize
            {
                get { return _fileSize; }
                set
                {
                    if (_fileSize != value)
                    {
                        _fileSize = value;
                        OnPropertyChanged(nameof(FileSize));
                    }
                }
            }

            /// <summary>
            /// 文件地址
            /// </summary>
            private string _filePath;

            public string FilePath
            {
                get { return _filePath; }
                set
                {
                    if (_filePath != value)
                    {
                        _filePath = value;
                        OnPropertyChanged(nameof(FilePath));
                    }
                }
            }

            /// <summary>
            /// 得到所有文件
            /// </summary>
            /// <returns></returns>
            public List<FileConfig> GetFileList()
            {
                // A positive SelectItem is a minimum age in days measured from UpdateTime to the
                // local time now. For example, with SelectItem 30, a file updated 45.2 days ago is
                // kept and one updated 29.9 days ago is dropped.
                if (this.SelectItem > 0)
                {
                    return this.FileList.Where(x => DateTime.Now.Subtract(x.UpdateTime).TotalDays >= this.SelectItem).ToList();
                }
                else
                {
                    // With zero or a negative value there is no age filter, and the FileList
                    // instance itself is returned rather than a copy, so changes to the result
                    // change FileList.
                    return FileList;
                }
            }
        }

        /// <summary>
        /// 释放空间
        /// </summary>
        private long _totalSize;
        /// <summary>
        /// 释放的总数据 
        /// </summary>
        public long TotalSize
        {
            get { return _totalSize; }
            set
            {
                if (_totalSize != value)
                {
                    _totalSize = value;
                    OnPropertyChanged(nameof(TotalSize));
                }
            }
        }
        /// <summary>
        /// 清理文件时，会进行重新计算
        /// 全选时，仅计算被选中的记录合计
        /// </summary>
        private long _selectSize;
        /// <summary>
        /// 选中的数据
        /// </summary>
        public long SelectSize
        {
            get { return _selectSize; }
            set
            {
                if (_selectSize != value)
                {
                    _selectSize = value;
                    OnPropertyChanged(nameof(SelectSize));
                }
            }
        }

        /// <summary>
        /// 是否完成
        /// </summary>
        private bool _isShowMessage;
        /// <summary>
        /// 显示结果
        /// </summary>
        public bool IsShowMessage
        {
            get { return _isShowMessage; }
            set
            {
                if (_isShowMessage != value)
                {
                    _isShowMessage = value;
                    OnPropertyChanged(nameof(IsShowMessage));
                }
            }
        }

        /// <summary>
        /// 正在加载
        /// </summary>
        private bool _isLoad;

        public bool IsLoad
        {
            get { return _isLoad; }
            set
            {
                if (_isLoad != value)
                {
                    _isLoad = value;
                    OnPropertyChanged(nameof(IsLoad));
                }
            }
        }

        /// <summary>
        /// 释放结果
        /// </summary>
        private string _message;

        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged(nameof(Message));
                }
            }
        }

        /// <summary>
        /// 文件地址
        /// </summary>
        public string Path { get; set; }


        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="xmlPath"></param>
        public void SaveConfig(string xmlPath)
        {
            // Builds the whole document in memory from Datas and writes it once at the end. The
            // result is an XML declaration, a config root, and one item element per category, in
            // collection order.
            XmlDocument xmldoc = new XmlDocument();
            // 添加XML声明
            xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = xmldoc.CreateElement("config");
            xmldoc.AppendChild(root);
            foreach (ClearSpaceViewModel.FileModel item in this.Datas)
            {
                XmlElement xelItem = xmldoc.CreateElement("item");
                xelItem.SetAttribute("name", item.Name);
                // bool.ToString writes "True" or "False" here, whereas the option flag below is
                // written as lowercase "true".
                xelItem.SetAttribute("IsSelect", item.IsSelect.ToString());
                xelItem.SetAttribute("path", item.FilePath);


                {
                    // The options element is created only when there is at least one option, so a
                    // category without options has no empty options element.
                    if (item.OptionAl != null && item.OptionAl.Count > 0)
                    {
                        XmlElement options = xmldoc.CreateElement("options");

                        foreach (var option in item.OptionAl)
                        {
                            XmlElement xel = xmldoc.CreateElement("option");
                            xel.SetAttribute("value", option.Value.ToString());
                            // The current SelectItem is stored by marking the matching option
                            // instead of as its own attribute. If several options share that day
                            // value, each of them gets the flag.
                            if (option.Value == item.SelectItem)
                            {
                                xel.SetAttribute("IsSelect", "true");
                            }
                            xel.InnerText = option.Key;
                            options.AppendChild(xel);
                        }
                        xelItem.AppendChild(options);
                    }
                    if (item.Suffixs != null && item.Suffixs.Count > 0)
                    {
                        XmlElement options = xmldoc.CreateElement("Suffixs");
                        // Suffixes are joined without escaping, so a suffix that contains a comma
                        // cannot be told apart from two suffixes when the file is read back.
                        options.InnerText = string.Join(",", item.Suffixs);
                        xelItem.AppendChild(options);
                    }
                    root.AppendChild(xelItem);
                }
            }
            // Writes to xmlPath, replacing any existing file there.
            xmldoc.Save(xmlPath);
        }

    }
}
