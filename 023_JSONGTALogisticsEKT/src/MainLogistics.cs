/*
 * Implements ILogistics2 for one LogisticsCompany by passing order creation to the CreateOrder
 * dialog and querying tracking data from the web service. Because Helper.Company is static and
 * shared, the constructor and every method that builds a dialog or a request set it to this
 * instance's company first. QueryLogisticsInfo posts a SOAP callService request, built by
 * CreatePostData from a JSON parameter string and the stored appKey/appToken, to Helper.GetUri. It
 * then reads the response envelope's text as JSON and takes the tracking number and shipping
 * method from the top level or from the data field.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Text;
using System.Xml;

namespace JSON.GTA.Logistics.EKT
{
    public class MainLogistics : ILogistics2, IDisposable
    {
        public MainLogistics(LogisticsCompany company)
        {
            Helper.Company = company;
            this.Company = company;
        }

        public LogisticsCompany Company { get; }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Assigned again in case another instance changed the shared Company since this one
            // was constructed.
            Helper.Company = Company;
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            Helper.Company = Company;
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                // Hand-built JSON: PackageCode ABC123 gives {"reference_no":"ABC123"}, which
                // CreatePostData places in paramsJson for the getOrderByRefCode service.
                string data = "{" + string.Format("\"reference_no\":\"{0}\"", package.PackageCode) + "}";
                // Request and response are both UTF-8. The body is posted as text/xml to the
                // endpoint chosen by sandbox mode and Company.
                var result = Encoding.UTF8.GetString(client.UploadData(Helper.GetUri(), Encoding.UTF8.GetBytes(CreatePostData("getOrderByRefCode", data))));
                if (!string.IsNullOrWhiteSpace(result))
                {
                    var xmlDocumne = new XmlDocument();
                    // With no resolver set, LoadXml does not fetch any external DTDs or entities
                    // named in the response.
                    xmlDocumne.XmlResolver = null;
                    xmlDocumne.LoadXml(result);
                    // InnerText joins every text node of the SOAP response, so the JSON reply is
                    // whatever text the envelope carries.
                    var op = JObject.Parse(xmlDocumne.InnerText);
                    // Only an ask of exactly "Success" is treated as success. Any other value
                    // becomes an exception carrying Error.errCode and errMessage.
                    if (op.Value<string>("ask").CompareTo("Success") == 0)
                    {
                        try
                        {
                            // A top-level tracking_no takes precedence and is returned with no
                            // shipping method.
                            var trackNum = op.Value<string>("tracking_no");
                            if (!string.IsNullOrWhiteSpace(trackNum))
                            {
                                return new LogisticsResult2(trackNum, null);
                            }
                            else
                            {
                                // If data is not an object, for example an array, reading it
                                // throws, and the catch below takes over.
                                var dataObject = op.Value<JObject>("data");
                                return new LogisticsResult2(dataObject.Value<string>("tracking_no"), dataObject.Value<string>("shipping_method"));
                            }
                        }
                        catch (Exception)
                        {
                            // Array form: the first entry supplies the tracking number and
                            // shipping method. A missing or empty array becomes a retry-later
                            // exception.
                            var rs = op.Value<JArray>("data");
                            if (rs == null || rs.Count == 0) throw new Exception("获取失败,稍后再试!");
                            return new LogisticsResult2(rs[0].Value<string>("tracking_no"), rs[0].Value<string>("shipping_method"));
                        }
                    }
                    else
                    {
                        var err = op.Value<JObject>("Error");
                        throw new Exception(string.Format("errorCode:{0}；errMessage:{1}", err.Value<string>("errCode"), err.Value<string>("errMessage")));
                    }
                }
                else
                {
                    throw new Exception("调用创建订单接口返回为空,请联系技术稍后再试");
                }
            }
        }

        /// <summary>
        /// Builds an Envelope containing callService, which holds paramsJson (only when content is
        /// non-blank), appToken, appKey and service, in that order. WriteElementString escapes each
        /// value as element content, so quotes and ampersands in the JSON are written as XML text.
        /// </summary>
        private string CreatePostData(string method, string content = null)
        {
            using (var xmlOfPost = new System.IO.StringWriter())
            {
                var writerOfPost = XmlWriter.Create(xmlOfPost);
                writerOfPost.WriteProcessingInstruction("xml", @"version=""1.0"" encoding=""utf-8""");
                writerOfPost.WriteStartElement("SOAP-ENV", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writerOfPost.WriteAttributeString("xmlns", "ns1", null, "http://www.example.org/Ec/");
                // Passing a null namespace with the SOAP-ENV prefix resolves to the envelope
                // namespace declared above. ns1 on the next element resolves through the xmlns:ns1
                // attribute written on the Envelope.
                writerOfPost.WriteStartElement("SOAP-ENV", "Body", null);

                writerOfPost.WriteStartElement("ns1", "callService", null);

                var info = LogisticsClientHelper.Read(Company);

                //写入参数
                if (!string.IsNullOrWhiteSpace(content))
                {
                    CreateXmlElement(writerOfPost, "paramsJson", content);
                }
                CreateXmlElement(writerOfPost, "appToken", info[1]);
                CreateXmlElement(writerOfPost, "appKey", info[0]);
                CreateXmlElement(writerOfPost, "service", method);
                // The three end calls close callService, Body and Envelope, in that order.
                writerOfPost.WriteEndElement();//ns1:callService

                //写入结尾固定格式
                writerOfPost.WriteEndElement();//"</SOAP-ENV:Body></SOAP-ENV:Envelope>"
                writerOfPost.WriteEndElement();
                // Flush and Close push the buffered output into the StringWriter before ToString
                // reads it.
                writerOfPost.Flush();
                writerOfPost.Close();
                return xmlOfPost.ToString();
            }
        }

        private void CreateXmlElement(XmlWriter writer, string name, string value)
        {
            writer.WriteElementString(name, value);
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
        }
    }
}
