/*
 * Collects the customer number and password for the shipping service, prefilling them from stored
 * credentials and saving them when the user confirms. ShowWindow opens it modally, moving onto the
 * UI thread when needed, and reports whether the user confirmed.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Equick.Properties;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Equick
{
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            // The stored pair is read as customer number at index 0 and password at index 1; a
            // null result or any other length leaves both boxes as they are.
            string[] sources = Helper.GetCusPas();
            if (sources != null && sources.Length == 2)
            {
                txtToken.Text = sources[1];
                txtKEY.Text = sources[0];
            }
            else if (string.IsNullOrEmpty(txtKEY.Text))
                txtKEY.Focus();
            // This runs after any prefill, so an empty password box takes focus last.
            if (string.IsNullOrEmpty(txtToken.Text))
                txtToken.Focus();
        }

        internal static bool ShowWindow()
        {
            if (Application.Current.IsUIThread())
            {
                LoginWindow loginWindow = new LoginWindow();
                bool? flag = loginWindow.ShowDialog();
                // ShowDialog returns null or false on cancel; only an explicit true counts as
                // confirmed.
                return flag.GetValueOrDefault() && flag.HasValue;
            }
            else
            {
                // Re-enters this method through the dispatcher so the window is built on the UI
                // thread, and the caller waits for its result.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
            }
        }


        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtToken.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserTokenNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtKEY.Text.ToString()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserKeyNotNull);
                return;
            }
            // Saved in the same customer-number-then-password order that the constructor reads
            // back.
            LogisticsClientHelper.Save(LogisticsCompany.EQuick, new string[]
            {
                txtKEY.Text,
                txtToken.Text
            });
            DialogResult = new bool?(true);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = new bool?(false);
        }
    }
}
