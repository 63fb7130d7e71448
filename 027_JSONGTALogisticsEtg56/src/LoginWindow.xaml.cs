/*
 * Prompts for an account name and password in a modal dialog, prefilling any saved pair. On OK it
 * stores the non-blank pair through LogisticsClientHelper.Save. ShowWindow reports whether the
 * user confirmed and can be called from any thread.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Etg56.Properties;
using JSON.GTA.Utilities;
using System;
using System.Net.Security;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
namespace JSON.GTA.Logistics.Etg56
{
    public partial class LoginWindow : BaseWindow
    {
        #region Field
        #endregion

        #region Initial Method
        public LoginWindow()
        {
            InitializeComponent();
            var accountPwd = Helper.GetAccountPwd();
            // The saved value is used only when it has exactly two entries: index 0 fills the
            // account name and index 1 the password.
            if (accountPwd != null && accountPwd.Length == 2)
            {
                txtAccountName.Text = accountPwd[0];
                txtAccountPwd.Text = accountPwd[1];
            }

            if (string.IsNullOrWhiteSpace(txtAccountName.Text)) 
                txtAccountName.Focus();
        }

        internal static bool ShowWindow()
        {
            // Off the UI thread, the call re-enters ShowWindow through the dispatcher, so the
            // dialog is always created on the UI thread and the caller blocks until it closes.
            if (Application.Current.IsUIThread())
            {
                return new LoginWindow().ShowDialog() == true;
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
            }
        }
        #endregion

        #region Event Handler

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAccountName.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserNameNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtAccountPwd.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserPwdNotNull);
                return;
            }
            LogisticsClientHelper.Save(LogisticsCompany.Etg56, new string[] { txtAccountName.Text, txtAccountPwd.Text });
            // Setting DialogResult closes the dialog and makes ShowWindow return true; Cancel only
            // closes, so ShowWindow returns false.
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

    }
}
