/*
 * Opens a modal editor for a SendAddressInfo, binding the object to mainGrid and returning the
 * dialog result: true from Save, false from cancel.
 */
using System;
using System.Windows;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;

namespace JSON.GTA.Logistics.Weldetor
{
    public partial class AddressInfo : BaseWindow
    {
        private readonly SendAddressInfo _address;

        private AddressInfo(SendAddressInfo address, string title)
        {
            InitializeComponent();
            Title = title;
            mainGrid.DataContext = _address = address;
        }

        private void Save_Click(object sender, RoutedEventArgs e) => DialogResult = true;

        private void CancelSavePickup_Click(object sender, RoutedEventArgs e) => DialogResult = false;

        /// <summary>
        /// When IsUIThread reports false, this method calls itself again synchronously through the
        /// application dispatcher, so the window is built on the dispatcher's thread and the caller
        /// blocks until it closes.
        /// </summary>
        public static bool? ShowDialog(SendAddressInfo address,  Window owner, string title)
            => Application.Current.IsUIThread()
                ? new AddressInfo(address, title) { Owner = owner }.ShowDialog()
                : Application.Current.Dispatcher.Invoke(new Func<SendAddressInfo, Window, string, bool?>(ShowDialog), address, owner, title) as bool?;
    }
}
