/*
 * Adapts the Express139 carrier to ILogistics2. Creating orders is handed to
 * CreateOrder.ShowDialog, while tracking queries and label printing throw NotSupportedException.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace JSON.GTA.Logistics.Express139
{
    public class Express139Logistics : JSON.GTA.Logistics.ILogistics2, IDisposable
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.Express139; }
        }


        public bool CreateOrders(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            // The new ReadOnlyCollection wraps the caller's collection without copying it, and the
            // dialog's bool is returned as is.
            return CreateOrder.ShowDialog(new ReadOnlyCollection<LogisticsOrder2>(datas), type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, API.Contract.ShopType type)
        {
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, API.Contract.ShopType type)
        {
            throw new NotSupportedException();
        }


        public void Dispose()
        {

        }
    }
}
