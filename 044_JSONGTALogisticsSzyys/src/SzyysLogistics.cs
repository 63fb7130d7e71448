/*
 * Plugs the Szyys carrier into the ILogistics2 contract. Order creation is delegated to the
 * CreateOrder dialog, and tracking queries are not supported. Label printing checks the login
 * first, then passes each package's PostAccountId to PrintLabels, which parses it as
 * "orderId|channelId".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;

namespace JSON.GTA.Logistics.Szyys
{
    public class SzyysLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.Szyys; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, JSON.GTA.API.Contract.ShopType type)
        {
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, JSON.GTA.API.Contract.ShopType type)
        {
            // If login validation fails, no window is opened and false is returned.
            if (Helper.ValidationLogin())
            {
                List<string> ids = new List<string>();
                foreach (var item in packageList)
                {
                    ids.Add(item.PostAccountId);
                }

                 PrintLabels win=new PrintLabels(ids.ToArray());
                 bool? ret =win.ShowDialog();
                 // True only when the print dialog set DialogResult to true after opening a label.
                 return ret.HasValue && ret.Value; 
                

            }
            return false;
        }


        #region IDisposable 成员

        public void Dispose()
        {
        }

        #endregion

    }
}
