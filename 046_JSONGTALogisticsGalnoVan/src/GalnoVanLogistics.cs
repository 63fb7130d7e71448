/*
 * Adapts one carrier's web API to the ILogistics2 contract. Order creation is handed to a dialog.
 * A tracking lookup posts an order id to a remote order-search endpoint and maps the JSON reply
 * into a LogisticsResult2. Label printing is not offered. The constructor also stores the company
 * in the static Helper._company, so every instance shares that value and the most recently
 * constructed instance sets it. Credentials are read again through LogisticsClientHelper.Read on
 * every query rather than being kept on the instance.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.GalnoVan;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;

namespace JSON.GTA.Logistics.GalnoVan
{
    public class GalnoVanLogistics : ILogistics2, IDisposable
    {
        /// <summary>
        /// Besides storing the company, this sets the static field that Helper reads, so construct
        /// an instance before calling anything that depends on Helper.
        /// </summary>
        public GalnoVanLogistics(LogisticsCompany company)
        {
            this.Company = company;
            Helper._company = company;
        }

        public LogisticsCompany Company
        {
            get;
            set;
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Passes the whole batch and the shop type to CreateOrder.ShowDialog and returns its
            // result unchanged.
            return CreateOrder.ShowDialog(datas, type);
        }
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            try
            {
                // Maps[0] is sent as customerId and Maps[1] as token. An array with only one entry
                // fails when Maps[1] is read, and that failure comes out of the catch below.
                string[] Maps = LogisticsClientHelper.Read(Company);
                if (Maps == null || Maps.Length == 0)
                {
                    throw new Exception("请先填写账号在进行获取物流信息");
                }
                using (WebClient client = new WebClient())
                {
                    client.Headers["Content-Type"] = "application/json";
                    // The URL is the Helper.Create() prefix followed by the relative search path
                    // and query string. The body is the JSON that GetTrackingNumber builds from
                    // the package's PostAccountId.
                    var msg = client.UploadData(Helper.Create() + string.Format("order/searchSmSalerOrderFinish?customerId={0}&token={1}&language=zh_CN", Maps[0], Maps[1]), Encoding.UTF8.GetBytes(GetTrackingNumber(package.PostAccountId)));
                    JObject result1 = JObject.Parse(Encoding.UTF8.GetString(msg));//字段数组
                    string errorCode = result1["errorCode"].Value<string>();
                    // An errorCode of "0" is the only success case. Any other code becomes an
                    // exception carrying the code and the errorMsg text.
                    if (errorCode == "0")
                    {
                        string custVoucherId = string.Empty, transportNo = string.Empty, orderStatus = string.Empty,
                            motorcadeName = string.Empty, warehouseId = string.Empty, warehouseName = string.Empty
                        , salerOrderId = string.Empty;
                        var jsonInfo = result1["data"].ToString();
                        JArray datasInfo = JArray.Parse(jsonInfo);
                        //遍历结果
                        foreach (JToken item in datasInfo)
                        {
                            custVoucherId = item.Value<string>("custVoucherId");
                            transportNo = item.Value<string>("transportNo");
                            orderStatus = item.Value<string>("orderStatus");
                            motorcadeName = item.Value<string>("motorcadeName");
                            warehouseId = item.Value<string>("warehouseId");
                            warehouseName = item.Value<string>("warehouseName");
                            salerOrderId = item.Value<string>("salerOrderId");
                        }
                        // A message box is shown before returning, so every successful lookup also
                        // gives the user feedback.
                        MessageBoxHelper.ShowMessage("获取成功");
                        return new LogisticsResult2(transportNo, warehouseName, null,null, salerOrderId);
                    }
                    else
                    {
                        string message = result1["errorMsg"].Value<string>();
                        throw new Exception(string.Format("编码:{0} \r\n错误消息:{1}", errorCode, message));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the missing-credentials and server-error cases above, is
                // rethrown as a plain Exception that holds only the message.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 获取物流号
        /// </summary>
        /// <param name="OrderIds"></param>
        /// <returns></returns>
        public string GetTrackingNumber(string OrderIds)
        {
            // The request body is an f<string> built from the id text, serialized with Json.NET.
            var poststr = new f<string>(string.Join(",", OrderIds));
            return JsonConvert.SerializeObject(poststr);
        }
        /// <summary>
        /// 物流面单
        /// </summary>
        /// <param name="packageList"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // This always throws, so callers must not offer label printing for this company.
            throw new NotSupportedException();
        }
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
