/*
 * Connects the CALVERO carrier to the ILogistics2 contract. Creating orders and printing labels
 * each open a modal dialog and report whether it ended with a true result. Tracking queries are
 * not supported and throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Web;
using JSON.GTA.API.Contract;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.CALVERO
{
    public class CALVEROLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.CALVERO; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // Callers must not use this path for CALVERO packages, since it fails on every call.
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // Gathers each package's PostAccountId, in package order, as the codes passed to the
            // print dialog. An empty array gives an empty list.
            List<string> customerInvoiceCodes = new List<string>();
            foreach (LogisticsPackage package in packageList)
            {
                customerInvoiceCodes.Add(package.PostAccountId);
            }

            PrintLabels page = new PrintLabels(customerInvoiceCodes.ToArray());
            // Comparing the nullable dialog result with true turns both false and null into false.
            return page.ShowDialog() == true;
        }

        public void Dispose()
        {

        }
    }
}
