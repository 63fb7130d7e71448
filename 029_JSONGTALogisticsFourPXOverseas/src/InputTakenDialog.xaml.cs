/*
 * Modal dialog that collects the customer id and authorization key, pre-filling them from saved
 * credentials and saving the trimmed pair back when OK is clicked. Login is the public entry
 * point: it returns true only when the user confirms. When called from a background thread it
 * marshals itself onto the UI dispatcher.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.FourPXOverseas
{
    public partial class InputTakenDialog : BaseWindow
    {
        private InputTakenDialog()
        {
            InitializeComponent();
            var auth = LogisticsClientHelper.Read(LogisticsCompany.FourPXEms);
            // Saved values are shown only when exactly two parts are stored; otherwise the fields
            // stay empty and the id box gets focus.
            if (auth == null || auth.Length != 2)
            {
                this.customerId.Focus();
                return;
            }
            this.customerId.Text = auth[0];
            this.key.Text = auth[1];
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.customerId.Text))
            {
                MessageBoxHelper.ShowMessage("账户id不能为空");
                this.customerId.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(this.key.Text))
            {
                MessageBoxHelper.ShowMessage("授权码不能为空");
                this.key.Focus();
                return;
            }
            // Saves under the same key that Helper.Verification and the query code read, with id
            // first and key second.
            LogisticsClientHelper.Save(LogisticsCompany.FourPXEms,
                new string[] { this.customerId.Text.Trim(), this.key.Text.Trim() });
            // Setting DialogResult closes the modal window, so Login's ShowDialog call returns
            // true.
            this.DialogResult = true;
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        public static bool Login(Window owner = null)
        {
            if (Application.Current.IsUIThread())
            {
                return (new InputTakenDialog() { Owner = owner }).ShowDialog() == true;
            }
            // Re-invokes Login on the UI thread and waits for its result, because WPF windows must
            // be created there.
            return ((bool)Application.Current.Dispatcher.Invoke(new Func<Window, bool>(Login), owner));
        }
    }
}
