/*
 * A modal window lets the user pick one Winit product from a supplied list and returns that choice
 * to the caller. The static ShowDialog moves itself onto the UI thread when needed, builds the
 * window, and reads the selection from the nested view model after the window closes. That view
 * model is also the window's DataContext. The OK button closes the window with a true result only
 * when the view model reports no validation error; otherwise it shows the error text and leaves
 * the window open.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JSON.GTA.Logistics.WinitMinPacket
{
    /// <summary>
    /// WareHouseMap.xaml 的交互逻辑（选择 Winit 产品）
    /// </summary>
    public partial class WareHouseMap : BaseWindow
    {
        /// <summary>
        /// Static, so it holds the view model of the most recently constructed window. ShowDialog
        /// reads the selection from here after that window closes, so the constructor must run
        /// before that read.
        /// </summary>
        private static ViewModel _viewModel;
        public WareHouseMap(ReadOnlyCollection<MyTypes> wareHouses1)
        {
            InitializeComponent();
            this.DataContext = _viewModel = new ViewModel(wareHouses1);
        }


        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Error is empty only when a selected product has a non-blank Name and Value. Setting
            // DialogResult to true then closes the modal window and makes ShowDialog return true.
            if (string.IsNullOrEmpty(_viewModel.Error))
            {
                this.DialogResult = true;
            }
            else
            {
                MessageBox.Show(_viewModel.Error);
            }
        }

        /// <summary>
        /// Returns the selected product, or null when the window closes any other way than a
        /// successful OK click. Closing it with the window's close button, for example, leaves
        /// ShowDialog returning false.
        /// </summary>
        public static MyTypes ShowDialog(ReadOnlyCollection<MyTypes> wareHouses, CreateOrder ower)
        {
            if (Application.Current.IsUIThread())
            {
                var instance = new WareHouseMap(wareHouses) { Owner = ower };
                if (instance.ShowDialog().Value)
                    return _viewModel.WareHouse;
                return null;
                
            }
            else
            {
               // Off the UI thread, this re-enters the same method through the dispatcher so the
               // window is created and shown on the UI thread. It blocks until the result comes
               // back.
               return (MyTypes)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<MyTypes>,CreateOrder, MyTypes>(ShowDialog),wareHouses,ower);
            }
        }

        /// <summary>
        /// Holds the list and the current selection for binding. It validates the selection through
        /// IDataErrorInfo so the OK handler can read one combined Error string.
        /// </summary>
        class ViewModel : INotifyPropertyChanged, IDataErrorInfo
        {
            #region INotifyPropertyChanged

            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { this._propertyChanged += value; }
                remove { this._propertyChanged -= value; }
            }

            protected void OnPropertyChanged(string propertyName)
            {
                if (this._propertyChanged != null)
                {
                    this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #endregion
            public ViewModel(ReadOnlyCollection<MyTypes> wareHouses1)
            {
                _wareHouses = wareHouses1;
            }

            private ReadOnlyCollection<MyTypes> _wareHouses;

            public ReadOnlyCollection<MyTypes> WareHouses
            {
                get { return this._wareHouses; }
                set
                {
                    // Raises PropertyChanged only when a different instance is assigned; assigning
                    // the same reference again is silent.
                    if (!System.Object.ReferenceEquals(this._wareHouses, value))
                    {
                        this._wareHouses = value;
                        this.OnPropertyChanged("WareHouses");
                    }
                }
            }
            private MyTypes _wareHouse;
            public MyTypes WareHouse
            {
                get { return this._wareHouse; }
                set
                {
                    if (!System.Object.ReferenceEquals(this._wareHouse, value))
                    {
                        this._wareHouse = value;
                        this.OnPropertyChanged("WareHouse");
                    }
                }
            }

            #region IDataErrorInfo

            public string Error
            {
                get
                {
                    IEnumerable<string> errors = new List<string>()
                    {
                        this["WareHouse"],
                    };
                    // With this single entry, Error is either an empty string or the one product
                    // message.
                    return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
                }
            }

            public string this[string columnName]
            {
                get
                {
                    if (columnName == "WareHouse")
                    {
                        // The selection counts as missing when it is null or when either its Value
                        // or its Name is blank. For example, a Name that is set with an empty
                        // Value still yields the message.
                        if (null == WareHouse || string.IsNullOrWhiteSpace(WareHouse.Value) || string.IsNullOrWhiteSpace(WareHouse.Name))
                        {
                            return "产品不能为空";
                        }
                    }
                    return string.Empty;
                }
            }

            #endregion
        }
    }
}
