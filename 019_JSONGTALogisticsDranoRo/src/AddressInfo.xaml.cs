/*
 * A modal window for editing the sender address, with a SendAddressInfo bound to its main grid.
 * Save writes it to JSON through Common.WriteAddess and closes on success, or shows the error
 * message; Cancel sets DialogResult false.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.DranoRo
{
    /// <summary>
    /// AddressInfo.xaml 的交互逻辑
    /// </summary>
    public partial class AddressInfo : BaseWindow
    {
        public SendAddressInfo _viewModel;
        public AddressInfo(SendAddressInfo address, string title)
        {
            InitializeComponent();
            this.Title = title;
            // A null argument becomes an empty record, so the form always has something to bind
            // and _viewModel is never null.
            if (address == null)
            {
                address = new SendAddressInfo();
            }
            // The same instance serves as view model and data context, so bound edits change the
            // object the caller passed in.
            this.mainGrid.DataContext = this._viewModel = address;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Common.WriteAddess(this._viewModel))
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {

                MessageBoxHelper.ShowMessage("提示", ex.Message);
            }
        }

        private void CancelSavePickup_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        public static bool? ShowDialog(SendAddressInfo address, Window owner, string title)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new AddressInfo(address, title) { Owner = owner }.ShowDialog();
            }
            else
            {
                // Off the UI thread the method runs itself again through the dispatcher, which
                // takes the first branch. Invoke returns object, hence the cast back to bool?.
                return Application.Current.Dispatcher.Invoke(
                    new Func<SendAddressInfo, Window, string, bool?>(AddressInfo.ShowDialog),
                    address, owner, title) as bool?;
            }
        }
    }
}
