/*
 * Plugs a carrier into the ILogistics2 contract. Order creation is handed to a dialog. Tracking
 * lookup is done here: the code posts a hand-built SOAP envelope and reads a JSON payload out of
 * the reply. QueryLogisticsInfo reads the stored account data for Company and passes its first
 * entry as the token to GetTrackingNumber, which only builds the request XML. QueryLogisticsInfo
 * then sends that XML and parses the result. Label printing is not supported, and Dispose has
 * nothing to release.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.CDEKHaiWai
{
    /// <summary>
    /// CDEK物流对象
    /// </summary>
    public class CDEKHaiWaiLogistics : ILogistics2, IDisposable
    {
        /// <summary>
        /// 快递公司
        /// </summary>
        public LogisticsCompany Company
        {
            // Casts a raw number to the enum (166 is CDEK_HaiWai).
            get { return LogisticsCompany.CDEK_HaiWai; }
        }

        /// <summary>
        /// 新建订单
        /// </summary>
        /// <param name="datas">数据集合</param>
        /// <param name="type">订单类型</param>
        /// <returns>bool true(成功),false(避错)</returns>
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Order creation happens entirely in the CreateOrder dialog; its bool result is
            // returned unchanged.
            var dd = CreateOrder.ShowDialog(datas, type);
            return dd;
        }

        /// <summary>
        /// 查询物流信息
        /// </summary>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            LogisticsResult2 result;
            try
            {
                // Element 0 of the stored account data is used as the request token below.
                var logInfo = LogisticsClientHelper.Read(Company);
                using (WebClient wc = new WebClient())
                {
                    // These headers mark the body as a SOAP 1.1 call to the getTrack action; the
                    // envelope itself comes from GetTrackingNumber.
                    wc.Headers["User-Agent"] = "PHP-SOAP/5.6.11";
                    wc.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    wc.Headers["SOAPAction"] = "http://ws.ecpperp.com/ois_server.php/getTrack";
                    var dic = GetTrackingNumber(package.PackageCode, logInfo[0]);
                    var bufferHTTP = wc.UploadData(Helper.Create(), Encoding.UTF8.GetBytes(dic));
                    var data = Encoding.UTF8.GetString(bufferHTTP);
                    var xDoc = new XmlDocument();
                    xDoc.LoadXml(data);
                    // The JSON payload is the text of the first return element; indexing an empty
                    // node list gives null, so a reply without that element fails on the next
                    // line.
                    var temp = xDoc.GetElementsByTagName("return");
                    // Parsing in two steps accepts both a plain JSON object and a JSON string that
                    // itself holds JSON: DeserializeObject yields a JObject or a string, and
                    // ToString of either is the object text that JObject.Parse needs.
                    JObject jObject = JObject.Parse(JsonConvert.DeserializeObject(temp[0].InnerText).ToString());
                    // Value<string> turns a numeric code such as 200 into "200", so numeric and
                    // string codes compare alike.
                    if (jObject["code"].Value<string>() == "200")
                    {
                        var trackCode = jObject["data"].Value<string>("track_no");
                        // A success message box is shown before returning, so this lookup also
                        // touches the UI.
                        MessageBoxHelper.ShowMessage("获取成功");
                        result = new LogisticsResult2(trackCode);
                        return result;
                    }
                    else
                    {
                        var errorCode = jObject["code"].Value<string>();
                        var message = jObject["message"].Value<string>();
                        // Any code other than 200 becomes an exception carrying the service's own
                        // code and message.
                        throw new Exception( string.Format("错误编码:{0} \r\n 错误消息:{1}", errorCode, message));
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, the non-200 case included, reaches the caller as a new plain
                // Exception holding only the original message text.
                throw new Exception(e.Message);
            }
        }




        /// <summary>
        /// 获取跟踪号
        /// </summary>
        public  string GetTrackingNumber(string order_sn, string users)
        {

            // Builds, but does not send, an RPC-encoded SOAP envelope for getTrack with the token
            // and order number as string parameters; the tracking number itself is read from the
            // reply in QueryLogisticsInfo.
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:ns2=\"http://ws.ecpperp.com/soap/ecpp_wsdl\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\"  SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">");
            sb.Append("<SOAP-ENV:Body>");
            sb.Append("<ns1:getTrack>");
            sb.AppendFormat("<token xsi:type=\"xsd:string\">{0}</token>", users);
            sb.AppendFormat("<order_sn xsi:type=\"xsd:string\">{0}</order_sn>", order_sn);
            sb.Append("</ns1:getTrack>");
            sb.Append("</SOAP-ENV:Body>");
            sb.Append("</SOAP-ENV:Envelope>");
            return sb.ToString();
        }

        /// <summary>
        /// Printing is not offered through this interface; each call throws NotSupportedException.
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            throw new NotSupportedException();
        }
           
   
        #region 释放资源
        /// <summary>
        /// The class holds no fields, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion
    }
}
