/*
 * Implements ILogistics2 for one company. Order creation goes to a dialog, while tracking-number
 * lookup and label printing post JSON to the company's HTTP API. Both API calls first ensure
 * stored credentials through Helper.ValidationLogin. They then wrap the two credentials and a
 * query object in an ApiRequest, post it with WebClient to the URI template filled with the method
 * name, and read the reply's ack field. The constructor writes the company to the static
 * Helper.Company, which every Helper call and the login dialog depend on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.ShunYouNew
{
    public class ShunYouNewLogistics : ILogistics2
    {
        public LogisticsCompany Company { get; set; }

        public ShunYouNewLogistics(LogisticsCompany company)
        {
            Company = company;
            // Helper is static, so the most recently constructed instance decides the company for
            // all helper calls.
            Helper.Company = company;
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Returns false without opening the dialog when no order has both a receiver and a
            // country.
            if (datas.Where(d => d.Receiver != null && d.Receiver.Country != null).ToArray().Length == 0)
                return false;

            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                var auth = Helper.GetCusPas();
                string num = package.PostAccountId;
                // The request carries a single id, the package's PostAccountId, in the tracking
                // query list.
                using (var webClient = new WebClient())
                {
                    string json =
                        JsonConvert.SerializeObject(new ApiRequest<string, string, TrackingNumberQuery<ArrayList>>(auth[0], auth[1],
                                                                                        new TrackingNumberQuery<ArrayList>(
                                                                                            new ArrayList {num})));
                    webClient.Headers["Content-Type"] = "application/json";
                    JObject resultObjects = JObject.Parse(Encoding.UTF8.GetString(webClient.UploadData(string.Format(Helper.CreadOrderUri(), "getPackagesTrackingNumber"), Encoding.UTF8.GetBytes(json))));
                    // On success only the first result entry is used: it shows a message and
                    // returns that entry's tracking number and order number.
                    if(resultObjects["ack"].Value<string>()=="success")
                    {
                        foreach ( JToken dataR in resultObjects["data"]["resultList"].Value<JArray>())
                        {
                            string onlyCode = dataR.Value<string>("orderNo");
                            string newNum = dataR.Value<string>("trackingNumber");
                            MessageBoxHelper.ShowMessage("获取成功");
                            return new LogisticsResult2(newNum, null, 0, null, onlyCode);
                        }
                    }
                    else
                    {
                        // A failed ack becomes an exception whose text joins the code and message
                        // as code:message.
                        string errorCode = resultObjects["errorCode"].Value<string>();
                        string errorMsg = resultObjects["errorMsg"].Value<string>();
                        throw new Exception(errorCode+":"+errorMsg);
                    }
                }
            }
            // Reached when the login is not completed.
            throw new Exception("请先登录后，再更新物流信息！");
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // Only packages with a non-blank PostAccountId are requested; the others are skipped
            // without a message.
            var Labels = new List<string>();
            foreach (LogisticsPackage package in packageList)
            {
                if (!string.IsNullOrWhiteSpace(package.PostAccountId))
                {
                    Labels.Add(package.PostAccountId);
                }
            }
            if (Helper.ValidationLogin())
            {
                var auth = Helper.GetCusPas();
                // The label query holds the collected ids plus the two integer arguments 0 and 1,
                // passed as they stand.
                string json =
                    JsonConvert.SerializeObject(new ApiRequest<string, string, LabelQuery<ArrayList, int, int>>(auth[0], auth[1],
                                                                                              new LabelQuery<ArrayList, int, int>
                                                                                                  (new ArrayList(Labels),
                                                                                                   0, 1)));
                using (var webClient = new WebClient())
                {
                    webClient.Headers["Content-Type"] = "application/json";
                    JObject objdata = JObject.Parse(Encoding.UTF8.GetString(webClient.UploadData(string.Format(Helper.CreadOrderUri(), "getPackagesLabel"),Encoding.UTF8.GetBytes(json))));
                    if (objdata["ack"].Value<string>() == "success")
                    {
                       JObject datas = objdata["data"].Value<JObject>();
                       // The document URI is read once from data, and it is the one offered for
                       // opening.
                       string fileUri = datas["labelPath"].Value<string>();
                        foreach (JToken dataR in datas["resultList"].Value<JArray>())
                        {
                            // The first entry with success status ends the loop: the user may open
                            // the document, and the method returns true. Each failed entry before
                            // it shows its own code and message.
                            if (dataR.Value<string>("processStatus") == "success")
                            {
                                if (MessageBoxHelper.ConfirmYesNo("提示", "是否打开文档？"))
                                {
                                    ProcessHelper.OpenUri(fileUri);
                                }
                                return true;
                            }
                            else
                            {
                                string errorCode = dataR.Value<string>("errorCode");
                                string errorMsg = dataR.Value<string>("errorMsg");
                                MessageBoxHelper.ShowMessage(errorCode+":"+errorMsg);
                            }
                        }
                    }
                    else
                    {
                        // A request-level failure is shown to the user rather than thrown, unlike
                        // in the tracking lookup.
                        string errorCode = objdata["errorCode"].Value<string>();
                        string errorMsg = objdata["errorMsg"].Value<string>();
                        MessageBoxHelper.ShowMessage(errorCode + ":" + errorMsg);
                    }
                }
            }
            // False covers a declined login, a failed ack, and a reply that has no successful
            // entry.
            return false;
        }

        /// <summary>
        /// Nothing to release; each WebClient is disposed in its own using block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
