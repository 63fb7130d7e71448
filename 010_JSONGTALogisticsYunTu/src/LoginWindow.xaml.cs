/*
 * Shows a modal prompt for the customer code, prefilled from the stored credentials, and on OK
 * saves that code as the only credential for this logistics company. ShowWindow reports whether
 * the user confirmed.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.YunTu.Properties;
using System.Windows;

namespace JSON.GTA.Logistics.YunTu
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();

            var cusPas = Helper.GetCusPas();
            
            // The box is prefilled only when exactly one credential is stored, which is the shape
            // OK_Click saves.
            if (cusPas != null && cusPas.Length == 1)
            {
                this.txtCustomerCode.Text = cusPas[0];
            }

            if (string.IsNullOrWhiteSpace(txtCustomerCode.Text))
            {
                txtCustomerCode.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            if (JSON.GTA.ApplicationExt.IsUIThread(Application.Current))
            {
                return new LoginWindow().ShowDialog() == true;
            }

            // Off the UI thread, the call is passed synchronously through the dispatcher to this
            // same method, which then takes the UI branch and returns its result.
            return (bool)Application.Current.Dispatcher.Invoke(new System.Func<bool>(LoginWindow.ShowWindow));
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtCustomerCode.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserCodeNotNull);
                return;
            }

            LogisticsClientHelper.Save(LogisticsCompany.云途物流, new[] { this.txtCustomerCode.Text});
            // Setting DialogResult closes the modal window and makes ShowDialog return true;
            // closing through Cancel makes it return false.
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
