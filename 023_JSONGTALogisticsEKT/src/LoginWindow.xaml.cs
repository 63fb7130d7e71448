/*
 * Dialog that edits the app key and app token stored for Helper.Company. The constructor fills
 * both boxes from the stored pair. OK saves the trimmed values in the order key then token, which
 * is the order CreatePostData later reads back as info[0] and info[1]. ShowWindow opens the dialog
 * from any thread for Helper.ValidationLogin and CreateOrder.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.EKT
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            this.InitializeComponent();
            var accountPwd = Helper.GetAccountPwd();
            // A stored value is used only when it has exactly two entries. Otherwise the key box
            // gets focus for fresh entry.
            if (accountPwd != null && accountPwd.Length == 2)
            {
                txtKey.Text = accountPwd[0];
                txtToken.Text = accountPwd[1];
            }
            else
            {
                txtKey.Focus();
            }
        }
        /// <summary>
        /// Returns true only when OK saved the credentials. Off the UI thread, it runs itself again
        /// through Dispatcher.Invoke and unboxes the result.
        /// </summary>
        internal static bool ShowWindow()
        {
            if (System.Windows.Application.Current.IsUIThread())
            {
                if (new LoginWindow().ShowDialog() == true) return true;
                return false;
            }
            else
            {
                return (bool)System.Windows.Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The fields are checked in turn. The first blank one gets a message and focus, and
            // nothing is saved.
            if (string.IsNullOrWhiteSpace(txtKey.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("appKey不能为空！");
                txtKey.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(txtToken.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("appToken不能为空！");
                txtToken.Focus();
                return;
            }
            LogisticsClientHelper.Save(Helper.Company, new string[] { txtKey.Text.Trim(), txtToken.Text.Trim() });
            // Setting DialogResult closes the window and makes ShowWindow return true. Cancel
            // closes without setting it, which gives false.
            base.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }
    }
}
