/*
 * Abstract base for view models implementing INotifyPropertyChanged. Derived setters call
 * OnPropertyChanged with the property's name.
 */
using System.ComponentModel;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 视图模型基类：属性变更通知。
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知绑定方属性已变更
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot make it null.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
