/*
 * A window for entering the carrier credentials, filled in from those stored for
 * MainWindow.Company. OK rejects blank fields, saves the trimmed values with an empty token
 * through Common.SetAccount and closes with DialogResult true.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.DranoRo
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : BaseWindow
    {
        public Login()
        {
            InitializeComponent();
            // With no company given, GetAccount reads MainWindow.Company, which SetAccouct sets
            // before opening this window.
            string[] strs = Common.GetAccount();
            if (strs != null)
            {
                this.accountId.Text = strs[0];
                this.password.Text = strs[1];
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Blankness is checked on the raw text, but the trimmed text is what gets saved.
            if (string.IsNullOrWhiteSpace(this.accountId.Text))
            {
                MessageBoxHelper.ShowMessage("客户编码不能为空");
                return;
            }
            if (string.IsNullOrWhiteSpace(this.password.Text))
            {
                MessageBoxHelper.ShowMessage("验证码不能为空");
                return;
            }
            var helper = new Common();
            // The token is saved empty, replacing any stored before.
            helper.SetAccount(this.accountId.Text.Trim(), this.password.Text.Trim(), "");
            this.DialogResult = true;
        }

        public static bool ShowDialog(Window owner)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                var login = new Login() { Owner = owner };
                bool? result = login.ShowDialog();
                // Closing without OK leaves DialogResult null, which counts as false.
                return result == true;
            }
            else
            {
                // Off the UI thread the method runs itself again through the dispatcher and
                // unboxes the result.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<Window, bool>(ShowDialog), owner);

            }
        }

    }
}
