/*
 * Asks for the API account, password and token, prefilled from Common.Current, and saves them
 * through SetAccount for the current company.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.ZENRIRO
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : BaseWindow
    {
        public Login()
        {
            InitializeComponent();
            this.appToken.Text = Common.Current.AccountId;
            this.appKey.Text = Common.Current.AccountPassword;
            this.Identify.Text = Common.Current.LableToken;
        }


        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // A blank account or password is refused here, before SetAccount would throw for it;
            // only the account is trimmed.
            if (string.IsNullOrWhiteSpace(this.appToken.Text))
            {
                MessageBoxHelper.ShowMessage("API账号不能为空");
                return;
            }
            if (string.IsNullOrWhiteSpace(this.appKey.Text))
            {
                MessageBoxHelper.ShowMessage("API密码不能为空");
                return;
            }
            Common.Current.SetAccount(this.appToken.Text.Trim(), this.appKey.Text, this.Identify.Text);
            this.DialogResult = true;
        }

        public static bool ShowDialog(Window owner)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // A null dialog result, as when the window is simply closed, counts as false.
                return new Login { Owner = owner }.ShowDialog() == true;
            }
            // Off the UI thread the method reruns itself through the dispatcher and unboxes the
            // returned object.
            Func<Window, bool> func = ShowDialog;

            return (bool)Application.Current.Dispatcher.Invoke(func, new object[] { owner });
        }
    }
}
