/*
 * The login dialog for the WeDo account. It prefills the stored name and key, checks that both are
 * entered, and verifies them with the service on a background thread. On success, the callback
 * saves the credentials, sets Helper.Account and closes with a true result. ShowWindow can be
 * called from any thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using JSON.LogisticsDock;


namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            this.InitializeComponent();

            string[] accountInfo = LogisticsClientHelper.Read(LogisticsCompany.WeDo);
            // Only a two-entry stored record fills the boxes; otherwise they keep the text set in
            // markup.
            if (accountInfo != null && accountInfo.Length == 2)
            {
                this.txtAccountName.Text = accountInfo[0];
                this.txtAccountKey.Text = accountInfo[1];
            }

            // Focus starts on the name box only when it is blank.
            if (string.IsNullOrWhiteSpace(this.txtAccountName.Text))
            {
                this.txtAccountName.Focus();
            }
        }

        /// <summary>
        /// 显示账户登录窗体
        /// </summary>
        internal static bool ShowWindow()
        {
            // ShowDialog must run on the UI thread. From another thread, the method re-enters
            // itself through Dispatcher.Invoke and blocks until the dialog closes, then returns
            // its result.
            if (Application.Current.IsUIThread())
            {
                var data = new LoginWindow().ShowDialog();
                return data.HasValue && data.Value;
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
            }
        }


        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The key is checked before the name, so when both are empty only the key message
            // appears.
            if (string.IsNullOrWhiteSpace(this.txtAccountKey.Text.Trim().ToString()))
            {
                MessageBoxHelper.ShowMessage("授权密钥不能为空");
                this.txtAccountKey.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(this.txtAccountName.Text.Trim().ToString()))
            {
                MessageBoxHelper.ShowMessage("授权账号不能为空");
                this.txtAccountName.Focus();
                return;
            }


            //检测账户是否有效
            LogisticsAccountLDO account = new LogisticsAccountLDO();
            account.Name = this.txtAccountName.Text.Trim();
            account.SecretKey = this.txtAccountKey.Text.Trim();

            // The progress bar stays on until VerifyCallback runs, whatever the outcome.
            this.IsShowProgressBar = true;
            this.ProgressMessage = "正在验证账户授权……";
            ThreadProxy.Execute<LogisticsAccountLDO, bool>(LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WeDo, false).VerifyAccount, account, VerifyCallback);
        }

        private void VerifyCallback(ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;

            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }

            bool isValid = (bool)obj.Result;
            // A false result leaves the window open with no message, so the user can edit the
            // values and try again.
            if (isValid)
            {
                // The boxes are read and trimmed again here, so the saved values and
                // Helper.Account match what was verified unless the text was edited meanwhile.
                LogisticsClientHelper.Save(LogisticsCompany.WeDo, new string[] { this.txtAccountName.Text.Trim(), this.txtAccountKey.Text.Trim() });
                Helper.Account = new LogisticsAccountLDO { Name = this.txtAccountName.Text.Trim(), SecretKey = this.txtAccountKey.Text.Trim() };
                this.DialogResult = true;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so ShowWindow
            // reports false.
            this.Close();
        }
    }
}
