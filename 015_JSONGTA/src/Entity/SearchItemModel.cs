/*
 * A tree node for data binding that holds display text, a tag value, a code and a nested
 * collection of child nodes. Only IsExpanded raises PropertyChanged. Replacing Text, Tag, Code or
 * the ChildNodes collection does not notify bound views, although adding to or removing from
 * ChildNodes does, through ObservableCollection.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 可绑定到树视图的搜索（分类）节点
    /// </summary>
    public class SearchItemModel : INotifyPropertyChanged
    {
        private bool _isExpanded;

        public SearchItemModel()
        {
            ChildNodes = new ObservableCollection<SearchItemModel>();
        }

        /// <summary>
        /// 显示的文本
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 附带的值（平台分类ID）
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // The event is raised only on an actual change, so setting the same value again
                // sends no notification.
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// 子节点
        /// </summary>
        public ObservableCollection<SearchItemModel> ChildNodes { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
