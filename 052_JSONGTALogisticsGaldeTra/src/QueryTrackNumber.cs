/*
 * Requests the tracking number for one order from a remote logistics service. GetJson wraps the
 * order id with the access token from Common.Current, and GetTrackNumber posts it to the address
 * formed by inserting getOrderTrackingNo into Common.GetSubmitUri(), reducing the JSON reply to a
 * success flag plus one output string.
 */
namespace JSON.GTA.Logistics.GaldeTra
{
    using System.Collections;
    using System.Net;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class QueryTrackNumber
    {
        /// <summary>
        /// Returns true with value as TrackingNo and OrderID joined by a comma, e.g. T1 and O1 give
        /// "T1,O1"; otherwise false with the service's ErrorMessage, a fetch-again-later notice, or
        /// the WebException message. Other exceptions are not caught.
        /// </summary>
        public static bool GetTrackNumber(string orderId, out string value)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                    client.Headers["SOAPAction"] = "";
                    var result = client.UploadString(string.Format(Common.GetSubmitUri(), "getOrderTrackingNo"), GetJson(orderId));

                    if (result != null)
                    {
                        var o = JObject.Parse(result);
                        // Result is read before Status is checked, and both branches index its
                        // first entry, so every reply needs a non-empty Result array.
                        var array = o["Result"].Value<JArray>();
                        if (o["Status"].Value<string>() == "success")
                        {
                            var trackingno = array[0].Value<string>("TrackingNo");
                            var rorderid = array[0].Value<string>("OrderID");
                            value = trackingno + "," + rorderid;
                            return true;
                        }
                        else
                        {
                            value = array[0].Value<string>("ErrorMessage");
                        }
                    }
                    else
                    {
                        value = "稍后重新获取！";
                    }

                    return false;
                }
            }
            catch (WebException error)
            {
                value = error.Message;
                return false;
            }
        }

        // 获取Token上传格式
        private static string GetJson(string orderId)
        {
            // Serializes to {"AccessToken":token, "OrdersList":[{"ThirdPartyCode":orderId}]}, a
            // one-element list.
            var tokeninfo = new
            {
                AccessToken = Common.Current.LableToken,
                OrdersList = new ArrayList()
            };
            var orderList = new
            {
                ThirdPartyCode = orderId
            };
            tokeninfo.OrdersList.Add(orderList);
            return JsonConvert.SerializeObject(tokeninfo);
        }
    }
}
