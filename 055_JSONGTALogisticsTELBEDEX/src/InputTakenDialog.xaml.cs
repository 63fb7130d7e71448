/*
 * Asks for the TELBEDEX authorization key, prefills it from LogisticsClientHelper storage and
 * saves the trimmed key back on OK. Login shows the dialog modally and can be called from any
 * thread.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.TELBEDEX
{
    /// <summary>
    /// InputTakenDialog.xaml 的交互逻辑
    /// </summary>
    public partial class InputTakenDialog : BaseWindow
    {
        // Methods
        private InputTakenDialog()
        {
            this.InitializeComponent();
            string[] strArray = LogisticsClientHelper.Read(LogisticsCompany.TELBEDEX);
            // A stored key is reused only when exactly one entry was saved; otherwise the box
            // stays empty and takes focus.
            if ((strArray == null) || (strArray.Length != 1))
            {
                this.key.Focus();
            }
            else
            {
                this.key.Text = strArray[0];
            }
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            base.DialogResult = false;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.key.Text.Trim()))
            {
                JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage("授权码不能为空");
                this.key.Focus();
                return;
            }
            // The key is stored as the only array element, which matches the single-entry check in
            // the constructor.
            LogisticsClientHelper.Save(LogisticsCompany.TELBEDEX, new string[] { this.key.Text.Trim() });
            base.DialogResult = true;
        }

        public static bool Login(Window owner = null)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                InputTakenDialog dialog = new InputTakenDialog();
                if (owner != null)
                {
                    dialog.Owner = owner;
                }
                bool? nullable = dialog.ShowDialog();
                // Closing the window without setting DialogResult yields null, which is reported
                // as false.
                return (nullable.HasValue && nullable.GetValueOrDefault());
            }
            // Off the UI thread, Login re-invokes itself synchronously through the dispatcher, so
            // the caller blocks until the dialog closes.
            return (bool) Application.Current.Dispatcher.Invoke(new Func<Window, bool>(InputTakenDialog.Login), new object[] { owner });
        }
    }
}
