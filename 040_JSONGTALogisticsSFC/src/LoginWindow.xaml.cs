/*
 * Collects the three SFC credentials (app key, token, user id) in a modal dialog. The boxes are
 * prefilled from Helper.CusIdAndToken, and the values are saved through LogisticsClientHelper.Save
 * only when all three are non-blank. ShowWindow is the entry point. It always opens the dialog on
 * the UI thread and returns true only when Login_Click set DialogResult.
 */
using System;
using System.Windows;
using System.Diagnostics;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SFC.Properties;
namespace JSON.GTA.Logistics.SFC
{
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            // Prefills only when exactly three values come back, read as app key, token and user
            // id, the order Login_Click saves them in; a null array or any other length leaves the
            // boxes empty.
            var data = Helper.CusIdAndToken();
            if (data != null && data.Length == 3)
            {
                appKey.Text = data[0];
                token.Text = data[1];
                userId.Text = data[2];
            }
            // Focus goes to the app key box only when nothing was prefilled for it.
            if (string.IsNullOrWhiteSpace(appKey.Text))
            {
                appKey.Focus();
            }
        }
        private void Login_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(appKey.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.AppKeyNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(token.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.TokenNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(userId.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserIdNotNull);
                return;
            }
            // Setting DialogResult closes the modal window and makes ShowDialog return true.
            LogisticsClientHelper.Save(LogisticsCompany.SFC, new[] { appKey.Text, token.Text, userId.Text });
            this.DialogResult = true;
        }
        internal static bool ShowWindow()
        {
            // From any other thread, Dispatcher.Invoke reruns this method on the UI thread and
            // blocks until the dialog closes, then returns its result.
            if (Application.Current.IsUIThread())
                return new LoginWindow().ShowDialog() == true;
            else
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.sfcservice.com/default/index/");
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false, so ShowWindow
        /// reports false.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
