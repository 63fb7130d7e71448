/*
 * Dialog that asks for the courier account's token and key. The constructor fills both boxes from
 * Helper.GetCusPas and puts focus on the first box still empty. OK requires both values, saves
 * them through LogisticsClientHelper.Save under HY_express and closes with true; Cancel closes
 * with false. ShowWindow shows the dialog modally from any thread.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.HY_express
{
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            // Only an array of exactly two entries is used. Null or any other length leaves both
            // boxes empty.
            string[] tokenKey = Helper.GetCusPas();
            if (null != tokenKey && tokenKey.Length == 2)
            {
                this.txtToken.Text = tokenKey[0];
                this.txtKEY.Text = tokenKey[1];
            }
            if (string.IsNullOrEmpty(this.txtToken.Text))
            {
                this.txtToken.Focus();
            }
            else if (string.IsNullOrEmpty(this.txtKEY.Text))
            {
                this.txtKEY.Focus();
            }
        }
        internal static bool ShowWindow()
        {
            if(Application.Current.IsUIThread())
            {
                return new LoginWindow().ShowDialog() == true;
            }
            else
            {
                // On a non-UI thread, Dispatcher.Invoke runs ShowWindow again on the UI thread,
                // where the first branch applies. It blocks until the dialog closes, and the boxed
                // result is cast to bool.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(LoginWindow.ShowWindow));
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtToken.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserTokenNotNull);
                return;
            }
            if(string.IsNullOrWhiteSpace(this.txtKEY.Text.ToString()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserKeyNotNull);
                return;
            }

            // Stores the token first and the key second, in the same order the constructor reads
            // tokenKey[0] and tokenKey[1].
            LogisticsClientHelper.Save(LogisticsCompany.HY_express,new string[] {
                this.txtToken.Text,
                this.txtKEY.Text
            });

            // Setting DialogResult closes the modal window and makes ShowDialog return true.
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
