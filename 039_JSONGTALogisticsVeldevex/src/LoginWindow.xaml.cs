/*
 * Dialog for entering the appToken and appKey pair for Veldevex. It is prefilled from the stored
 * account and saved through LogisticsClientHelper only when both fields are non-blank.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.Veldevex
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            var account = Helper.GetAccount();
            if (account != null && account.Length == 2)
            {
                this.appToken.Text = account[0];
                this.appKey.Text = account[1];
            }
            // The second Focus call wins, so a blank appKey takes focus; appToken gets focus only
            // when it is blank and appKey is filled.
            if (string.IsNullOrWhiteSpace(appToken.Text))
                appToken.Focus();
            if (string.IsNullOrWhiteSpace(appKey.Text))
                appKey.Focus();
        }

        /// <summary>
        /// Returns true only when OK saved the account; off the UI thread, it calls itself again
        /// through the dispatcher.
        /// </summary>
        internal static bool ShowWindow()
        {
            if (Application.Current.IsUIThread())
            {
                return new LoginWindow().ShowDialog() == true;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.appToken.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("appToken不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(this.appKey.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("appKey不能为空！");
                return;
            }
            // The trimmed values are stored as token then key, the two-entry shape that GetAccount
            // checks for.
            LogisticsClientHelper.Save(LogisticsCompany.Veldevex, new[] { this.appToken.Text.Trim(), this.appKey.Text.Trim() });
            this.DialogResult = true;
        }
    }
}
