/*
 * Dialog for entering and saving the service account id and key. It prefills the fields from
 * stored values. OK saves both through LogisticsClientHelper only when neither is blank, then sets
 * DialogResult to true. ShowWindow reports that outcome and may be called from any thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CydaTix
{
    /// <summary>
    /// InputClientAccount.xaml 的交互逻辑
    /// </summary>
    public partial class InputClientAccount : BaseWindow
    {
        public InputClientAccount()
        {
            this.InitializeComponent();

            //从本地获取账号与密钥
            string[] localInfo = Helper.GetClientAccount();
            if (localInfo != null)
            {
                // Stored values are shown so an existing account can be edited; with none stored,
                // focus goes to the empty id box.
                txtAccountId.Text = localInfo[0];
                txtAccountKey.Text = localInfo[1];
            }
            else
            {
                txtAccountId.Focus();
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAccountId.Text))
            {
                MessageBoxHelper.ShowMessage("授权Id不能为空。");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtAccountKey.Text))
            {
                MessageBoxHelper.ShowMessage("授权密钥不能为空。");
                return;
            }
            LogisticsClientHelper.Save(LogisticsCompany.AJXEMS, new[] { txtAccountId.Text, txtAccountKey.Text });

            // Setting DialogResult closes the dialog and makes ShowDialog return true; Cancel only
            // closes, so ShowWindow returns false.
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        internal static bool ShowWindow()
        {
            if (Application.Current.IsUIThread())
            {
                return new InputClientAccount().ShowDialog() == true;
            }
            else
            {
                // Off the UI thread, the method re-runs itself through the dispatcher and blocks
                // until the user answers, so the window is always created on the UI thread.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(InputClientAccount.ShowWindow));
            }
        }
    }
}
