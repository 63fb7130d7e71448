/*
 * Dialog for creating or editing a sender or domestic address. The address object is the data
 * context, so bound fields edit it directly. Save checks it, stamps UpdateTime and sends it
 * through the logistics client, and the window then reports the outcome.
 */
using System;
using System.Windows;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// 添加或编辑寄件人、揽件人地址，保存到软件服务器
    /// </summary>
    public partial class SenderLogisticsAddress : BaseWindow
    {
        private readonly LogisticsAddress _address;

        /// <summary>
        /// 添加地址
        /// </summary>
        /// <param name="isDomestic">国内（揽收、e邮宝）地址，否则为发件地址</param>
        public SenderLogisticsAddress(bool isDomestic)
            : this(new LogisticsAddress { CreateTime = DateTime.Now }, isDomestic)
        {
        }

        /// <summary>
        /// 编辑地址
        /// </summary>
        public SenderLogisticsAddress(LogisticsAddress address, bool isDomestic)
        {
            InitializeComponent();
            _address = address;
            // The type is overwritten from isDomestic every time the window opens, including when
            // an existing address is edited.
            _address.Type = isDomestic ? LogisticsAddressType.Domestic : LogisticsAddressType.Sender;
            this.DataContext = _address;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_address.Name) || string.IsNullOrWhiteSpace(_address.Street))
            {
                MessageBoxHelper.ShowMessage("名称和街道不能为空");
                return;
            }
            // UpdateTime is stamped before the call, so the object that is sent carries the save
            // time.
            _address.UpdateTime = DateTime.Now;
            IsShowProgressBar = true;
            ThreadProxy.Execute<LogisticsAddress>(ApiClient.GetLogisticsClient().SaveAddress, _address, SaveCallback);
        }

        private void SaveCallback(ThreadProxyCallbackResult result)
        {
            IsShowProgressBar = false;
            if (result.HasError)
            {
                MessageBoxHelper.ShowMessage(result.Error.Message);
                return;
            }
            // Success closes the dialog with a true result; on an error the window stays open so
            // the user can try again.
            this.DialogResult = true;
        }
    }
}
