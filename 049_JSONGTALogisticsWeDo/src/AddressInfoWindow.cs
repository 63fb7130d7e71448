/*
 * Dialog for editing a sender address in place: the window binds its grid straight to the given
 * address, so edits land on that object while the dialog is open. Callers go through the static
 * ShowDialog, which opens the dialog on the UI thread. Save closes the dialog only when the
 * address reports no validation error; Cancel closes it with false.
 */
using JSON.GTA.ControlLibrary;
using System.Windows;

namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// Interaction logic for AddressInfo.xaml
    /// </summary>
    public partial class AddressInfo : BaseWindow
    {
        private readonly SenderAddress _address;
        /// <summary>
        /// Private, so the only way to open the window is the static ShowDialog below.
        /// </summary>
        private AddressInfo(SenderAddress address, string title)
        {
            this.InitializeComponent();
            this.Title = title;
            mainGrid.DataContext = _address = address;
        }
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // A null, empty or whitespace Error string counts as valid; anything else is shown to
            // the user and the dialog stays open.
            var error = _address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                // Setting DialogResult closes the modal window, and ShowDialog then returns this
                // value.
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

        public static bool? ShowDialog(SenderAddress address, Window owner, string title)
        {
            // Off the UI thread, the call is marshalled synchronously through the dispatcher and
            // re-enters this same method, which then takes the UI-thread branch.
            if (Application.Current.IsUIThread())
            {
                var win = new AddressInfo(address, title)
                {
                    Owner = owner
                };
                return win.ShowDialog();
            }
            else
            {
                // Dispatcher.Invoke returns object, so the boxed result is cast back to a nullable
                // bool.
                return Application.Current.Dispatcher.Invoke(new System.Func<SenderAddress, Window, string, bool?>(ShowDialog),
                    address, owner, title) as bool?;
            }
        }
    }
}
