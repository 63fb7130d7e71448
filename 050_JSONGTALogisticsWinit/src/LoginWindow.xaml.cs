/*
 * Dialog for entering the three account values. The constructor pre-fills the text boxes from
 * Helper.GetAccount. OK_Click checks that none is blank, saves them in the order GetAccount reads
 * them and closes with a true result; Cancel or any other close makes ShowWindow return false.
 */
using JSON.GTA;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.Winit
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();

            var client = Helper.GetAccount();
            if (client != null && client.Length == 3)
            {
                this.cusNo.Text = client[0];
                this.clientKey.Text = client[1];
                this.clientToken.Text = client[2];
            }
        }

        /// <summary>
        /// Callable from any thread: off the UI thread it re-runs itself through the Dispatcher.
        /// Returns true only when OK saved the values; any other close gives null, which maps to
        /// false.
        /// </summary>
        internal static Boolean ShowWindow()
        {
            if (System.Windows.Application.Current.IsUIThread())
            {
                var dialogResult = new LoginWindow().ShowDialog();
                return dialogResult == true ? true : false;
            }
            else
            {
                return (Boolean)System.Windows.Application.Current.Dispatcher.Invoke(new Func<Boolean>(ShowWindow));
            }
        }

        private void Canecl_Click(Object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OK_Click(Object sender, RoutedEventArgs e)
        {
            // Fields are checked in order, and the first blank one stops the save with its own
            // message; whitespace-only input counts as blank.
            if (String.IsNullOrWhiteSpace(this.cusNo.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("用户编号不能为空");
                return;
            }
            else if (String.IsNullOrWhiteSpace(this.clientKey.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("用户密码不能为空");
                return;
            }
            else if (String.IsNullOrWhiteSpace(this.clientToken.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("用户Token不能为空");
                return;
            }
            // The stored order must stay customer number, key, token, because GetAccount and
            // GetAuthorization read the values by those indexes.
            LogisticsClientHelper.Save(LogisticsCompany.Winit, new String[]
            {
                this.cusNo.Text.Trim(),
                this.clientKey.Text.Trim(),
                this.clientToken.Text.Trim()
            });
            this.DialogResult = true;
        }
    }
}
