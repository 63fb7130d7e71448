/*
 * Adapts the plugin interface to this carrier. The constructor records the registered company,
 * which Helper uses to find the saved account. CreateOrders opens the order dialog and returns its
 * result, while tracking queries and label printing always throw NotSupportedException.
 */
using System;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// 物流插件（华磊系统接口）：按注册的物流公司取地址和帐号。下单打开窗口，不支持查询物流信息和打印标签。
    /// </summary>
    public class DradeFenLogistics : ILogistics2
    {
        /// <param name="company">插件注册的物流公司</param>
        public DradeFenLogistics(LogisticsCompany company)
        {
            this.Company = company;
            // Helper.Company is static, so the most recently constructed instance decides which
            // account Helper reads and saves.
            Helper.Company = company;
        }

        public LogisticsCompany Company { get; private set; }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }
    }
}
