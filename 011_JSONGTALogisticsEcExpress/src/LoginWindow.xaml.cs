/*
 * Dialog that edits and stores the EcExpress login name, token key and MD5 key. It pre-fills the
 * fields from the stored account and checks that none is blank on OK. It then saves the trimmed
 * triple and closes with a true result. Cancel closes without setting a result, so ShowWindow
 * reports false.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.EcExpress
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑：保存 [登录名, Token密钥, MD5密钥]。
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            var infos = Helper.GetAccount();
            if (infos != null)
            {
                this.appName.Text = infos[0];
                this.appToken.Text = infos[1];
                this.appCheck.Text = infos[2];
            }
            else
            {
                this.appName.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            if (Application.Current.IsUIThread())
            {
                return new LoginWindow().ShowDialog() == true;
            }
            // Off the UI thread, the call re-enters itself through the dispatcher, so the window
            // is always created on the UI thread.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Fields are checked in display order. The first blank one gets a message and focus,
            // and the window stays open.
            if (string.IsNullOrWhiteSpace(this.appName.Text))
            {
                MessageBoxHelper.ShowMessage("商家登录名" + Properties.Resources.NotNull);
                this.appName.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.appToken.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserTokenNotNull);
                this.appToken.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.appCheck.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserToken2NotNull);
                this.appCheck.Focus();
            }
            else
            {
                // The array order must match what Helper.GetAccount and the constructor read back:
                // index 0 is the name, 1 the token, 2 the MD5 key.
                LogisticsClientHelper.Save(LogisticsCompany.EcExpress, new string[] { this.appName.Text.Trim(), this.appToken.Text.Trim(), this.appCheck.Text.Trim() });
                DialogResult = true;
            }
        }
    }
}
