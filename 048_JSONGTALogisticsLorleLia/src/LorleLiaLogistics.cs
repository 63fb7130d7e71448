/*
 * Plugs the LorleLia carrier into ILogistics2. Order creation opens the CreateOrder dialog.
 * Tracking queries check the login and look up the track code by the package's PostAccountId.
 * Label printing throws NotSupportedException.
 */
using System;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 物流插件（OAuth 授权）：下单打开窗口，按下单返回的订单号查询跟踪号，不支持打印标签。
    /// </summary>
    public class LorleLiaLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.LorleLia; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        /// <summary>
        /// 跟踪号未生成或查询失败时返回 null
        /// </summary>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // Without a saved account or a completed authorization, the query fails with
            // UnlicensedException instead of returning null.
            if (!Helper.ValidationLogin())
            {
                throw new UnlicensedException();
            }
            string trackCode = ViewModels.GetTrackCode(package.PostAccountId);
            // The package's PostAccountId is passed through as the last constructor argument, next
            // to the track code.
            return trackCode == null ? null : new LogisticsResult2(trackCode, null, null, null, package.PostAccountId);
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
