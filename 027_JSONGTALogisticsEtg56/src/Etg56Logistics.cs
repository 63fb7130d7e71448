/*
 * Implements ILogistics2 for this carrier by opening dialogs. CreateOrders forwards the orders to
 * the CreateOrder window, and GetPrintLabels collects package codes for the PrintLabels window.
 * Each returns true only when its dialog closes with a true result.
 */
using JSON.GTA.API.Contract;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JSON.GTA.Logistics.Etg56 {
    public class Etg56Logistics : ILogistics2, IDisposable {

        public LogisticsCompany Company {
            get { return LogisticsCompany.Etg56; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) {
            return CreateOrder.ShowDialog(datas, type);
        }


        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type) {
            // Tracking queries are not supported by this implementation, and calling this always
            // throws.
            throw new NotSupportedException();
        }


        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type) {
            List<string> list = new List<string>();
            // Package codes are passed to the label window in the same order as packageList.
            foreach (var item in packageList) {
                list.Add(item.PackageCode);
            }
            return new PrintLabels(list.ToArray()).ShowDialog() == true;
        }

        #region IDisposable Members

        public void Dispose() {
        }

        #endregion
    }
}
