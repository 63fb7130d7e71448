/*
 * A modal dialog for entering and storing the credentials of the franchise in Helper.Company. It
 * prefills the fields from the stored file, requires every field to be filled and the key to equal
 * the franchise's display description, then saves through Helper.Save. ShowWindow makes sure the
 * dialog runs on the UI thread and reports whether the user confirmed.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.CDEKSystem.Properties;

namespace JSON.GTA.Logistics.CDEKSystem
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            this.Title = string.Format("{0}授权设置", DisplayHelper.GetDisplayName(Helper.Company));
            var datas = Helper.CusIdAndToken();
            // Only a three-line file prefills the fields; focus then goes to the first field still
            // empty.
            if (datas != null && datas.Length == 3)
            {
                this.userId.Text = datas[0];
                this.userPassword.Password = datas[1];
                this.CDEKSystemKey.Text = datas[2];
            }
            if (string.IsNullOrWhiteSpace(this.userId.Text))
            {
                this.userId.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.userPassword.Password))
            {
                this.userPassword.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.CDEKSystemKey.Text))
            {
                this.CDEKSystemKey.Focus();
            }
        }

        /// <summary>
        /// 确认并登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Login_Click(object sender, RoutedEventArgs e)
        {
            // Fields are checked in order and only the first problem is reported; values are
            // trimmed both for checking and for saving.
            if (string.IsNullOrWhiteSpace(this.userId.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserIdNotNull);
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.userPassword.Password.Trim()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserPasswordNotNull);
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.CDEKSystemKey.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("CDEKSystem密钥不能为空");
                return;
            }
            else if (!string.Equals(this.CDEKSystemKey.Text.Trim(), DisplayHelper.GetDisplayDescription(Helper.Company)))
            {
                MessageBoxHelper.ShowMessage(string.Format("{0}密钥不匹配，请向对应的加盟商申请",DisplayHelper.GetDisplayName(Helper.Company)));
                return;
            }
            Helper.Save(Helper.Company,
                new String[]{this.userId.Text.Trim()
                ,this.userPassword.Password.Trim()
                ,this.CDEKSystemKey.Text.Trim()});
            // Setting DialogResult closes the window and makes ShowDialog return true; Cancel
            // closes without setting it, which ShowWindow reports as false.
            this.DialogResult = true;
        }

        internal static bool ShowWindow()
        {
            // Off the UI thread, the method calls itself again through the dispatcher and blocks
            // until the dialog closes, so worker threads get the same boolean.
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new LoginWindow().ShowDialog() == true;
            }
            else
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.CDEKSystem.ru/faq/");
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
