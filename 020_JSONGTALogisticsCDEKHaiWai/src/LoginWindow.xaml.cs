/*
 * Prompts for the account token used by the CDEK service calls, pre-fills it from storage, and
 * saves it on confirm. ShowWindow can be called from any thread.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CDEKHaiWai
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            // A stored value is shown only when storage holds exactly one non-empty line.
            // Otherwise the box stays empty and receives focus.
            var users = LogisticsClientHelper.Read(LogisticsCompany.CDEK_HaiWai);
            if (users != null)
            {
                if (users.Length == 1)
                {
                    if (!string.IsNullOrEmpty(users[0]))
                    {
                        txtAccountToken.Text = users[0];
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(this.txtAccountToken.Text))
            {
                this.txtAccountToken.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            // Off the UI thread, the call is re-run through the application dispatcher so the
            // window is created and shown on the UI thread. Invoke blocks until the dialog has
            // closed.
            if (JSON.GTA.ApplicationExt.IsUIThread(Application.Current))
            {
                var result = new LoginWindow().ShowDialog();
                return result == true;
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(() => ShowWindow()));
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtAccountToken.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserToKenNotNull);
                return;
            }
            // The token is saved before DialogResult is set, so a caller that gets true can read
            // it straight away.
            LogisticsClientHelper.Save(LogisticsCompany.CDEK_HaiWai, this.txtAccountToken.Text);
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so ShowWindow
            // reports failure.
            base.Close();
        }
    }

}
