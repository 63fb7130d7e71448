/*
 * Login dialog that collects a logistics account name and password, pre-filling both from the
 * stored pair and saving the new pair under the Szyys company when confirmed. ShowWindow is the
 * entry point: it shows the dialog modally on the UI thread and returns true only when OK_Click
 * passed validation and set DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.Logistics.Szyys.Properties;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.Szyys
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow:BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            string[] param = Helper.GetAccountPwd();
            // Stored credentials are used only when exactly two entries come back, name first and
            // password second; anything else leaves both boxes empty.
            if (param != null && param.Length==2)
            {
                this.txtAccountName.Text = param[0];
                this.txtAccountPwd.Text = param[1];
            }
            if (string.IsNullOrWhiteSpace(this.txtAccountName.Text))
            {
                this.txtAccountName.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            if (JSON.GTA.ApplicationExt.IsUIThread(Application.Current))
            {
                LoginWindow win = new LoginWindow();
                bool? ret = win.ShowDialog();
                return ret.HasValue && ret.Value;
            }
            else
            {
                // When called off the UI thread, the method re-invokes itself through the
                // dispatcher and blocks until the dialog closes, so the window is always created
                // on the UI thread.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(LoginWindow.ShowWindow));
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtAccountName.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserNameNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(this.txtAccountPwd.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserPwdNotNull);
                return;
            }
            LogisticsClientHelper.Save(LogisticsCompany.Szyys, new string[] { this.txtAccountName.Text, this.txtAccountPwd.Text });
            // Setting DialogResult closes the modal dialog and makes ShowWindow return true;
            // Cancel only closes it, which reads as false.
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
