/*
 * Implements ILogistics2 for one carrier by handing order creation to the CreateOrder dialog,
 * tracking lookup to a getOrderByCode call through Helper, and label printing to the PrintLabels
 * dialog. Because Helper keeps the company in a static property, each entry point first copies
 * this instance's Company into it, so instances for different carriers can take turns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JSON.GTA.API.Contract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.Imlb2c
{
    public class Imlb2cLogistics : ILogistics2
    {
        public LogisticsCompany Company { get; set; }

        public Imlb2cLogistics(LogisticsCompany company)
        {
            Company = company;
            Helper.Company = company;
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            Helper.Company = Company;
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            Helper.Company = Company;
            try
            {
                // Sends the package's PostAccountId as orderCode, for example {"orderCode":"X1"},
                // and parses the reply text as JSON.
                JObject jo = JObject.Parse(Helper.GetPostData("getOrderByCode", GetTrackJsonStr(package.PostAccountId)));
                if (Helper.IsAskSuccess(jo))
                {

                    var data = jo.Value<JObject>("data");
                    var packageCode = data.Value<string>("order_code");
                    // Only the tracking number and the carrier's order code are filled in; the
                    // other result fields stay null.
                    return new LogisticsResult2(data.Value<string>("tracking_no"), null, null, null, packageCode, null, null, null);
                }
                throw new Exception(Helper.GetErrorMessage(jo));
            }
            catch (Exception e )
            {
                
                // Both error replies and transport failures reach the caller as a plain Exception
                // carrying only the message.
                throw new Exception(e.Message);
            }
        }

        private string GetTrackJsonStr(string packageCode)
        {
            var param = new { orderCode = packageCode };
            return JsonConvert.SerializeObject(param);            
        }

        /// <summary>
        /// Nothing prints without a usable login; otherwise the package codes are passed to the
        /// label dialog, and its DialogResult becomes the return value.
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {   
            Helper.Company = Company;
            if (Helper.ValidationLogin() == true)
            {
                List<string> list = new List<string>();
                foreach (var package in packageList)
                {
                    list.Add(package.PackageCode);
                }
                return new PrintLabels(list.ToArray()).ShowDialog() == true;
            }
            return false;
        }

        public void Dispose()
        {

        }
    }

}
