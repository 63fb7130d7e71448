/*
 * Links the plug-in contract to this carrier's windows. Order creation returns the order dialog's
 * result, label printing opens the print window with each package's PostAccountId, and tracking
 * queries always throw NotSupportedException.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.OneWorld
{
    /// <summary>
    /// 万欧物流插件：下单（CreateOrder 窗口，提交时取回跟踪号）和打印标签（PrintLabels 窗口，按下单返回的处理号）；不提供跟踪查询。
    /// </summary>
    public class OneWorldLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.OneWorld; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 标签按下单时返回的处理号（PostAccountId）打印
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // Ids keep the package order. Only a dialog result of true counts as success, so
            // cancelling returns false.
            return new PrintLabels(packageList.Select(p => p.PostAccountId).ToArray()).ShowDialog() == true;
        }

        public void Dispose()
        {
        }
    }
}
