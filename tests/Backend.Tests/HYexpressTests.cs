/*
 * Tests for HY_express. The first test sends a label request through Helper.ExecMethod to an
 * HttpListener that acts as the default proxy and records, for each request, the raw URL, the
 * SOAPAction header and the body. The second test builds an HYOrder from a LogisticsOrder2 and
 * checks its defaults and validation messages. The constructor finds a free port, starts the
 * listener and its serving thread, and only then swaps the proxy. Dispose restores the proxy and
 * then stops the listener, which ends the serving thread.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.HY_express;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 032 HY_express: create and labels are dialogs; the label window posts its GetLabelInfo through
    /// Helper.ExecMethod (ServiceEntrance SOAP), run here against a listener reached through
    /// WebRequest.DefaultWebProxy, with the order rules the create dialog checks.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class HYexpressTests : IDisposable
    {
        /// <summary>
        /// This is the namespace of the SOAP body elements, used to find ServiceEntrance and its
        /// children in the posted XML.
        /// </summary>
        static readonly XNamespace T = "http://tempuri.org/";

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Each entry holds the raw URL, the SOAPAction header and the body, in that order; the
        /// assertions index them 0, 1 and 2.
        /// </summary>
        readonly List<string[]> _calls = new List<string[]>();
        /// <summary>
        /// Every request gets this same text, so a test sets it before making its call.
        /// </summary>
        string _answer = "";

        public HYexpressTests()
        {
            // Binding port 0 makes the OS choose a free loopback port, and stopping the probe
            // releases that port for the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "+" host matches any host name. Requests sent through a proxy name the carrier's
            // host, not the loopback address.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            // The thread is a background thread, so it cannot keep the test process alive after
            // the run.
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    var ctx = _listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // Through a proxy the request line holds the absolute URL, so RawUrl is the
                    // carrier's full address, which the test compares against.
                    lock (_calls) _calls.Add(new[] { ctx.Request.RawUrl, ctx.Request.Headers["SOAPAction"], body });
                    byte[] bytes = Encoding.UTF8.GetBytes(_answer);
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
        }

        [Fact]
        public void LabelRequest_GoesThroughServiceEntranceAndReturnsItsResult()
        {
            // The carrier's JSON sits as text inside ServiceEntranceResult, and ExecMethod hands
            // that text back, as the last assertion shows.
            _answer = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><ServiceEntranceResponse xmlns=\"http://tempuri.org/\">"
                + "<ServiceEntranceResult>{\"success\":\"1\",\"data\":[{\"lable_file\":\"http://203.0.113.10/label.pdf\"}]}</ServiceEntranceResult>"
                + "</ServiceEntranceResponse></s:Body></s:Envelope>";
            var label = new GetLabelInfo
            {
                listorder = new List<ObtainOrderInfo> { new ObtainOrderInfo { reference_no = "ORDER-1" } },
                configInfo = new ConfigInfo { lable_file_type = "2", lable_paper_type = "1", lable_content_type = "4" },
            };

            var reply = Helper.ExecMethod("TOKEN", "KEY", "getnewlabel", Helper.ObjectToJson(label));

            var call = _calls.Single();
            Assert.Equal("http://203.0.113.10/webservice/PublicService.asmx", call[0]);
            // The SOAPAction header value includes its surrounding quotes.
            Assert.Equal("\"http://tempuri.org/ServiceEntrance\"", call[1]);
            var sent = XDocument.Parse(call[2]).Descendants(T + "ServiceEntrance").Single();
            Assert.Equal("TOKEN", (string)sent.Element(T + "appToken"));
            Assert.Equal("KEY", (string)sent.Element(T + "appKey"));
            Assert.Equal("getnewlabel", (string)sent.Element(T + "serviceMethod"));
            // paramsJson is a JSON document carried as the text of an XML element, so it is parsed
            // a second time.
            var json = JObject.Parse((string)sent.Element(T + "paramsJson"));
            Assert.Equal("ORDER-1", (string)json["listorder"][0]["reference_no"]);
            Assert.Equal("4", (string)json["configInfo"]["lable_content_type"]);
            Assert.Equal("http://203.0.113.10/label.pdf", (string)JObject.Parse(reply)["data"][0]["lable_file"]);
        }

        [Fact]
        public void Order_DefaultsWeightAndCargoTypeAndNeedsAReceiver()
        {
            // The source gives no weight, an empty receiver name, and both Tel and Mobile.
            var order = new HYOrder(new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = "", Tel = "123", Mobile = "555-0100", Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2("LX001CN", "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { SkuCode = "A1", Quantity = 2 } }),
            });

            // With no weight on the source, the order falls back to 0.2 and cargo type key 4.
            Assert.Equal(0.2f, order.Order_weight);
            Assert.Equal(4, order.Mail_cargo_type.Key);
            // Mobile is preferred over Tel for the consignee's phone.
            Assert.Equal("555-0100", order.Consignee_telephone);
            // The product line gets the unit PCE by default.
            Assert.Equal("PCE", order.ContainProduct.Single().Unit.Value);
            // The empty receiver name makes the order report "不能为空", and the product line reports
            // the same text.
            Assert.Equal("不能为空", order.Error);
            Assert.Equal("不能为空", order.ContainProduct.Single().Error);
        }
    }
}
