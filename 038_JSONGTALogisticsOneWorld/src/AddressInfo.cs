using JSON.GTA;
using JSON.GTA.Logistics.OneWorld.Properties;
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.OneWorld
{
    using JSON.GTA.API.Contract;
    /// <summary>
    /// AddressInfo.xaml 的交互逻辑
    /// </summary>
    public partial class AddressInfo : BaseWindow
    {
        /// <summary>
        /// Only the static ShowDialog creates instances, because the constructor is private.
        /// </summary>
        private readonly SendAddressInfo _address;
        /// <summary>
        /// Initializes a new instance of the <see cref="AddressInfo"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        private AddressInfo(SendAddressInfo address, string title)
        {
            InitializeComponent();
            this.Title = title;
            // The grid edits the same SendAddressInfo the caller passed in.
            this.mainGrid.DataContext = this._address = address;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelSavePickup_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <returns></returns>
        public static bool? ShowDialog(SendAddressInfo address, Window owner, String title)
        {
            // Off the UI thread, the call re-enters itself through the dispatcher; Invoke blocks
            // until the dialog closes and hands back its result.
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                var win = new AddressInfo(address, title) { Owner = owner };
                return win.ShowDialog();
            }
            else
                return Application.Current.Dispatcher.Invoke(new Func<SendAddressInfo, Window, String, bool?>(ShowDialog), new object[] { address, owner, title }) as Nullable<bool>;
        }
    }
}
