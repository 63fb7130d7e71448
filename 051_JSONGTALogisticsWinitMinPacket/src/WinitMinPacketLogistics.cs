/*
 * Connects the Winit small-parcel carrier to the shared logistics interface. Ordering and label
 * printing each open their own window, and tracking queries are not offered.
 */
using JSON.GTA.API.Contract;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.WinitMinPacket
{
    /// <summary>
    /// Winit 小包：下单与打印面单都在窗口中完成
    /// </summary>
    public class WinitMinPacketLogistics : ILogistics2, IDisposable
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.WinitMinPacket; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Returns whatever the order window reports; all ordering work happens inside it.
            return CreateOrder.ShowDialog(datas, type);
        }

        /// <summary>
        /// 跟踪号在下单时已返回，不提供查询
        /// </summary>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 按包裹的物流商单号（下单时返回的 orderNo）打印面单
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // When Helper.ValidationLogin returns false, nothing is printed and the method returns
            // false.
            if (Helper.ValidationLogin())
            {
                List<string> mailnoList = new List<string>();
                foreach (LogisticsPackage package in packageList)
                {
                    mailnoList.Add(package.PostAccountId);
                }
                // An empty package array skips the print window and returns false. Otherwise the
                // result is true only when the PrintLabels dialog closes with a true result.
                if (mailnoList.Count >= 1)
                {
                    return new PrintLabels(mailnoList.ToArray()).ShowDialog() == true;
                }
            }
            return false;
        }

        public void Dispose()
        {
        }
    }
}
