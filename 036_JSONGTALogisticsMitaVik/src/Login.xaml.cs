/*
 * A dialog that edits the stored account for the current company. The constructor fills the two
 * text boxes from Common.GetAccount. OK checks both fields and saves them trimmed with an empty
 * token. The static ShowDialog returns true only after a successful save, and it can be called
 * from any thread.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace JSON.GTA.Logistics.MitaVik
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : BaseWindow
    {
        public Login()
        {
            InitializeComponent();
            // With no company argument, this reads the account for MainWindow.Company, which the
            // caller sets first.
            var de = Common.GetAccount();
            if (de != null)
            {
                // Indexes 0 and 1 follow the order in which Common.SetAccount stores the account
                // id and the password.
                accountId.Text = de[0];
                password.Text = de[1];
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(accountId.Text))
            {
                MessageBoxHelper.ShowMessage("客户编码不能为空");
                return;
            }
            if (string.IsNullOrWhiteSpace(password.Text))
            {
                MessageBoxHelper.ShowMessage("验证码不能为空");
                return;
            }
            var com = new Common();
            // The values are trimmed before saving, and the token slot is stored as an empty
            // string.
            com.SetAccount(accountId.Text.Trim(), password.Text.Trim(), "");
            // Setting DialogResult closes the modal window, so ShowDialog returns true.
            this.DialogResult = true;
        }
        public static bool ShowDialog(Window owner)
        {
            if (JSON.GTA.ApplicationExt.IsUIThread(Application.Current))
            {
                var login = new Login();
                login.Owner = owner;
                return login.ShowDialog() == true;
            }
            else
            {
                // Calls this same method again on the UI thread through the dispatcher and blocks
                // the caller until the dialog closes.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<Window, Boolean>(Login.ShowDialog), new object[] { owner });
            }
        }
    }
}
