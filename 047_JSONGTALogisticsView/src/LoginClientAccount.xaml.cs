/*
 * Dialog for entering a logistics client account and verifying it. A private view model wraps the
 * given account, or a new one built from the company's number when none is passed, and picks the
 * data template matching the company's account fields. OK sets IsWaiting and hands the account to
 * VerifyAndSaveAccount through ThreadProxy. The callback clears IsWaiting and then either sets
 * DialogResult or shows a message.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// LoginClientAccount.xaml 的交互逻辑
    /// </summary>
    public partial class LoginClientAccount : BaseWindow
    {
        private readonly ViewModel _viewModel;

        public LoginClientAccount(LogisticsBLL logisticsBLL, LogisticsClientAccount account = null)
        {
            InitializeComponent();

            this.DataContext = _viewModel = new ViewModel(this, logisticsBLL, account);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.IsWaiting = true;

            // VerifyAndSaveCallback receives the outcome, and IsWaiting stays true until that
            // callback runs.
            ThreadProxy.Execute(_viewModel.LogisticsBLL.VerifyAndSaveAccount,
                _viewModel.Account, VerifyAndSaveCallback);
        }

        private void VerifyAndSaveCallback(ThreadProxyCallbackResult result)
        {
            _viewModel.IsWaiting = false;

            // An error from the call takes precedence. Only without one is Result read and cast to
            // bool, and a false result gets the retry message.
            if (result.HasError)
            {
                MessageBoxHelper.ShowMessage(result.Error.Message);
            }
            else if ((bool)result.Result)
            {
                // Setting DialogResult closes a window shown with ShowDialog and makes that call
                // return true.
                this.DialogResult = true;
            }
            else
            {
                MessageBoxHelper.ShowMessage("验证授权账号失败，请重试");
            }
        }

        private class ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// An explicit backing field lets NonSerialized apply to the event's handlers, which
            /// would otherwise be serialized with the object.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;
            private bool _isWaiting;

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { this._propertyChanged += value; }
                remove { this._propertyChanged -= value; }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            public ViewModel(Window owner, LogisticsBLL logisticsBLL, LogisticsClientAccount account)
            {
                this.LogisticsBLL = logisticsBLL;

                if (account == null)
                {
                    this.Account = new LogisticsClientAccount((int)this.LogisticsBLL.Company);
                }
                else
                {
                    this.Account = account;
                }

                // The resource key is the text of ClientAccountFields with each ", " replaced by
                // "_", so "A, B" becomes "A_B". FindResource throws if no such key exists, and a
                // resource that is not a DataTemplate gives null.
                this.AccountDataTemplate = owner.FindResource(this.LogisticsBLL.ClientAccountFields.ToString().Replace(", ", "_")) as DataTemplate;
            }

            public LogisticsBLL LogisticsBLL { get; private set; }

            public LogisticsClientAccount Account { get; private set; }

            public DataTemplate AccountDataTemplate { get; private set; }

            public bool IsWaiting
            {
                get { return _isWaiting; }
                set
                {
                    if (this._isWaiting != value)
                    {
                        _isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }
        }
    }
}
