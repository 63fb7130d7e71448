/*
 * Dialog for entering and storing the account: a user number, a key and an optional third field.
 * The constructor prefills the boxes from Helper.GetAccount. OK checks that the first two are not
 * blank and saves all three trimmed values. A true DialogResult then lets Helper.ValidationLogin
 * report success.
 */
using System;
using JSON.GTA.ControlLibrary;
using JSON.GTA;
using System.Windows;
using JSON.GTA.Logistics.OneWorld.Properties;

namespace JSON.GTA.Logistics.OneWorld
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            string[] info = Helper.GetAccount();
            if (info != null && info.Length >= 2)
            {
                this.cusNo.Text = info[0];
                this.clientKey.Text = info[1];
                // The third stored entry is optional and is only shown when present.
                if (info.Length == 3)
                {
                    this.eori.Text = info[2];
                }
            }
        }

        internal static bool ShowWindow()
        {
            // Called from another thread, it marshals through the Dispatcher into itself. It
            // returns true only when OK closed the dialog.
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                var login = new LoginWindow();
                return login.ShowDialog() == true;
            }
            else
                return (bool)Application.Current.Dispatcher.Invoke(new Func<Boolean>(ShowWindow), new object[] { });
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(this.cusNo.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("用户编号不能为空");
                return;
            }

            if (String.IsNullOrWhiteSpace(this.clientKey.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserToken2NotNull);
                return;
            }

            // The order of storage matters: GetAccount and GetAuthorization read index 0 as the
            // user number and index 1 as the key.
            JSON.GTA.Logistics.LogisticsClientHelper.Save(JSON.GTA.Logistics.LogisticsCompany.OneWorld, new string[] { this.cusNo.Text.Trim(), this.clientKey.Text.Trim(), this.eori.Text.Trim() });

            this.DialogResult = true;
        }
    }
}
