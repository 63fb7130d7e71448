/*
 * Login dialog. It prefills the saved user name and password, requires both to be non-blank, and
 * runs Helper.Login through ThreadProxy while the progress bar shows. It closes with true only
 * when login succeeds, and ShowWindow opens it modally from any thread.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// 登录窗口：用户名和密码经帐号验证后保存
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            var account = Helper.GetAccount();
            // User name and password sit at indexes 2 and 3, so prefilling needs at least four
            // entries.
            if (account != null && account.Length >= 4)
            {
                userId.Text = account[2];
                userPassword.Password = account[3];
            }
            userId.Focus();
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(userId.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserNameNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(userPassword.Password))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserPwdNotNull);
                return;
            }
            IsShowProgressBar = true;
            ThreadProxy.Execute<string, string>(Helper.Login, userId.Text, userPassword.Password, loginCallback);
        }

        private void loginCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
            // On error the message is shown and the window stays open for another attempt.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            // Setting DialogResult closes the dialog and makes ShowDialog return true.
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        internal static bool ShowWindow()
        {
            if (Application.Current.IsUIThread())
            {
                return new LoginWindow().ShowDialog() == true;
            }
            // Called from a non-UI thread, this runs itself synchronously on the dispatcher and
            // returns that result.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }
    }
}
