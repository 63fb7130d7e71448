/*
 * Edits a sender address in a modal window and saves it as the current company's JSON file via
 * Common.WriteAddess. The grid binds the given SendAddressInfo, and the static ShowDialog moves
 * the call onto the UI thread when it is needed.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.ZENRIRO
{
    /// <summary>
    /// AddressInfo.xaml 的交互逻辑
    /// </summary>
    public partial class AddressInfo : BaseWindow
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        public SendAddressInfo _viewModel;

        public AddressInfo(SendAddressInfo address, string title)
        {
            InitializeComponent();
            this.Title = title;
            if (address == null)
            {
                address = new SendAddressInfo();
            }
            // A null address becomes a blank one; otherwise the grid and _viewModel share the
            // caller's own instance, so binding edits go to that object.
            this.mainGrid.DataContext = this._viewModel = address;
        }

        private void Save_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // WriteAddess either returns true or throws, so the window closes after a
                // successful write and stays open showing the error message otherwise.
                if (Common.WriteAddess(this._viewModel))
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowMessage("提示", ex.Message);
                return;
            }
        }

        private void CancelSavePickup_Click(object sender, System.Windows.RoutedEventArgs e)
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
                // Off the UI thread the method calls itself through the dispatcher, where the
                // second pass takes the UI branch; Invoke returns object, so the nullable result
                // is recovered with as.
                var func = new Func<SendAddressInfo, Window, string, bool?>(ShowDialog);
                object result = Application.Current.Dispatcher.Invoke(func, new object[] { address, owner, title });

                return result as bool?;
            }
        }
    }
}
