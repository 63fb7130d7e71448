/*
 * Dialog that collects and saves the client account pair. It pre-fills from any stored account,
 * saves only when both fields are filled, and reports success through DialogResult.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.BRATALIX.Properties;

namespace JSON.GTA.Logistics.BRATALIX
{
    /// <summary>
    /// inputClientAccount.xaml 的交互逻辑
    /// </summary>
    public partial class InputClientAccount
    {
        public InputClientAccount()
        {
            InitializeComponent();

            var existAccount = Helper.GetClientAccount();

            if (existAccount != null)
            {
                txtAccountId.Text = existAccount[0];
                txtAccountKey.Text = existAccount[1];
            }
            else
            {
                txtAccountId.Focus();
            }
        }

        /// <summary>
        /// The id is saved at index 0 and the key at index 1, the order in which
        /// Helper.GetClientAccount and GetPrintLabels read them back. Setting DialogResult to true
        /// also closes the dialog.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAccountId.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.ApiTokenNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtAccountKey.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.KeyNotNull);
                return;
            }
            var datas = new string[] { txtAccountId.Text, txtAccountKey.Text };
            LogisticsClientHelper.Save(LogisticsCompany.BRATALIXClient, datas);
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so ShowWindow
            // returns false.
            this.Close();
        }

        internal static bool ShowWindow()
        {
            // The window must be created on the UI thread. Calls from other threads run this
            // method again through the dispatcher and return its result.
            if (Application.Current.IsUIThread() == false)
            {
                return (bool)Application.Current.Dispatcher.Invoke(
                    new Func<bool>(ShowWindow)
                    );
            }

            var win = new InputClientAccount() { };
            return win.ShowDialog() == true;
        }
    }
}
