/*
 * Edits a sender address in a modal window bound to a SenderAddress, and on save writes that
 * address to Helper.pathAddress in binary form. Callers go through the static ShowDialog, which
 * builds the window on the UI thread and returns its dialog result.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.DradeFen.Properties;
using JSON.GTA.Utilities;
using System;
using System.Windows;
namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// AddressInfo.xaml 的互动逻辑
    /// </summary>
    public partial class AddressInfo : BaseWindow
    {
        /// <summary>
        /// 寄件人地址
        /// </summary>
        readonly SenderAddress _address;
        readonly ViewModels _viewModels;

        public AddressInfo(SenderAddress addressInfo, string title, ViewModels viewModels)
        {
            InitializeComponent();
            Title = title;
            _viewModels = viewModels;
            // A null addressInfo starts from a new empty SenderAddress. Otherwise the given
            // instance itself becomes the grid's DataContext and is the object later saved.
            if (addressInfo == null)
            {
                mainGrid.DataContext = _address = new SenderAddress();
            }
            else
            {
                mainGrid.DataContext = _address = addressInfo;
            }
        }

        void Save_Click(object sender, RoutedEventArgs e)
        {
            // Error carries the validation message, and only a blank one counts as valid. Setting
            // DialogResult to true closes the window.
            var error = _address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                SerializeHelper.Serialize(_address, Helper.pathAddress, SerializeType.Binary);
                DialogResult = true;
            }
            else
            {
                MessageBoxHelper.ShowMessage(error);
            }
        }

        private void CancelSavePickup_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        public static bool? ShowDialog(SenderAddress addressInfo, Window owner, string title, ViewModels viewModels)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new AddressInfo(addressInfo, title, viewModels) { Owner = owner }.ShowDialog();
            }
            else
            {
                // Off the UI thread, the method calls itself again through the dispatcher, so the
                // window is built and shown on the UI thread.
                return Application.Current.Dispatcher.Invoke(new Func<SenderAddress, Window, string, ViewModels, bool?>(ShowDialog), addressInfo, owner, title, viewModels) as bool?;
            }
        }
    }
}
