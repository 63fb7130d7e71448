/*
 * Shows a modal warehouse picker and returns the chosen JType, or null when the dialog is not
 * confirmed. The static ShowDialog moves itself onto the UI thread if needed and builds the
 * window. After the window closes, it reads the selection from the static _viewModel, which each
 * new window's constructor overwrites. That view model is also the window's DataContext, so
 * bindings write the selection into it, and OK_Click closes the dialog only when the view model
 * reports no validation error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.MitaVik.Entity;

namespace JSON.GTA.Logistics.MitaVik
{
    /// <summary>
    /// 选择发货仓库
    /// </summary>
    public partial class WareHouseMap : BaseWindow
    {
        /// <summary>
        /// 窗口的 ViewModel
        /// </summary>
        private static ViewModel _viewModel;

        public WareHouseMap(ObservableCollection<JType> wareHouses)
        {
            this.InitializeComponent();
            // The same instance becomes both the DataContext and the static field, so the
            // selection made through bindings is the one ShowDialog reads after the dialog closes.
            this.DataContext = _viewModel = new ViewModel(wareHouses);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Error is empty only when a warehouse with a non-blank Value is selected; otherwise
            // the message is shown and the window stays open.
            if (!string.IsNullOrEmpty(_viewModel.Error))
            {
                MessageBoxHelper.ShowMessage(_viewModel.Error);
                return;
            }
            // Setting DialogResult closes the modal window and makes window.ShowDialog return
            // true.
            this.DialogResult = true;
        }

        /// <summary>
        /// 返回选中的仓库，未确定时返回 null
        /// </summary>
        public static JType ShowDialog(ObservableCollection<JType> wareHouses, MainWindow owner)
        {
            // Off the UI thread, the method calls itself again synchronously through the
            // dispatcher and passes back that call's result.
            if (!ApplicationExt.IsUIThread(Application.Current))
                return (JType)Application.Current.Dispatcher.Invoke(new Func<ObservableCollection<JType>, MainWindow, JType>(ShowDialog), wareHouses, owner);
            WareHouseMap window = new WareHouseMap(wareHouses) { Owner = owner };
            // ShowDialog returns a nullable bool, so closing the window any way other than through
            // OK gives null here.
            if (window.ShowDialog() == true)
                return _viewModel.WareHouse;
            return null;
        }

        /// <summary>
        /// 窗口的 ViewModel
        /// </summary>
        private class ViewModel : INotifyPropertyChanged, IDataErrorInfo
        {
            private PropertyChangedEventHandler _propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { this._propertyChanged += value; }
                remove { this._propertyChanged -= value; }
            }

            /// <summary>
            /// Subscribers are read from the backing delegate behind the explicit event accessors;
            /// with none attached, nothing is raised.
            /// </summary>
            protected void OnPropertyChanged(string propertyName)
            {
                if (this._propertyChanged != null)
                    this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            public ViewModel(ObservableCollection<JType> wareHouses)
            {
                this._wareHouses = wareHouses;
            }

            private ObservableCollection<JType> _wareHouses;
            /// <summary>
            /// 仓库列表
            /// </summary>
            public ObservableCollection<JType> WareHouses
            {
                get { return _wareHouses; }
                set { if (this._wareHouses != value) { this._wareHouses = value; this.OnPropertyChanged("WareHouses"); } }
            }

            private JType _wareHouse;
            /// <summary>
            /// 仓库
            /// </summary>
            public JType WareHouse
            {
                get { return _wareHouse; }
                set { if (this._wareHouse != value) { this._wareHouse = value; this.OnPropertyChanged("WareHouse"); } }
            }

            public string Error
            {
                get
                {
                    // The list holds one check, so Error is either empty or that single message.
                    List<string> errorsInfo = new List<string>() { this["WareHouse"] };
                    return string.Join(Environment.NewLine, errorsInfo.Where(e => !string.IsNullOrWhiteSpace(e)));
                }
            }

            public string this[string columnName]
            {
                get
                {
                    // A warehouse whose Value is blank counts as missing; for example, new
                    // JType("A", " ") still fails.
                    if (columnName == "WareHouse" && (this.WareHouse == null || string.IsNullOrWhiteSpace(this.WareHouse.Value)))
                        return "仓库不能为空";
                    return string.Empty;
                }
            }
        }
    }
}
