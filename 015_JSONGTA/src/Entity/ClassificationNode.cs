/*
 * Base for a named tree node that carries a filter mode and a count that can be bound to. Title,
 * Mode and Count can only be set from inside the class. Count raises PropertyChanged when it
 * changes and rejects negative values.
 */
using System;
using System.ComponentModel;
using JSON.GTA.Entity;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 表示要分析的类的树形结构
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class ClassificationNode<T> : INotifyPropertyChanged
    {
        #region 字段
        /// <summary>
        /// 当属性值变更时发生
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// 表示节点的数量
        /// </summary>
        private int _count = 0;
        #endregion
        #region 属性
        /// <summary>
        /// 获取节点名称
        /// </summary>
        public string Title { get; private set; }
        /// <summary>
        /// 获取过滤类型
        /// </summary>
        public FilterMode Mode { get; private set; }
        /// <summary>
        /// 获取节点关联的数量
        /// </summary>
        public int Count
        {
            get { return this._count; }
            private set
            {
                if (this._count != value)
                {
                    // The range check sits inside the change test, so a negative value throws only
                    // when it differs from the current count. Before the change, the count is left
                    // as it was and no notice is raised.
                    if (value < 0) { throw new ArgumentOutOfRangeException("Count"); }
                    this._count = value;
                    this.OnPropertyChanged("Count");
                }
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 当数据项的值更改时发生
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // As in the other entities, subscribers live in a NonSerialized field so they are kept
            // out of serialization.
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// 表示成员值发生变化时引发
        /// </summary>
        /// <param name="propertyName">成员名</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // Not virtual here, so derived nodes cannot change how notices are raised.
            if (_propertyChanged != null) { _propertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
        }

        #endregion
    }
}
