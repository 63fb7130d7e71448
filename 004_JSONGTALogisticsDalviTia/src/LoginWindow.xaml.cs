/*
 * Modal dialog for the three stored account values (login name, token and check code) of
 * Helper.Company. It prefills them from GetAccount, requires each to be non-blank after trimming,
 * saves them through LogisticsClientHelper.Save in the order GetAccount reads them back, and
 * reports success through DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DalviTia;

namespace JSON.GTA.Logistics.DalviTia
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            var infos = Helper.GetAccount();
            if (infos != null && infos.Length == 3)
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

        /// <summary>
        /// Off the UI thread it re-enters itself through a synchronous Dispatcher.Invoke. Closing
        /// without saving yields null, which is returned as false.
        /// </summary>
        internal static bool ShowWindow()
        {
            if (Application.Current.IsUIThread())
            {
                var flag = new LoginWindow().ShowDialog();
                return flag != null && flag.Value;
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
            }
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Fields are checked in display order, and focus moves to the first empty one.
            if (string.IsNullOrWhiteSpace(this.appName.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("商家登录名不能为空！");
                this.appName.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.appToken.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("商家token不能为空！");
                this.appToken.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.appCheck.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("校验码不能为空！");
                this.appCheck.Focus();
            }
            else
            {
                // The index order 0, 1, 2 must match what the constructor and Helper.GetAccount
                // expect.
                LogisticsClientHelper.Save(Helper.Company, new string[] { this.appName.Text.Trim(), this.appToken.Text.Trim(), this.appCheck.Text.Trim() });
                DialogResult = true;
            }
        }

    }
}
