/*
 * A modal dialog that collects the two credential values for Helper.Company. It prefills them from
 * storage; on OK it saves them with LogisticsClientHelper and closes with a true result. The first
 * box is later sent as clientid and the second as authtoken.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.DBang
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            this.txtCustomerName.ToolTip = "请向" + JSON.GTA.DisplayHelper.GetDisplayName(Helper.Company) + "申请";
            this.txtCustomerCode.ToolTip = "请向" + JSON.GTA.DisplayHelper.GetDisplayName(Helper.Company) + "申请";

            var strs = Helper.GetCusPas();
            if (strs != null && strs.Length == 2)
            {
                this.txtCustomerName.Text = strs[0];
                this.txtCustomerCode.Text = strs[1];
            }
            // Focus goes to the code box only when it is still empty after prefilling.
            if (string.IsNullOrWhiteSpace(this.txtCustomerCode.Text))
                this.txtCustomerCode.Focus();
        }

        internal static bool ShowWindow()
        {
            // From a non-UI thread, the call is marshalled to the application dispatcher. There it
            // re-enters ShowWindow on the UI thread and passes the dialog result back.
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new LoginWindow().ShowDialog() == true;
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(LoginWindow.ShowWindow));
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {

            if (string.IsNullOrWhiteSpace(this.txtCustomerName.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserNameNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(this.txtCustomerCode.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserCodeNotNull);
                return;
            }

            // Nothing is saved unless both fields are non-blank. Setting DialogResult closes the
            // dialog with a true result.
            LogisticsClientHelper.Save(Helper.Company, new[] { this.txtCustomerName.Text, this.txtCustomerCode.Text });
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog report a result other than
            // true.
            this.Close();
        }
    }
}
