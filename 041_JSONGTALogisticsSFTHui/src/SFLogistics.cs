/*
 * Implements ILogistics2 for SF Express: order creation and single-label printing open WPF
 * dialogs, and tracking queries are not supported. CreateOrders filters orders by receiver country
 * before passing them to CreateOrder.ShowDialog. GetPrintLabels checks the package list before it
 * shows PrintLabels.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SFTHui
{
    public class SFLogistics : ILogistics2, IDisposable
    {
        public LogisticsCompany Company
        {
            get
            {
                return LogisticsCompany.SFExpress;
            }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            // Supported countries are the member names of CountryOptions, and an order qualifies
            // when its uppercased receiver country code equals one of them, so a lowercase code
            // still matches an uppercase member name.
            var countrys = Enum.GetNames(typeof(CountryOptions));
            var testdata=datas.Where(d => d.Receiver != null && d.Receiver.Country != null &&
                                                   countrys.Contains(d.Receiver.Country.Code.ToUpper()));
            // If at least one order qualifies, only the qualifying orders go to the dialog.
            var array=testdata.ToArray();
            if (array.Length > 0)
            {
                // The dialog receives a new read-only collection holding only the orders that
                // qualified.
                return CreateOrder.ShowDialog(new ReadOnlyCollection<LogisticsOrder2>(array), type);
            }
            else
            {
                JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage(Properties.Resources.OnlyRussianOrdersSupport);
                return false;
            }
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, JSON.GTA.API.Contract.ShopType type)
        {
            // Always throws, so callers must not rely on this provider for tracking queries.
            throw new NotSupportedException();
        }

        private void CreateArrtibuteString(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
                writer.WriteAttributeString(name, value);
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, JSON.GTA.API.Contract.ShopType type)
        {
            //不支持混合打印
            if (packageList.Length > 1)
            {                  
                // More than one package is refused before any dialog opens, because PrintLabels
                // prints only packageList[0].
                ControlLibrary.MessageBoxHelper.ShowMessage("该物流不支持批量打印!");
                return false;
            }
            else if(string.IsNullOrWhiteSpace(packageList[0].TrackingNumber))
            {
                ControlLibrary.MessageBoxHelper.ShowMessage("选择的订单，运单号为空！");
                return false;
            }
            // ShowDialog returns bool?; both null and false map to false here.
            if (true.Equals(new PrintLabels(packageList).ShowDialog()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Holds no resources, so disposal does nothing.
        /// </summary>
        public void Dispose()
        {
        }

    }

}
