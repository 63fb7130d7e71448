/*
 * Builds SOAP calls to the carrier's web service and reads its replies, all keyed on the static
 * Company property, which callers must set before using any other member. GetPostData wraps a
 * service name and JSON parameters in an envelope from CreatePostData, posts it to the address
 * from GetSubUri, and returns the reply's text, which callers parse as JSON and check with
 * IsAskSuccess and GetErrorMessage. Stored credentials come from LogisticsClientHelper.Read, and
 * ValidationLogin falls back to the login window when they are incomplete.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using JSON.GTA.API.Contract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.Imlb2c
{
    public static class Helper
    {
        /// <summary>
        /// Static, so it is shared by every window and logistics instance in the process.
        /// </summary>
        public static LogisticsCompany Company { get; set; }

        /// <summary>
        /// Writes Envelope, Body and callService elements, then paramsJson (omitted when blank),
        /// appToken and appKey from the stored credentials, and service. The three WriteEndElement
        /// calls close callService, Body and Envelope in that order.
        /// </summary>
        private static string CreatePostData(string method, string content = null)
        {
            using (StringWriter sw = new StringWriter())
            {
                XmlWriter writer = XmlWriter.Create(sw);
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                writer.WriteStartElement("SOAP-ENV", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteAttributeString("xmlns", "ns1", null, "http://www.example.org/Ec/");
                writer.WriteStartElement("SOAP-ENV", "Body", null);
                writer.WriteStartElement("ns1", "callService", null);

                // Index 0 is sent as appToken and index 1 as appKey, so the array needs at least
                // two entries.
                string[] cs = LogisticsClientHelper.Read(Company);

                if (!string.IsNullOrWhiteSpace(content))
                {
                    CreateXmlElement(writer, "paramsJson", content);
                }
                CreateXmlElement(writer, "appToken", cs[0]);
                CreateXmlElement(writer, "appKey", cs[1]);
                CreateXmlElement(writer, "service", method);

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.Flush();
                writer.Close();
                return sw.ToString();
            }
        }

        private static void CreateXmlElement(XmlWriter writer, string name, string value)
        {
            writer.WriteElementString(name, value);
        }

        /// <summary>
        /// Posts the envelope as UTF-8 XML and returns the response document's InnerText, the
        /// joined text of all its nodes; callers expect that text to be the service's JSON reply.
        /// </summary>
        public static string GetPostData(string method, string content = null)
        {
            using (WebClient wc = new WebClient())
            {
                string data = CreatePostData(method, content);
           
                wc.Headers["Content-Type"] = "text/xml; charset=utf-8";
                var r = Encoding.UTF8.GetString(wc.UploadData(GetSubUri(), Encoding.UTF8.GetBytes(data)));
                if(string.IsNullOrWhiteSpace(r))
                {
                    // An empty reply is reported as an error naming the company instead of failing
                    // later in the XML parser.
                    throw new Exception(string.Format("返回为空,请联系{0}", Company));
                }
                XmlDocument xml = new XmlDocument();
                // With no resolver, LoadXml fetches no external DTDs or entities referenced by the
                // reply.
                xml.XmlResolver = null;
                xml.LoadXml(r);
                return xml.InnerText;
            }
        }

        public static string[] GetCusPas()
        {
            return LogisticsClientHelper.Read(Company);
        }

        /// <summary>
        /// Credentials count as present only when there are exactly two and both are non-blank;
        /// otherwise the login window is shown and its result decides.
        /// </summary>
        public static bool ValidationLogin()
        {
            var account = GetCusPas();
            if (account != null && account.Length == 2 && string.IsNullOrWhiteSpace(account[0]) == false && string.IsNullOrWhiteSpace(account[1]) == false)
            {
                return true;
            }
            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// A reply counts as successful only when its ask field equals "Success" exactly.
        /// </summary>
        public static bool IsAskSuccess(JObject jo)
        {
            return jo.Value<string>("ask").CompareTo("Success") == 0;
        }

        /// <summary>
        /// Prefers the nested Error object's errCode and errMessage. If both are blank, or reading
        /// them throws because Error is absent, it falls back to the top-level err_code and
        /// message.
        /// </summary>
        public static string GetErrorMessage(JObject jo)
        {
            try
            {
                var error = jo.Value<JObject>("Error");
                var msg = error.Value<string>("errMessage");
                var code = error.Value<string>("errCode");
                if (string.IsNullOrWhiteSpace(msg) &&
                    string.IsNullOrWhiteSpace(code)
                    )
                {
                    return string.Format("code:{0},message:{1}", jo.Value<string>("err_code"), jo.Value<string>("message"));
                }
                return string.Format("code:{0},message:{1}", code, msg);
            }
            catch (Exception)
            {
                return string.Format("code:{0},message:{1}", jo.Value<string>("err_code"), jo.Value<string>("message"));
            }
        }

        /// <summary>
        /// Picks the endpoint by company; for EMS the sandbox setting selects the test or live
        /// address. Any other company gets an empty string.
        /// </summary>
        public static string GetSubUri()
        {
            switch (Company)
            {
                case LogisticsCompany.UPS正业: return "http://api.imlb2c.cn/default/svc/web-service";
                case LogisticsCompany.EMS: return !LogisticsHelper.IsSandBox() ? "http://cpws.ems.com.cn/default/svc/web-service" : "http://106.3.224.246:6280/default/svc/web-service";
                case LogisticsCompany.通达空运: return "http://tongda.yunwms.com/default/svc/web-service";
            }
            return string.Empty;
        } 
    }
}
