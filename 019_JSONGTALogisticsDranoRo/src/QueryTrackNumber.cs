/*
 * Queries the logistics service for the tracking number of one order and reports it through an out
 * string. GetTrackNumber posts the account and the order id to "searchOrderTracknumber". It
 * returns true with "trackNumber,corpBillid" taken from the first successful entry. A top-level
 * failure or a network error returns false with a message in value, while entry-level failures are
 * collected and thrown.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.DranoRo
{
    /// <summary>
    /// 快递制单查询  接口
    /// </summary>
    public class QueryTrackNumber
    {
        #region 获取运单号,只细单独发快递制单订单类型的，其他类型暂不支持
        /// <summary>
        /// 获取运单号
        /// </summary>
        public static bool GetTrackNumber(string orderId, out string value, LogisticsCompany company,string[] strs)
        {
            // orderId needs at least three comma-separated parts: part 0 is the order id and part
            // 2 goes into the request. With fewer parts an exception is thrown before any request,
            // and because only WebException is caught below, that exception and those thrown
            // inside reach the caller.
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers.Add("Content-Type", "application/xml");
                    var xmlRoot = new QueryTrackNumberServiceRequest(
                 new CheckWord(strs[0], strs[1])
                 , new ArrayList()
                 , orderId.Split(',')[2]
                 );
                    var oid = new CorpBillidData(orderId.Split(',')[0]);
                    xmlRoot.CorpBillidDatas.Add(oid);
                    string xmlStr = JsonConvert.SerializeObject(xmlRoot);
                    value = string.Empty;
                    string result = Encoding.UTF8.GetString(client.UploadData(string.Format(Common.GetSubmitUri(company), "searchOrderTracknumber"), Encoding.UTF8.GetBytes(xmlStr)));
                    if (result != null)
                    {
                        var jsonObj = JObject.Parse(result);
                        if (jsonObj["statusCode"].Value<string>() == "success")
                        {
                            JArray jArray = jsonObj["returnDatas"].Value<JArray>();
                            foreach (var jtern in jArray)
                            {
                                if (jtern.Value<string>("statusCode") == "success")
                                {
                                    var corpBillid = jtern.Value<string>("corpBillid");
                                    var customerNumber = jtern.Value<string>("customerNumber");
                                    var trackNumber = jtern.Value<string>("trackNumber");
                                    // For example, trackNumber "T1" and corpBillid "C1" give value
                                    // "T1,C1"; any later entries are not read.
                                    value = trackNumber + "," + corpBillid;
                                    return true;
                                }
                                else
                                {
                                    // Each failed entry appends its message and a CRLF; if no
                                    // entry succeeds, the joined messages are thrown after the
                                    // loop.
                                    value += jtern.Value<string>("message") + "\r\n";
                                    continue;
                                }
                            }
                            throw new Exception(value);
                        }
                        else
                            value += jsonObj.Value<string>("message") + "此接口只适用于订单类型为【快递制单】的订单";
                    }
                    else
                    {
                        value = "请稍后重新获取";
                        throw new Exception(value);
                    }
                    return false;
                }
            }
            catch (WebException e)
            {
                value = e.Message;
                return false;
            }
        }
        #endregion
    }
}
