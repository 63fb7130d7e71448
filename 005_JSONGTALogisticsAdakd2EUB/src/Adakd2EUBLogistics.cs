/*
 * ILogistics2 adapter for the AdakdEUB company. CreateOrders opens the CreateOrder dialog and
 * GetPrintLabels opens PrintLabels with the packages' tracking numbers. QueryLogisticsInfo is not
 * supported, and Dispose holds nothing to release.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.Adakd2EUB
{
    /// <summary>
    /// 艾递爱E邮宝：下单（CreateOrder 窗口）和生成标签PDF（PrintLabels 窗口）；不提供跟踪查询。
    /// </summary>
    public class Adakd2EUBLogistics : ILogistics2, IDisposable
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.AdakdEUB; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Returns false without a dialog when no order has a receiver with a country; if at
            // least one has one, all orders are passed on.
            if (datas.Where(d => d.Receiver != null && d.Receiver.Country != null).ToArray().Length == 0)
                return false;
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // Throws on every call, so callers must not offer tracking for this company.
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // Tracking numbers keep the order of packageList; ShowDialog returns a nullable bool,
            // and only true counts as success.
            return new PrintLabels(packageList.Select(p => p.TrackingNumber).ToList()).ShowDialog() == true;
        }

        public void Dispose()
        {
        }
    }
}
