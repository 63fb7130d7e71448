/*
 * Code-behind of the submit window, built the same way as the manager window. The view model gets
 * the rules, orders, shop type, Dispatcher and a close callback; the caller's delegate is hooked
 * to NotifySubmited; and the view model becomes DataContext.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JSON.GTA.ControlLibrary;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// FrmLogisticsOrderSubmitView.xaml 的交互逻辑
    /// </summary>
    public partial class FrmLogisticsOrderSubmitView : BaseWindow
    {
        FrmLogisticsOrderSubmitViewModel frmLogisticsOrderSubmitViewModel;
        public FrmLogisticsOrderSubmitView(List<LogisticsRule> logisticsRules, List<LogisticsOrder2> logisticsOrders, ShopType shopType,Action<LogisticsSubmitReslut> notifySubmitedDelegate)
        {
            InitializeComponent();
            frmLogisticsOrderSubmitViewModel = new FrmLogisticsOrderSubmitViewModel(logisticsRules, logisticsOrders, shopType,Dispatcher,this.Close);
            frmLogisticsOrderSubmitViewModel.NotifySubmited += notifySubmitedDelegate;
            this.DataContext = frmLogisticsOrderSubmitViewModel;
        }

        /// <summary>
        /// Closes only when isClose is true, which lets the view model keep the window open.
        /// </summary>
        public void Close(bool isClose)
        {
            if (isClose) this.Close();
        }
    }
}
