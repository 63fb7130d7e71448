/*
 * Modal window for entering the two account values, token and key, used by every request. It
 * pre-fills both boxes from the stored pair, refuses to save while either is blank, and stores
 * them in token-then-key order, which is the order the rest of the code reads by index. A saved
 * entry sets DialogResult to true, which is what ShowWindow reports.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.EShun
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
            : base()
        {
            InitializeComponent();
            // Index 0 is the token and index 1 the key, matching the order used by Save in
            // OK_Click.
            var devInfo = Helper.GetAccount();
            if (devInfo != null && devInfo.Length == 2)
            {
                this.appToken.Text = devInfo[0];
                this.appKey.Text = devInfo[1];
            }

            // Focus goes to the first empty box. When both are empty, the key box is focused last,
            // so it ends up with focus.
            if (string.IsNullOrWhiteSpace(this.appToken.Text))
                this.appToken.Focus();
            if (string.IsNullOrWhiteSpace(this.appKey.Text))
                this.appKey.Focus();
        }

        internal static bool ShowWindow()
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new LoginWindow().ShowDialog() == true;
            }
            // Off the UI thread, the dispatcher re-invokes this method on the UI thread.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }


        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Checks run on trimmed text, and trimmed values are what get saved, so surrounding
            // spaces never reach storage.
            if (string.IsNullOrWhiteSpace(this.appToken.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage(string.Format("{0}不能为空！", "appToken"));
                return;
            }
            if (string.IsNullOrWhiteSpace(this.appKey.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage(string.Format("{0}不能为空！", "appKey"));
                return;
            }
            LogisticsClientHelper.Save(LogisticsCompany.EShun, this.appToken.Text.Trim(), this.appKey.Text.Trim());
            // Setting DialogResult closes the window and makes ShowWindow return true.
            this.DialogResult = true;
        }
    }
}
