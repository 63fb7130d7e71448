/*
 * Prompts for a company's user id and check code in a modal window, prefilled from what
 * LogisticsClientHelper has stored. It saves the trimmed pair only when both boxes are filled.
 * Login is the entry point: it shows the dialog on the UI thread, marshalling there through the
 * application dispatcher when called from another thread. It returns true only when the user
 * confirmed with the Login button.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.VelmeTor.Properties;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// LoginWindow.xam 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        private LogisticsCompany _company;
        /// <summary>
        /// Private, so callers go through Login. Focus goes to the first blank box: the id box when
        /// it is empty, otherwise the code box.
        /// </summary>
        private LoginWindow(LogisticsCompany company)
        {
            _company = company;
            this.Title = string.Format("{0}登陆窗口", company.GetDisplayName());
            InitializeComponent();
            string[] userInfo = LogisticsClientHelper.Read(company);
            if (userInfo != null && userInfo.Length >= 2)
            {
                this.userId.Text = userInfo[0];
                this.checkCode.Text = userInfo[1];
            }
            if (string.IsNullOrWhiteSpace(this.userId.Text.Trim()))
            {
                this.userId.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.checkCode.Text.Trim()))
            {
                this.checkCode.Focus();
            }
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.userId.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserIdNotNull);
            }
            else if (string.IsNullOrWhiteSpace(this.checkCode.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserPasswordNotNull);
            }
            else
            {
                // Saved in the order Helper and PrintLabels read it back: index 0 is the id, index
                // 1 the code. Setting DialogResult closes the dialog and makes ShowDialog return
                // true.
                LogisticsClientHelper.Save(_company, new string[] { this.userId.Text.Trim(), this.checkCode.Text.Trim() });
                this.DialogResult = true;
            }
        }
        /// <summary>
        /// 登陆（在UI线程运行）
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public static bool Login(LogisticsCompany company)
        {
            if (System.Windows.Application.Current.IsUIThread())
            {
                return new LoginWindow(company).ShowDialog() == true;
            }
            else
            {
                // Re-enters Login on the dispatcher thread, where the first branch shows the
                // dialog. The calling thread waits for the answer.
                return (bool)System.Windows.Application.Current.Dispatcher.Invoke(new Func<LogisticsCompany, bool>(Login), company);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult means ShowDialog does not return true, so Login
            // yields false.
            this.Close();
        }
    }
}
