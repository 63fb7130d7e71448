/*
 * Connects HY express to the host's ILogistics2 contract. Creating orders opens the CreateOrder
 * dialog, and printing labels opens PrintLabels for the package codes after a login check.
 * Tracking queries are not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JSON.GTA.Logistics;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.HY_express
{
    public class HYLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.HY_express; }
        }

        public bool CreateOrders(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // Always throws, so tracking cannot be queried for this company through this
            // interface.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns false without opening any window when no valid login is stored and the login
        /// prompt is not completed. Otherwise it returns true only when PrintLabels closes with
        /// DialogResult true.
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                var val = new List<string>();

                foreach (var p in packageList)
                    val.Add(p.PackageCode);

                return new PrintLabels(val.ToArray()).ShowDialog() == true;
            }
            return false;
        }

        public void Dispose()
        {
        }
    }
}
