/*
 * Dialog for adding a carrier warehouse address as a Sendout-type record. The user enters the
 * carrier's address number and other fields, which are bound to a fresh address. Save rejects a
 * missing number or one that is already listed, then stores the address through the logistics
 * client and closes on success.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// 添加物流商仓库地址（带物流商的地址编号），作为发件地址保存到软件服务器
    /// </summary>
    public partial class WarehouseAddress : BaseWindow
    {
        private readonly LogisticsAddress _address = new LogisticsAddress { Type = LogisticsAddressType.Sendout, CreateTime = DateTime.Now };
        private readonly List<long> _addressIds;

        /// <param name="hasPickup">仓库地址同时用作揽件地址</param>
        /// <param name="addressIds">已添加的仓库地址编号，不能重复添加</param>
        public WarehouseAddress(bool hasPickup, List<long> addressIds)
        {
            InitializeComponent();
            // A null list becomes empty, so the duplicate check in Save needs no null test;
            // hasPickup only changes the window title.
            _addressIds = addressIds ?? new List<long>();
            this.Title = hasPickup ? "仓库揽件地址" : "仓库发货地址";
            this.DataContext = _address;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Zero or negative ids are treated as not entered.
            if (_address.AddressId <= 0)
            {
                MessageBoxHelper.ShowMessage("请填写仓库地址编号");
                return;
            }
            // Duplicates are checked against the ids the caller passed in.
            if (_addressIds.Contains(_address.AddressId))
            {
                MessageBoxHelper.ShowMessage("该仓库地址已添加");
                return;
            }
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
            this.DialogResult = true;
        }
    }
}
