/*
 * Modal picker that asks the user to choose a warehouse code from a set of key/value pairs. A
 * nested view model holds the choice and checks it through IDataErrorInfo. OK closes the window
 * only when Error is empty, and ShowDialog returns the chosen code, or an empty string when the
 * dialog is cancelled.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.ComponentModel;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.FourPXOverseas
{
    public partial class WareHouseMap : BaseWindow
    {
        /// <summary>
        /// Static, so each new window replaces it; ShowDialog reads the code from the view model of
        /// the window it has just shown.
        /// </summary>
        private static WareHouseMap._ViewModel _viewModel;

        public WareHouseMap(IEnumerable<KeyValuePair<string, string>> wareHouses1)
        {
            this.InitializeComponent();
            this.DataContext = _viewModel = new WareHouseMap._ViewModel(wareHouses1);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Error is the combined result of every per-property check, so any validation message
            // blocks closing and is shown in a message box instead.
            if (string.IsNullOrEmpty(_viewModel.Error))
            {
                this.DialogResult = true;
                return;
            }
            MessageBox.Show(_viewModel.Error);
        }


        /// <summary>
        /// 弹出框
        /// </summary>
        /// <param name="wareHouses"></param>
        /// <returns></returns>
        public static string ShowDialog(IEnumerable<KeyValuePair<string, string>> wareHouses)
        {
            if (Application.Current.IsUIThread())
            {
                // ShowDialog returns a nullable bool, and closing the window by any route other
                // than OK gives false.
                if (new WareHouseMap(wareHouses).ShowDialog().Value)
                {
                    return _viewModel.WareHouseCode;
                }
                return "";
            }

            // Marshals to the UI dispatcher and returns the code chosen there.
            return ((string)Application.Current.Dispatcher.Invoke(new Func<IEnumerable<KeyValuePair<string, string>>, string>(ShowDialog), wareHouses));
        }

        class _ViewModel : INotifyPropertyChanged, IDataErrorInfo
        {

            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            /// <summary>
            /// The pairs are stored as given; the view model only passes them on through the
            /// WareHouses property.
            /// </summary>
            public _ViewModel(IEnumerable<KeyValuePair<string, string>> wareHouses1)
            {
                this._wareHouses = wareHouses1;
            }

            private IEnumerable<KeyValuePair<string, string>> _wareHouses;
            public IEnumerable<KeyValuePair<string, string>> WareHouses
            {
                get
                {
                    return _wareHouses;
                }
                set
                {
                    // Raises a change notification only when the reference actually changes, which
                    // prevents redundant updates to the binding.
                    if (_wareHouses != value)
                    {
                        _wareHouses = value;
                        OnPropertyChanged("WareHouses");
                    }
                }
            }

            private string _wareHouseCode;
            public string WareHouseCode
            {
                get
                {
                    return _wareHouseCode;
                }
                set
                {
                    // Ordinal string comparison, so setting the same code again raises no
                    // notification.
                    if (_wareHouseCode != value)
                    {
                        _wareHouseCode = value;
                        OnPropertyChanged("WareHouseCode");
                    }
                }
            }

            public string Error
            {
                get
                {
                    var q = new List<string>();
                    q.Add(this["WareHouseCode"]);
                    // Runs each property check, drops blank results and joins the rest with
                    // newlines; with only WareHouseCode checked, the result is either empty or
                    // that single message.
                    return string.Join(Environment.NewLine, q.Where(e => !string.IsNullOrWhiteSpace(e)));
                }
            }

            public string this[string columnName]
            {
                get
                {
                    if (columnName == "WareHouseCode")
                    {
                        // A null, empty or whitespace-only code is an error; any other column name
                        // is always reported as valid.
                        if (string.IsNullOrWhiteSpace(this.WareHouseCode))
                        {
                            return "仓库代码不能为空";
                        }
                    }
                    return String.Empty;
                }
            }
        }
    }
}
