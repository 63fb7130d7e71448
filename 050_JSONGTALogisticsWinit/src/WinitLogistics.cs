/*
 * Connects this carrier to the ILogistics2 contract, reporting itself as LogisticsCompany.WEST.
 * Creating orders opens the CreateOrder dialog and returns its result. Querying looks up a
 * parcel's final tracking number over HTTP, and printing opens the PrintLabels window for the
 * packages' PostAccountId values. The class holds no state, so Dispose has nothing to release.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Text;

namespace JSON.GTA.Logistics.Winit
{
    public class WinitLogistics: ILogistics2, IDisposable
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.WEST; }
        }


        /// <summary>
        /// All order creation happens inside the dialog; the return value is whatever
        /// CreateOrder.ShowDialog reports.
        /// </summary>
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {

            var result = CreateOrder.ShowDialog(datas, type);
            return result;
        }

        /// <summary>
        /// 获取物流运单号
        /// </summary>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package,  ShopType type)
        {
            
            // Sends a GET to the configured URL plus "/parcels/" and the package's PostAccountId,
            // with an Authorization header. On a Succeeded reply, a TrackingNoProcessResult code
            // of Processing throws a retry-later message, Error throws the reply's own message,
            // and any other code returns FinalTrackingNumber with no channel name. An unsuccessful
            // reply throws with its Error code and message, and an empty reply also throws.
            using (WebClient wc = new WebClient())
            {
                var accounts = Helper.GetAccount();
                wc.Headers["Content-Type"] = "application/json";
                wc.Headers["Authorization"]=Helper.GetAuthorization();
                try
                {
                    var resultStr = Encoding.UTF8.GetString(wc.DownloadData(Helper.GetUrl()+"/parcels/"+package.PostAccountId));
                    if (!string.IsNullOrWhiteSpace(resultStr)) {
                        var json = JObject.Parse(resultStr);
                        if (json.Value<bool>("Succeeded"))
                        {
                            var data = json.Value<JObject>("Data");
                           var status= data.Value<JObject>("TrackingNoProcessResult").Value<string>("Code");
                           if (status == "Processing")
                            {
                                throw new Exception("正在分配订单号，请稍后重试");
                            }
                            else if (status == "Error")
                           {
                               throw new Exception(data.Value<JObject>("TrackingNoProcessResult").Value<string>("Message"));
                           }
                           else
                            {
                               return new LogisticsResult2(data.Value<string>("FinalTrackingNumber"), null);
                            }
                        }else{
                             var Code = json.Value<JObject>("Error").Value<string>("Code");
                             var Message = json.Value<JObject>("Error").Value<string>("Message");
                            throw new Exception(string.Format("Code:{0},Message:{1}",Code,Message)); 
                        }
                        
                    }
                    else
                    {
                        throw new Exception("货物物流信息无效，请重试或联系客服");
                    }
                }
                catch (Exception exception)
                {
                    throw new Exception(exception.Message);

                }
            }
            
        }

        /// <summary>
        /// Returns false without opening anything when the login check fails or no packages are
        /// given. Otherwise it returns true only when the label window closes with DialogResult
        /// true.
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            if (Helper.ValidationLogin()) {
                List<string> mailnoList = new List<string>();
                foreach (LogisticsPackage package in packageList)
                {
                    mailnoList.Add(package.PostAccountId);
                }
                if (mailnoList.Count >= 1)
                {
                    return new PrintLabels(mailnoList.ToArray()).ShowDialog() == true;
                }
            }
            return false;
        }


        public void Dispose()
        {

            
        }
    }
}
