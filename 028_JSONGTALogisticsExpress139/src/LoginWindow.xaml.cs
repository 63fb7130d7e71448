/*
 * Modal dialog that records the Express139 account name through LogisticsClientHelper. It prefills
 * the name from the stored record and reports acceptance through DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Logistics.Express139.Properties;

namespace JSON.GTA.Logistics.Express139
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();

            var account = Helper.GetAccountPwd();
            // Only a record with exactly two entries is used. If the name box stays blank, it
            // receives focus so the user can type at once.
            if (account != null && account.Length == 2)
                this.txtAccountName.Text = account[0];
            if (string.IsNullOrWhiteSpace(txtAccountName.Text))
                this.txtAccountName.Focus();
        }

        /// <summary>
        /// Uses the same thread handling as CreateOrder.ShowDialog: when called off the UI thread,
        /// the call is repeated through the dispatcher.
        /// </summary>
        internal static bool ShowWindow()
        {
            if (System.Windows.Application.Current.IsUIThread())
                return new LoginWindow().ShowDialog() == true;
            else
                return (bool)System.Windows.Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        // 保存账户信息
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAccountName.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserNameNotNull);
                return;
            }
            // Only a name is entered. The second entry is saved as the fixed "0", which is
            // non-blank, as ValidationLogin's check requires.
            LogisticsClientHelper.Save(LogisticsCompany.Express139, txtAccountName.Text, "0");
            DialogResult = true;
        }

        // 关闭窗口
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowWindow return false, so
            // ValidationLogin treats the login as refused.
            this.Close();
        }
    }
}
