using System;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 物流插件：宿主按 Company 注册插件，调用下单、查询跟踪号和打印标签。
    /// </summary>
    public interface ILogistics2 : IDisposable
    {
        /// <summary>
        /// 插件对应的物流公司
        /// </summary>
        LogisticsCompany Company { get; }

        /// <summary>
        /// 批量下单（打开下单窗口）
        /// </summary>
        bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type);

        /// <summary>
        /// 查询包裹的物流信息
        /// </summary>
        LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type);

        /// <summary>
        /// 打印标签
        /// </summary>
        bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type);
    }
}
