/*
 * A modal dialog that collects a customer code and an access token for the company in
 * Helper._company. It pre-fills both boxes from the credentials LogisticsClientHelper stored
 * earlier. OK rejects a blank code or token, saves both through LogisticsClientHelper and closes
 * with DialogResult true. Cancel closes without saving.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.GalnoVan.Properties;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.GalnoVan
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();

            PrompTing.Text = string.Format("账号授权码信息请联系{0}客服！", Helper._company.GetDisplayName());
            var Data = LogisticsClientHelper.Read(Helper._company); 
            // Stored data is used only when it has exactly two entries and a non-empty code. Focus
            // then goes to the token box when a code is present, and to the code box otherwise.
            if(Data!=null && Data.Length==2 && !string.IsNullOrEmpty(Data[0]))
            {
                  txtCustomerCode.Text = Data[0];
                  txtAccountToken.Text = Data[1];
            }
            if (string.IsNullOrWhiteSpace(txtCustomerCode.Text))
            {
                txtCustomerCode.Focus();
            }else
            {
                txtAccountToken.Focus();
            }
        }



        /// <summary>
        /// Can be called from any thread. Off the UI thread it calls itself again, synchronously,
        /// through the application dispatcher, so the dialog is created on the UI thread and the
        /// caller blocks until the dialog closes.
        /// </summary>
        internal static bool ShowWindow()
        {
            if (Application.Current.IsUIThread())
            {
                var result = new LoginWindow().ShowDialog();
                if (result != null && true == result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCustomerCode.Text.ToString()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserCodeNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtAccountToken.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserToKenNotNull);
                return;
            }
            LogisticsClientHelper.Save(Helper._company,txtCustomerCode.Text, txtAccountToken.Text);
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
