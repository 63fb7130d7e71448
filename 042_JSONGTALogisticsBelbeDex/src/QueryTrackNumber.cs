/*
 * Looks up the carrier's bill id for one order id by posting a GetBillidServiceRequest to the
 * getBillidByCorpBillid method. It reports the outcome through a bool and an out string. On
 * success the string is "billid,corpbillid"; otherwise it holds the service's error text, a retry
 * message or the WebException message.
 */
using System.Linq;
using System.Text;
using System.Net;
using System.Xml;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.BelbeDex
{ 
    public class QueryTrackNumber
    {
        /// <summary>
        /// strs supplies clientid at index 0 and authtoken at index 1. Only WebException is caught,
        /// so an unparseable response lets the XmlException from LoadXml reach the caller.
        /// </summary>
        public static bool GetTrackNumber(string orderId, out string value, LogisticsCompany company, string[] strs)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "";
                    var xml = new StringBuilder();
                    xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    xml.Append("<GetBillidServiceRequest>");
                    xml.AppendFormat("<authtoken>{0}</authtoken>", strs[1]);
                    xml.AppendFormat("<clientid>{0}</clientid>", strs[0]);
                    xml.Append("<GetBillidArray>");
                    xml.AppendFormat("<corpbillid>{0}</corpbillid>", orderId);
                    xml.Append("</GetBillidArray>");
                    xml.Append("</GetBillidServiceRequest>");
                    var resultUrl = string.Format(Common.GetSubmitUri(company), "getBillidByCorpBillid");
                    string result = client.UploadString(resultUrl, xml.ToString());
                    if (result != null)
                    {
                        var reXml = new XmlDocument();
                        reXml.XmlResolver = null;
                        reXml.LoadXml(result);
                        if (reXml.GetElementInnerText("Ack") == "true")
                        {
                            string billid = reXml.GetElementInnerText("billid");
                            string corpbillid = reXml.GetElementInnerText("corpbillid");
                            // The two values are joined with a comma, so billid B1 and corpbillid
                            // O1 give "B1,O1".
                            value = billid + "," + corpbillid;
                            return true;
                        }
                        else
                        {
                            // A failed Ack returns false with the text of the Errror element.
                            value = reXml.GetElementInnerText("Errror");
                            return false;
                        }
                    }
                    else
                    {
                        value = "请稍后重新获取";
                        return false;
                    }
                }
            }
            catch (WebException ex)
            {
                value = ex.Message;
                return false;
            }
        }
    }
}
