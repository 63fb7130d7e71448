/*
 * Modal dialog that collects the two credential fields, prefills them from the stored pair, and
 * saves them through LogisticsClientHelper once both are non-blank. ShowWindow may be called from
 * any thread and reports whether the user confirmed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.ShunYouNew.Properties;

namespace JSON.GTA.Logistics.ShunYouNew
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            
            // Both tooltips name the company from Helper.Company, so Helper.Company must already
            // be set when the window is built.
            txtCustomerName.ToolTip = "请向" + DisplayHelper.GetDisplayName(Helper.Company) + "申请";
            txtCustomerCode.ToolTip = "请向" + DisplayHelper.GetDisplayName(Helper.Company) + "申请";
            string[] cusPas = Helper.GetCusPas();
            // Stored values are copied only when exactly two entries exist.
            if (cusPas !=null && cusPas.Length ==2)
            {
                txtCustomerName.Text = cusPas[0];
                txtCustomerCode.Text = cusPas[1];
            }
            if(string.IsNullOrWhiteSpace(txtCustomerCode.Text))
            {
                txtCustomerCode.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            // Off the UI thread the method re-invokes itself through the dispatcher, so the window
            // is always created and shown on the UI thread; a null or false dialog result yields
            // false.
            if (Application.Current.IsUIThread())
            {
                var p = new LoginWindow();
                var re = p.ShowDialog();

                return re == true;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCustomerName.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserNameNotNull); 
                return;
            }
            if (string.IsNullOrWhiteSpace(txtCustomerCode.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserCodeNotNull); 
                return;
            }
            // Setting DialogResult to true closes the dialog and makes ShowDialog return true.
            LogisticsClientHelper.Save(Helper.Company, new string[] { txtCustomerName.Text, txtCustomerCode.Text}); 
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
