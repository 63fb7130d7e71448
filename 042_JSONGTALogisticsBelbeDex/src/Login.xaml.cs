/*
 * Shows a modal login form that is pre-filled from the account stored for MainWindow.Company. On
 * OK it checks that both fields are non-blank and saves them trimmed before closing with a true
 * result. The static ShowDialog routes the call onto the UI thread if it is made from another
 * thread.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.BelbeDex
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : BaseWindow
    {
        public Login()
            : base()
        {
            InitializeComponent();

            // Prefilling needs at least two entries: index 0 fills ClientId and index 1 fills
            // AuthToken. A null or shorter result leaves both boxes empty.
            var values = Common.GetAccount(MainWindow.Company);
            if (values != null && values.Length >= 2)
            {
                this.ClientId.Text = values[0];
                this.AuthToken.Text = values[1];
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(this.ClientId.Text))
            {
                MessageBoxHelper.ShowMessage("客户编号不能为空");

                return;
            }

            if (String.IsNullOrWhiteSpace(this.AuthToken.Text))
            {
                MessageBoxHelper.ShowMessage("验证码不能为空");

                return;
            }

            // The account is stored before DialogResult is set, so callers that see true can read
            // the saved values at once.
            Common.SetAccount(MainWindow.Company, this.ClientId.Text.Trim(), this.AuthToken.Text.Trim());
            this.DialogResult = true;
        }

        public static bool ShowDialog(Window owner)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                Login window = new Login();
                window.Owner = owner;

                return window.ShowDialog() == true;
            }
            else
            {
                // From a worker thread it calls itself again through the Dispatcher, so the window
                // is always built on the UI thread.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<Window, Boolean>(ShowDialog), owner);
            }
        }
    }
}
