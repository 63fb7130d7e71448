/*
 * Implements ILogistics2 for TELBEDEX. Order creation is handed to the LogisticsOrders dialog.
 * Tracking posts a JSON body holding the package code to a remote service and returns the shipping
 * number from its reply.
 */
using System;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.TELBEDEX
{
    public class TELBEDEXLogistics : ILogistics2, IDisposable
    {
        /// <summary>
        /// 名称标记
        /// </summary>
        public LogisticsCompany Company
        {
            get
            {
                return LogisticsCompany.TELBEDEX;
            }
        }
        /// <summary>
        /// 创建物流信息列表
        /// </summary>
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Returns whatever the dialog reports; the shop type is passed straight through.
            return LogisticsOrders.ShowDialog(datas, type);
        }

        /// <summary>
        /// 追踪接口明细状态
        /// </summary>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // The braces are passed as arguments because literal braces in a format string would
            // need escaping. Package code ABC gives {"referenceCode": "ABC"}.
            string result = null, _param = string.Format("{1}\"referenceCode\": \"{0}\"{2}", package.PackageCode, "{", "}");
            // Without valid authorization no request is sent and an UnlicensedException is thrown.
            if (Helper.Verification())
            {
                using (WebClient webclient = new WebClient())
                {
                    try
                    {
                        // The one stored value is the key; it fills the URI's placeholder and the
                        // method follows it, as in the create requests.
                        string[] authorization = LogisticsClientHelper.Read(LogisticsCompany.TELBEDEX);
                        webclient.Headers["Content-Type"] = "application/json";
                        // Both the request body and the reply are handled as UTF-8.
                        result = Encoding.UTF8.GetString(webclient.UploadData(string.Format(Helper.FourPXSeasUri, authorization[0]) + "/getDeliveryOrder", "POST", Encoding.UTF8.GetBytes(_param)));
                    }
                    catch (Exception ex)
                    {
                        // Network and key-read errors surface as a plain Exception that carries
                        // only the message.
                        throw new Exception(ex.Message);
                    }
                    if (result != null)
                    {
                        var jq = JObject.Parse(result);
                        var errorCode = jq.Value<int>("errorCode");
                        var errorMsg = jq.Value<string>("errorMsg");
                        // Success needs errorCode 0 and a blank errorMsg; any other reply throws
                        // with both values. A success reply without a data object falls through to
                        // the null return.
                        if (errorCode == 0 && string.IsNullOrWhiteSpace(errorMsg))
                        {
                            var info = jq.Value<JObject>("data");
                            if (info != null)
                            {
                                // Only the shipping number is returned, and the second result
                                // argument is null.
                                string shipNum = info.Value<string>("shippingNumber");
                                return new LogisticsResult2(shipNum, null);
                            }
                        }
                        else
                        {
                            throw new Exception(string.Format("获取物流信息出错，errorCode={0},errorMsg={1}", errorCode, errorMsg));
                        }
                    }
                }
            }
            else { throw new UnlicensedException("请先输入4PX海外仓授权信息"); }
            return null;
        }
        /// <summary>
        /// 获取物流打印Lable
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList,ShopType type)
        {
            return false;
        }


        public void Dispose()
        {

        }
    }
}
