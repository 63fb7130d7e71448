/*
 * Edits a sender address in a dialog window. It binds the given SendAddressInfo, or a new blank
 * one when null, as the window's data context. Save writes it to a file via SerializeHelper and
 * closes with true only when its Error text is blank; otherwise it shows that text. The static
 * ShowDialog reroutes calls from other threads onto the UI thread.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.DBang
{
    public partial class AddressInfo : BaseWindow
    {
        private readonly SendAddressInfo _address;
        public AddressInfo(SendAddressInfo address, string title)
        {
            this.InitializeComponent();
            this.Title = title;
            var model = new SendAddressInfo();
            if (address != null)
            {
                model = address;
            }

            // Keeping the data context and _address as one instance lets Save check and write the
            // object the window shows.
            this.DataContext = _address = model;
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            string error = _address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                this.SavePickupAddress();
                // DialogResult is set only after the file write, so a true result follows a
                // completed save.
                this.DialogResult = true;
            }
            else
            {
                MessageBoxHelper.ShowMessage(error);
            }
        }

        public void SavePickupAddress()
        {
            SerializeHelper.Serialize(_address, Helper.GetSendFileName());
        }
     
       


        private void CancelSavePickup_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        public static Boolean? ShowDialog(SendAddressInfo address,Window owner,string title)
        {
            if (Application.Current.IsUIThread())
            {
                return new AddressInfo(address, title).ShowDialog();
            }

            // 由于这是一个父子窗口类型的应用，因此要保证子窗口与父窗口运行在同一个线程。否则，跨线程操作UI会出错。
            object processResult = Application.Current.Dispatcher.Invoke(new Func<SendAddressInfo, Window, string,bool?>(AddressInfo.ShowDialog), address, owner, title);
            return processResult as bool?;
        }

    }
}
