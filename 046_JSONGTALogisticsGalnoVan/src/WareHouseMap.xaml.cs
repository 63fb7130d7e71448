/*
 * A modal window in which the user picks a warehouse from a given list. ShowDialog moves to the
 * dispatcher thread when needed, opens the window over the order window, and returns the chosen
 * warehouse or null. The nested view model holds the list and the selection, and it validates
 * through IDataErrorInfo. OK closes the window only when that validation reports no error, so a
 * warehouse returned through OK has a non-blank name and value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.GalnoVan
{
    public partial class WareHouseMap : BaseWindow
    {
        /// <summary>
        /// 窗口的 ViewModel
        /// </summary>
        private static ViewModel _viewModel;
        /// <summary>
        /// Each new window replaces the static view model, and that static view model is what
        /// ShowDialog reads after the window closes.
        /// </summary>
        public WareHouseMap(ReadOnlyCollection<ExpressType> wareHouses1)
        {
            this.InitializeComponent();
            this.DataContext = _viewModel = new ViewModel(wareHouses1);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The window stays open and shows a message box while validation fails, for example
            // when nothing is selected or the warehouse has a blank Name or Value.
            if (!string.IsNullOrEmpty(_viewModel.Error))
            {
                MessageBox.Show(_viewModel.Error);
                return;
            }
            this.DialogResult = true;
        }

        public static ExpressType ShowDialog(ReadOnlyCollection<ExpressType> wareHouses, CreateOrder ower)
        {
            // Off the UI thread, the method re-invokes itself through the dispatcher with the same
            // arguments and returns that call's result.
            if (!JSON.GTA.ApplicationExt.IsUIThread(Application.Current)) return (ExpressType)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<ExpressType>, CreateOrder, ExpressType>(ShowDialog), wareHouses, ower);
            WareHouseMap window = new WareHouseMap(wareHouses)
            {
                Owner = ower,
            };
            // Closing the window without OK gives a false result, so null is returned.
            if (window.ShowDialog().Value == true)
            {
                return _viewModel.WareHouse;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 窗口的 ViewModel
        /// </summary>
        private class ViewModel : INotifyPropertyChanged, IDataErrorInfo
        {
            /// <summary>
            /// 属性改变事件
            /// </summary>
            private PropertyChangedEventHandler _propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { this._propertyChanged += value; }
                remove { this._propertyChanged -= value; }
            }
            /// <summary>
            /// 发出属性改变事件
            /// </summary>
            protected void OnPropertyChanged(string propertyName)
            {
                if (this._propertyChanged != null)
                {
                    this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            /// <summary>
            /// 构造函数
            /// </summary>
            public ViewModel(ReadOnlyCollection<ExpressType> wareHouses1)
            {
                // The constructor sets the list field directly, so no change event is raised, and
                // no warehouse is selected yet.
                this._wareHouses = wareHouses1;
            }
            #region 属性

            #region 仓库列表
            private ReadOnlyCollection<ExpressType> _wareHouses;
            /// <summary>
            /// 仓库列表
            /// </summary>
            public ReadOnlyCollection<ExpressType> WareHouses
            {
                get { return _wareHouses; }
                set
                {
                    if (this._wareHouses != value)
                    {
                        this._wareHouses = value;
                        this.OnPropertyChanged("WareHouses");
                    }
                }
            }
            #endregion

            #region 仓库
            private ExpressType _wareHouse;
            /// <summary>
            /// 仓库
            /// </summary>
            public ExpressType WareHouse
            {
                get { return _wareHouse; }
                set
                {
                    if (this._wareHouse != value)
                    {
                        this._wareHouse = value;
                        this.OnPropertyChanged("WareHouse");
                    }
                }
            }
            #endregion
            #endregion

            #region 验证
            /// <summary>
            /// 用于绑定的错误显示
            /// </summary>
            public string Error
            {
                get
                {
                    // Error gathers the indexer's messages (here only WareHouse) and drops the
                    // blank ones, so it is empty exactly when a valid warehouse is selected.
                    List<string> errorsInfo = new List<string>() { this["WareHouse"] };
                    return string.Join(Environment.NewLine, errorsInfo.Where<string>(e => !string.IsNullOrWhiteSpace(e)));
                }
            }

            /// <summary>
            /// 验证错误
            /// </summary>
            public string this[string columnName]
            {
                get
                {
                    // Only the WareHouse column is checked. Every other name returns an empty
                    // string, which means no error.
                    if (columnName == "WareHouse")
                    {
                        if (this.WareHouse == null || string.IsNullOrWhiteSpace(this.WareHouse.Value) || string.IsNullOrWhiteSpace(this.WareHouse.Name))
                        {
                            return "仓库不能为空";
                        }
                    }
                    return string.Empty;
                }
            }
            #endregion
        }
    }
}
