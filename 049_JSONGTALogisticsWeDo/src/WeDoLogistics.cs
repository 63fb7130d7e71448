/*
 * The WeDo logistics provider. It reports its company, opens the order-creation dialog for a batch
 * of orders, and opens the label-printing dialog for the packages' tracking numbers. Tracking
 * queries are not supported, and Dispose has nothing to release.
 */
using System;
using System.Linq;
using JSON.LogisticsDock;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.WeDo
{
    class WeDoLogistics : ILogistics2
    {
        #region ILogistics 成员
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.WeDo; }
        }

        #region ILogistics2 成员

        public bool CreateOrders(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
           return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // Every call throws NotSupportedException, whatever the package.
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            var data = new PrintLabels(LogisticsHelper.GetTrackingNumberList(packageList).ToArray()).ShowDialog();
            // A dialog closed with a null or false result counts as false.
            return data.HasValue && data.Value;
        }

        #endregion
        #endregion
        #region IDisposable 成员

        public void Dispose()
        {
            
        }

        #endregion
    }
}
