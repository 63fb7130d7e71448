/*
 * Shows a modal picker in which the user chooses one warehouse from a read-only list and returns
 * that choice to the caller. The static ShowDialog creates the window with the list and an owning
 * CreateOrder window, and it marshals to the UI thread when needed. After a true dialog result it
 * reads the selection from the view model. OK_Click closes with true only when the IDataErrorInfo
 * check passes, which requires a selected warehouse with non-blank Code and CnName; otherwise it
 * shows the message and keeps the window open.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// WareHouseMap.xaml 的交互逻辑
    /// </summary>
    public partial class WareHouseMap : BaseWindow
    {
        /// <summary>
        /// Exposes the warehouse list and the bound selection, and validates the selection for
        /// OK_Click.
        /// </summary>
        class ViewModel : INotifyPropertyChanged, IDataErrorInfo
        {
            #region property
            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Called when [property changed].
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            protected void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            private ReadOnlyCollection<WareHouse> _wareHouses;
            /// <summary>
            /// Gets or sets the wareHouses.
            /// </summary>
            /// <value>The wareHouses.</value>
            public ReadOnlyCollection<WareHouse> WareHouses
            {
                get { return _wareHouses; }
                set
                {
                    // The comparison is by reference, so only assigning a different collection
                    // raises PropertyChanged.
                    if (_wareHouses != value)
                    {
                        _wareHouses = value;
                        OnPropertyChanged("WareHouses");
                    }
                }
            }

            private WareHouse _wareHouse;
            /// <summary>
            /// Gets or sets the wareHouse.
            /// </summary>
            /// <value>The wareHouse.</value>
            public WareHouse WareHouse
            {
                get { return _wareHouse; }
                set
                {
                    if (_wareHouse != value)
                    {
                        _wareHouse = value;
                        OnPropertyChanged("WareHouse");
                    }
                }
            }
            /// <summary>
            /// 获取错误索引
            /// </summary>
            /// <value>The error.</value>
            #endregion property
            public string Error
            {
                get
                {
                    // Joins the non-blank messages; an empty result means the selection is valid,
                    // which OK_Click checks.
                    List<string> error = new List<string>();
                    #region string "WareHouse",
                    error.Add(this["WareHouse"]);
                    #endregion
                    return string.Join(Environment.NewLine, error.Where(e => !string.IsNullOrWhiteSpace(e)));
                }
            }
            /// <summary>
            /// Gets the <see cref="System.String"/> with the specified column name.
            /// </summary>
            /// <value></value>
            public string this[string columnName]
            {
                get
                {
                    #region string"WareHouse"
                    if (columnName == "WareHouse")
                    {
                        // A selected entry with a blank Code or CnName counts the same as no
                        // selection. For example, an entry whose Code is set but whose CnName is
                        // empty still returns the message.
                        if (WareHouse == null || string.IsNullOrWhiteSpace(WareHouse.Code) || string.IsNullOrWhiteSpace(WareHouse.CnName))
                        {
                            return "仓库不能为空";
                        }
                    }
                    #endregion
                    return string.Empty;
                }
            }
            /// <summary>
            /// Initializes a new instance of the <see cref="ViewModel"/> class.
            /// </summary>
            /// <param name="wareHouses1">The warehouses.</param>
            public ViewModel(ReadOnlyCollection<WareHouse> wareHouses1)
            {
                // Assigns the field directly, so no PropertyChanged is raised; bindings read the
                // initial list when DataContext is set.
                _wareHouses = wareHouses1;
            }
        }
        public WareHouseMap(ReadOnlyCollection<WareHouse> wareHouses1)
        {
            InitializeComponent();
            DataContext = _viewModel = new ViewModel(wareHouses1);
        }
        /// <summary>
        /// The field is static, so each constructor call replaces it. ShowDialog reads the
        /// selection from it after the window closes, so it holds the view model of the most
        /// recently constructed window.
        /// </summary>
        private static ViewModel _viewModel;
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult = true closes the window; otherwise the error text is shown and the
            // window stays open.
            if (string.IsNullOrEmpty(_viewModel.Error))
            {
                DialogResult = true;
                return;
            }
            MessageBox.Show(_viewModel.Error);
        }

        public static WareHouse ShowDialog(ReadOnlyCollection<WareHouse> wareHouses, CreateOrder ower)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // A modal WPF ShowDialog has a value once the window closes, and that value is
                // false when the window is closed without OK.
                if (new WareHouseMap(wareHouses){Owner=ower}.ShowDialog().Value)
                {
                    return _viewModel.WareHouse;
                }
                return null;
            }
            // From a worker thread the same method is invoked on the UI thread with the same
            // arguments, blocking until the chosen warehouse, or null, comes back.
            return (WareHouse)Application.Current.Dispatcher.Invoke((Func<ReadOnlyCollection<WareHouse>, CreateOrder, WareHouse>)ShowDialog, wareHouses, ower);
        }
    }
}
