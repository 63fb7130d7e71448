/*
 * Adapter that plugs the overseas-warehouse service into the ILogistics2 contract. Order creation
 * is handed to the LogisticsOrders batch window, and tracking lookup posts a JSON request to the
 * service's getDeliveryOrder operation. Before any network call it checks stored credentials
 * through Helper.Verification, which may prompt the user. The customer id and token read from
 * LogisticsClientHelper fill the query string of the Helper.FourPXSeasUri template.
 */
using System;
using System.Text;
using JSON.GTA.API.Contract;
using System.Collections.ObjectModel;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System.Windows;
using JSON.GTA.ControlLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JSON.GTA.Logistics.FourPXOverseas
{
    public class FourPXOverseasLogistics : ILogistics2
    {
        /// <summary>
        /// This enum value is also the key under which credentials are saved and read, so the login
        /// dialog and the queries share one stored pair.
        /// </summary>
        public LogisticsCompany Company { get { return LogisticsCompany.FourPXEms; } }

        /// <summary>
        /// 自动创建物流订单
        /// </summary>
        /// <param name="datas"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Returns true only when the batch window closes with a true DialogResult, which
            // happens once every order has been submitted and removed.
            return LogisticsOrders.ShowDialog(datas, type);
        }

        /// <summary>
        /// 查询物流信息
        /// </summary>
        /// <param name="package"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // Verification returns true at once when a two-part credential is stored; otherwise it
            // shows the login dialog, and a cancelled dialog ends here with an exception.
            if (!Helper.Verification())
            {
                throw new UnlicensedException("请先输入4PX海外仓授权信息");
            }

            using (var client = new System.Net.WebClient())
            {
                string returnMessage = null;
                //body 数据
                string body = string.Format("{0}\"referenceCode\": \"{1}\"{2}", "{", package.PackageCode, "}");

                try
                {
                    // auth[0] fills the customerId slot and auth[1] the token slot of the URI
                    // template, with "getDeliveryOrder" as the operation name.
                    var auth = LogisticsClientHelper.Read(LogisticsCompany.FourPXEms);
                    client.Headers["Content-Type"] = "application/json";
                    var data = client.UploadData(string.Format(Helper.FourPXSeasUri, "getDeliveryOrder", auth[0], auth[1]), "POST"
                        , System.Text.Encoding.UTF8.GetBytes(body));
                    returnMessage = System.Text.Encoding.UTF8.GetString(data);
                }
                catch (Exception ex)
                {
                    // Any transport failure is rethrown as a plain Exception that carries only the
                    // original message.
                    throw new Exception(ex.Message);
                }

                if (returnMessage != null)
                {
                    //接收信息处理
                    JObject reusltObj = JObject.Parse(returnMessage);
                    int errorCode = reusltObj.Value<int>("errorCode");
                    string errorMsg = reusltObj.Value<string>("errorMsg");
                    // Success needs both a zero errorCode and an empty or whitespace errorMsg; any
                    // other combination throws with both values included.
                    if (errorCode == 0 && string.IsNullOrWhiteSpace(errorMsg))
                    {
                        var data = reusltObj.Value<JObject>("data");
                        if (data != null)
                        {
                            //获取4px单号
                            string trackingNumber = data.Value<string>("shippingNumber");
                            // The shippingNumber field becomes the tracking number; if the
                            // response has no data object the method returns null rather than
                            // throwing.
                            return new LogisticsResult2(trackingNumber, null);
                        }
                        else
                            return null;
                    }
                    else
                    {
                        throw new Exception(string.Format("获取物流信息出错，errorCode={0},errorMsg={1}", errorCode, errorMsg));
                    }

                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 获得物流标签
        /// </summary>
        /// <param name="packageList"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }
}
