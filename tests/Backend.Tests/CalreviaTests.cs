/*
 * Runs the carrier service client against a local HTTP listener that poses as the default web
 * proxy, so every SOAP call the client makes lands in this class. The constructor starts the
 * listener and its serving thread before it swaps WebRequest.DefaultWebProxy, and Dispose puts the
 * old proxy back. Serve records each request as URL, SOAPAction and body, then replies with
 * whatever _answer builds. Each test sets _answer, makes one client call, and reads the single
 * recorded request through Call to check what was sent and what the client parsed from the canned
 * reply.
 */
using JSON.GTA.Logistics.Calrevia;
using JSON.GTA.Logistics.Calrevia.Service;
using System;
using System.Collections.Generic;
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
    /// 006 Calrevia: query and SubmitSingle call the carrier's WCF LogisticsService
    /// (BasicHttpBinding over the default proxy) with the account LoginWindow saves.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class CalreviaTests : IDisposable
    {
        /// <summary>
        /// Data-contract namespace of the reply and order entities; A holds the same value as an
        /// XNamespace so the sent order's members can be looked up.
        /// </summary>
        const string Entity = "http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity";
        static readonly XNamespace S = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace T = "http://tempuri.org/";
        static readonly XNamespace A = Entity;

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Each entry is { RawUrl, SOAPAction header, body }. It is locked because Serve appends on
        /// its own thread while the test thread reads.
        /// </summary>
        readonly List<string[]> _calls = new List<string[]>();
        /// <summary>
        /// The default reply is an empty body, so each test replaces it before making its call.
        /// </summary>
        Func<string, string> _answer = b => "";

        public CalreviaTests()
        {
            // Binding to port 0 lets the OS pick a free loopback port, which is read and then
            // released so the HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // The proxy is swapped only once the listener is accepting. The setting is
            // process-wide, which is why the class sits in the DefaultWebProxy collection.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            // Restoring the proxy before stopping the listener keeps later requests from being
            // routed to a port that is closing.
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks until a request arrives. Once Dispose stops the listener this throws,
                    // and the filter below ends the thread quietly only in that case.
                    var ctx = _listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    string answer;
                    lock (_calls)
                    {
                        _calls.Add(new[] { ctx.Request.RawUrl, ctx.Request.Headers["SOAPAction"], body });
                        // The reply is built under the same lock as the record, so _answer handles
                        // one request at a time.
                        answer = _answer(body);
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
        }

        /// <summary>
        /// Single throws unless exactly one request was recorded, so each test that reads Call also
        /// asserts that the client made one call.
        /// </summary>
        string[] Call { get { lock (_calls) return _calls.Single(); } }

        static string Envelope(string body)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        static string Result(string operation)
        {
            // The member elements are in alphabetical order, the data contract serializer's
            // default, so each one is read. The same canned values serve every operation.
            return Envelope("<" + operation + "Response xmlns=\"http://tempuri.org/\"><" + operation + "Result xmlns:a=\"" + Entity + "\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">"
                + "<a:PostAccountAddress>Guangzhou</a:PostAccountAddress><a:PostAccountId>9</a:PostAccountId><a:PostAccountName>bpost</a:PostAccountName>"
                + "<a:ReturnPostOffice>GZ</a:ReturnPostOffice><a:ShippingWay>bpost挂号</a:ShippingWay><a:TrackingNumber>BT001</a:TrackingNumber><a:Weight>0.3</a:Weight>"
                + "</" + operation + "Result></" + operation + "Response>");
        }

        // CalreviaLogistics implements ILogistics4, whose SetAccouct(Window) Mono cannot load without
        // WPF, so its query and submit are run here at the service client they call (Helper.Create()).

        [Fact]
        public void GetLogisticsInfo_SendsTheAccountAndNumberAndReadsTheResult()
        {
            _answer = b => Result("GetLogisticsInfo");

            var result = Helper.Create().GetLogisticsInfo(7, "KEY-1", "SO-1");

            // Through a proxy the request line carries the absolute address, so RawUrl is the full
            // service URL the client targets.
            Assert.Equal("http://203.0.113.10:8099/LogisticsService.svc", Call[0]);
            // SOAPAction is sent quoted and names the contract and the operation.
            Assert.Equal("\"http://tempuri.org/ILogisticsService/GetLogisticsInfo\"", Call[1]);
            // Operation parameters are in the tempuri namespace, unlike the entity members of the
            // reply.
            var request = XDocument.Parse(Call[2]).Descendants(T + "GetLogisticsInfo").Single();
            Assert.Equal("7", (string)request.Element(T + "clientId"));
            Assert.Equal("KEY-1", (string)request.Element(T + "clientAccount"));
            Assert.Equal("SO-1", (string)request.Element(T + "number"));
            Assert.Equal("BT001", result.TrackingNumber);
            Assert.Equal("bpost挂号", result.ShippingWay);
            // The reply text 0.3 comes back as the double 0.3, while PostAccountId stays the
            // string "9".
            Assert.Equal(0.3, result.Weight);
            Assert.Equal("9", result.PostAccountId);
            Assert.Equal("bpost", result.PostAccountName);
            Assert.Equal("GZ", result.ReturnPostOffice);
        }

        [Fact]
        public void CreateOrder_SendsTheOrderInTheServiceNamespace()
        {
            _answer = b => Result("CreateOrder");
            var order = new LogisticsOrder
            {
                Id = "OLD-1",
                ShippingWay = "BPOST",
                Country = "US",
                Quantity = 5,
                SkuCodes = "A1*2、B7*3",
                ProductList = new[] { new LogisticsProduct { Name = "Cup", Quantity = 2, SkuCode = "A1", UnitPrice = 3 } },
            };

            var result = Helper.Create().CreateOrder(7, "KEY-1", order);

            Assert.Equal("\"http://tempuri.org/ILogisticsService/CreateOrder\"", Call[1]);
            // The order parameter itself is in the tempuri namespace but its members are in the
            // entity namespace, so the lookups switch from T to A.
            var sent = XDocument.Parse(Call[2]).Descendants(T + "order").Single();
            Assert.Equal("OLD-1", (string)sent.Element(A + "Id"));
            Assert.Equal("BPOST", (string)sent.Element(A + "ShippingWay"));
            Assert.Equal("A1*2、B7*3", (string)sent.Element(A + "SkuCodes"));
            Assert.Equal(5, (int)sent.Element(A + "Quantity"));
            // Each product is serialized as a LogisticsProduct element inside ProductList.
            var product = sent.Element(A + "ProductList").Element(A + "LogisticsProduct");
            Assert.Equal("Cup", (string)product.Element(A + "Name"));
            Assert.Equal(3.0, (double)product.Element(A + "UnitPrice"));
            Assert.Equal("BT001", result.TrackingNumber);
        }
    }
}
