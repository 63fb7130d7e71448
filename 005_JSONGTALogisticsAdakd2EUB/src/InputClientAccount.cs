/*
 * Dialog that collects and saves the AdakdEUB customer id and key, prefilled from
 * Helper.GetClientAccount when an account is stored. OK closes the dialog only when both boxes
 * hold non-blank text, saving the pair in id, key order. ShowWindow reports whether the user
 * confirmed.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.Adakd2EUB
{
    public partial class InputClientAccount : BaseWindow
    {
        public InputClientAccount()
        {
            this.InitializeComponent();
            // A non-null array is read as index 0 = id and index 1 = key; with no stored account,
            // the id box gets focus instead.
            string[] data = Helper.GetClientAccount();
            if (data != null)
            {
                this.txtAccountId.Text = data[0];
                this.txtAccountKey.Text = data[1];
            }
            else
            {
                this.txtAccountId.Focus();
            }
        }
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtAccountId.Text))
            {
                MessageBoxHelper.ShowMessage(JSON.GTA.Logistics.Adakd2EUB.Properties.Resources.ApiTokenNotNull);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(this.txtAccountKey.Text))
                {
                    MessageBoxHelper.ShowMessage(JSON.GTA.Logistics.Adakd2EUB.Properties.Resources.KeyNotNull);
                }
                else
                {
                    LogisticsClientHelper.Save(LogisticsCompany.AdakdEUB, new string[]
					{
						this.txtAccountId.Text,
						this.txtAccountKey.Text
					});
                    base.DialogResult = new bool?(true);
                }
            }
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }
        internal static bool ShowWindow()
        {
            if (JSON.GTA.ApplicationExt.IsUIThread(Application.Current))
            {
                InputClientAccount client = new InputClientAccount();

                return client.ShowDialog() == true;
            }
            else
            {
                // Re-invokes itself on the dispatcher, so the dialog is always created on the UI
                // thread.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
            }
        }
    }
}
