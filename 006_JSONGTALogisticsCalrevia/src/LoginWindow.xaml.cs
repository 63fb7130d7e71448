/*
 * Collects and stores the Calrevia client id and account key. The constructor prefills both boxes
 * from the stored pair and focuses the first empty one. OK validates the input, saves it through
 * LogisticsClientHelper and closes with a true result, which ValidationLogin then returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.Calrevia
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();

            var user = Helper.GetCusPas();

            if (user != null && user.Length == 2)
            {
                txtClientId.Text = user[0];
                txtClientAccount.Text = user[1];
            }

            // The early return keeps focus on the id box when both boxes are empty.
            if (string.IsNullOrEmpty(txtClientId.Text))
            {
                txtClientId.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtClientAccount.Text))
            {
                txtClientAccount.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            // Uses the same dispatcher pattern as CreateOrder.ShowDialog: off the UI thread it
            // calls itself again and waits.
            if(ApplicationExt.IsUIThread(Application.Current))
                return new LoginWindow().ShowDialog()==true?true:false;
            else return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            int _id = 0;
            if (string.IsNullOrWhiteSpace(txtClientId.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserTokenNotNull);
                return;
            }
            // The id must parse as an int, yet the text is what gets saved, not the parsed number.
            if(!int.TryParse(txtClientId.Text,out _id))
            {
                MessageBoxHelper.ShowMessage("授权Id只能为数字");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtClientAccount.Text.ToString()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserKeyNotNull);
                return;
            }

            // Saved in the order Helper.GetCusPas expects: id first, account second.
            LogisticsClientHelper.Save(LogisticsCompany.Calrevia, new string[] { txtClientId.Text, txtClientAccount.Text });
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
