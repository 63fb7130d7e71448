/*
 * Edits a sender address in a modal dialog whose grid is bound to the address object passed in.
 * Save closes with a true result only when the object's Error text is blank, and otherwise shows
 * that text and keeps the window open. Cancel closes with false. Calls made off the UI thread are
 * routed through the dispatcher before the window is built.
 */
using JSON.GTA.ControlLibrary;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.SFTHui
{
    public partial class AddressInfo : BaseWindow
    {
        private readonly SendAddressInfo _address;

        private AddressInfo(SendAddressInfo address, string title)
        {
            InitializeComponent();

            this.Title = title;

            this.mainGrid.DataContext = this._address = address;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            var error = this._address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                this.DialogResult = true;
            }
            else
            {
                MessageBoxHelper.ShowMessage(error);
            }
        }

        private void CancelSavePickup_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 显示对话框
        /// </summary>
        public static bool? ShowDialog(SendAddressInfo address,Window owner, string title)
        {
            if(ApplicationExt.IsUIThread(Application.Current))
            {
                return new AddressInfo(address, title)
                {
                    Owner = owner
                }.ShowDialog();
            }
            // Off the UI thread, this same method is re-entered synchronously on the dispatcher,
            // so the nested call takes the first branch. Its boxed result is cast back to bool?.
            return Application.Current.Dispatcher.Invoke(new System.Func<SendAddressInfo, Window, string, bool?>(ShowDialog), address, owner, title) as bool?;
        }
    }
}
