/*
 * The HHExpNew carrier's implementation of ILogistics2, which other code calls through that
 * interface. Order creation opens the CreateOrder dialog. Tracking calls the getOrder web service
 * through Helper and reads the shipping method number from the JSON reply. Label printing collects
 * the package codes and passes them to the PrintLabels dialog, after the login check passes.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.HHExpNew;
using JSON.GTA.Logistics.HHExpNew.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace JSON.GTA.Logistics.HHExpNew
{
    public class HHExpNewLogistics:ILogistics2, IDisposable
    {
       
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.HHExpNew; }
        }

        public bool CreateOrders(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            // The dialog's result is passed straight through: true only when every order was
            // submitted or removed.
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, JSON.GTA.API.Contract.ShopType type)
        {
            try
            {
                // Helper returns the SOAP body's inner text, which is parsed as JSON. The package
                // code is wrapped in QueryParams and serialized as the service's paramsJson.
                JObject jo = JObject.Parse(Helper.GetPostData("getOrder", GetTrackJsonStr(package.PackageCode)));
                if (Helper.IsAskSuccess(jo))
                {
                    return new LogisticsResult2(jo.Value<JObject>("data").Value<string>("shipping_method_no"), null);
                }
                // A reply whose ask is not Success becomes an exception carrying the formatted
                // code and message.
                throw new Exception(Helper.GetErrorMessage(jo));
            }
            catch (Exception ex)
            {
                // Every failure, whether network, parsing or service error, reaches callers as a
                // plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            } 
        }
        private string GetTrackJsonStr(string packageCode)
        {
            QueryParams<string> pm = new QueryParams<string>(packageCode);
            return JsonConvert.SerializeObject(pm);
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // With no usable credentials, the login window is shown first. If the login still
            // fails, no label dialog opens and false is returned.
            if (Helper.ValidationLogin())
            {
                List<string> listOrder = new List<string>();
                foreach (LogisticsPackage p in packageList)
                {
                    listOrder.Add(p.PackageCode);
                }
                PrintLabels printLabels = new PrintLabels(listOrder.ToArray());
                return printLabels.ShowDialog() == true;
            }
            return false;
        }

        #region - 各种资源释放 -
        /// <summary>
        /// Holds no resources, so disposal has nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }

    
}
