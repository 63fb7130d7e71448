/*
 * Connects the Hualei system to the ILogistics2 plugin contract. The constructor also writes its
 * company into the static Helper.Company, so the most recently constructed instance decides whose
 * account Helper reads. Creating orders and printing labels both open dialogs, and tracking
 * queries always throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.HualeiSystem
{
    /// <summary>
    /// 华磊系统物流插件：同一系统的多家物流公司共用，按注册的物流公司取地址和帐号。
    /// 下单和打印标签打开窗口，不支持查询物流信息。
    /// </summary>
    public class HualeiSystemLogistics : ILogistics2
    {
        /// <param name="company">插件注册的物流公司</param>
        public HualeiSystemLogistics(LogisticsCompany company)
        {
            this.Company = company;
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

        /// <summary>
        /// 标签按下单时返回的订单号（PostAccountId）打印
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            var ids = new List<string>();
            foreach (LogisticsPackage package in packageList)
            {
                ids.Add(package.PostAccountId);
            }
            // ShowDialog returns a nullable bool, so both null and false give false.
            return new PrintLabels(ids.ToArray()).ShowDialog() == true;
        }

        public void Dispose()
        {
        }
    }
}
