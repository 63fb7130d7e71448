/*
 * Modal window that lets the user pick one warehouse from a supplied collection and returns it, or
 * null when cancelled. A nested view model holds the list and the selection and validates the
 * choice. OK_Click closes the dialog only when that validation passes. The static ShowDialog
 * builds the window on the UI thread, marshalling itself there through the dispatcher when called
 * from another thread, and reads the chosen warehouse from the shared static view model once the
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.DranoRo.Entity;

namespace JSON.GTA.Logistics.DranoRo
{
    /// <summary>
    /// WareHouseMap.xaml 的交互逻辑
    /// </summary>
    public partial class WareHouseMap : BaseWindow
    {
        /// <summary>
        /// WareHouses is the bound list and WareHouse the selection; the indexer rejects a missing
        /// selection or one whose Value or Name is blank.
        /// </summary>
        private class ViewModel : INotifyPropertyChanged, IDataErrorInfo
        {
            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            public ViewModel(ObservableCollection<BPostType> wareHouses1)
            {
                _wareHouses = wareHouses1;
            }

            private ObservableCollection<BPostType> _wareHouses;
            /// <summary>
            /// 仓库
            /// </summary>
            public ObservableCollection<BPostType> WareHouses
            {
                get
                {
                    return _wareHouses;
                }
                set
                {
                    if (_wareHouses != value)
                    {
                        _wareHouses = value;
                        OnPropertyChanged("WareHouses");
                    }
                }
            }

            private BPostType _wareHouse;
            /// <summary>
            /// 仓库
            /// </summary>
            public BPostType WareHouse
            {
                get
                {
                    return _wareHouse;
                }
                set
                {
                    if (_wareHouse != value)
                    {
                        _wareHouse = value;
                        OnPropertyChanged("WareHouse");
                    }
                }
            }
            public string Error
            {
                get
                {
                    // Collects each column's message and keeps only the non-empty ones, so a valid
                    // model gives string.Empty, which is what OK_Click tests for.
                    List<string> properties=new List<string>();
                    properties.Add( this["WareHouse"]);
                    return string.Join(Environment.NewLine, properties.Where(e => !string.IsNullOrWhiteSpace(e)));
                }
            }

            public string this[string columnName]
            {
                get
                {
                    if (columnName == "WareHouse")
                    {
                        if (WareHouse == null || string.IsNullOrWhiteSpace(WareHouse.Value) || string.IsNullOrWhiteSpace(WareHouse.Name))
                            return "仓库不能为空";
                    }
                    return string.Empty;
                }
            }
           
        }
        /// <summary>
        /// Static, so each new window replaces it; ShowDialog reads it after the dialog returns,
        /// which ties the result to the most recently constructed window.
        /// </summary>
        private static ViewModel _viewModel;
        public WareHouseMap(ObservableCollection<BPostType> wareHouses1)
        {
            InitializeComponent();
            Title = "仓库选择";
            DataContext = _viewModel = new ViewModel(wareHouses1);
        }

        /// <summary>
        /// OK按钮
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel.Error == string.Empty)
            {
                DialogResult = true;
            }
            else
            {
                MessageBox.Show(_viewModel.Error);
            }
        }

        public static BPostType ShowDialog(ObservableCollection<BPostType> wareHouses, MainWindow ower)
        {
            if (Application.Current.IsUIThread())
            {
                var wareHouseMap = new WareHouseMap(wareHouses) { Owner = ower };
                // ShowDialog returns a nullable bool; closing without OK gives false here, so the
                // method returns null.
                var result = wareHouseMap.ShowDialog().Value;
                return result ? _viewModel.WareHouse : null;
            }
            // From a non-UI thread the method calls itself through Dispatcher.Invoke, which runs
            // the first branch on the UI thread and returns its result as object, hence the cast.
            return (BPostType)Application.Current.Dispatcher.Invoke(new Func<ObservableCollection<BPostType>, MainWindow, BPostType>(ShowDialog), wareHouses, ower);
        }
    }
}
