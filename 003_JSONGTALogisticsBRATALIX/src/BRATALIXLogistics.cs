/*
 * Connects the shared logistics contract to an order-creation dialog and a remote label service.
 * CreateOrders opens the dialog only when at least one order has a receiver with a country.
 * GetPrintLabels first makes sure a client account is stored, prompting for one if not. It then
 * posts the packages' tracking numbers as JSON and opens the label address the service returns.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using Newtonsoft.Json;
using System.Net;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.BRATALIX
{
    /// <summary>
    /// 物流服务
    /// </summary>
    public class BRATALIXLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.BRATALIX; }
        }
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // An order counts only when both its receiver and that receiver's country are set. If
            // none qualifies, the dialog is never shown and false is returned.
            var items = datas.Where(t =>  t.Receiver != null && t.Receiver.Country != null).ToArray();
            if (items.Length == 0)
                return false;
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            throw new Exception("单号不存在");
        }
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                using (WebClient MyWebClient = new WebClient())
                {
                    var account = Helper.GetClientAccount();
                    // Index 1 of the stored pair is sent as app_token and index 0 as key. The
                    // orderlist property is read-only, but the ArrayList it holds can still be
                    // filled.
                    var labelRequest = new { app_token = account[1], key = account[0], method = "getLabel", version = 1, orderlist = new ArrayList() };
                    foreach (var checkError in packageList)
                    {
                        labelRequest.orderlist.Add(checkError.TrackingNumber);
                    }

                    // UploadData sends the UTF-8 JSON body as a POST, and the response bytes are
                    // decoded back as UTF-8.
                    string LabelString = Encoding.UTF8.GetString(MyWebClient.UploadData(Helper.printTypeUri, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(labelRequest))));
                    var result = JObject.Parse(LabelString);
                    int status = result["status"].Value<int>();
                    string errorMessage = result["errormsg"].Value<string>();

                    // A positive status means success. Any other status throws with the service's
                    // errormsg text.
                    if (status > 0)
                    {
                        string printUrl = result["printurl"].Value<string>();
                        Uri printUri;
                        // The printurl is opened only if it is an absolute http or https address.
                        if (!Uri.TryCreate(printUrl, UriKind.Absolute, out printUri)
                            || (printUri.Scheme != Uri.UriSchemeHttp && printUri.Scheme != Uri.UriSchemeHttps))
                        {
                            throw new Exception("标签地址无效：" + printUrl);
                        }
                        ProcessHelper.OpenUri(printUrl);
                        return true;
                    }
                    throw new Exception(errorMessage);
                }
            }
            // Reached only when no account is stored and the account prompt was not confirmed.
            return false;
        }

        public void Dispose()
        {

        }
    }
}
