/*
 * Checks that DradeFen's Helper.Submit turns an order into a form post whose param field carries
 * the order as JSON with the saved account, and that it copies the carrier's reply onto the order.
 * The constructor finds a free port and starts an HttpListener there. A background thread records
 * each request and answers with _answer. WebRequest.DefaultWebProxy is pointed at the listener, so
 * requests to the carrier's address are delivered to it. Dispose restores the proxy, stops the
 * listener and removes the files the test leaves.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DradeFen;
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
using System.Web;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 045 DradeFen (Hualei system). The create job's submit runs through Helper against a listener
    /// on 127.0.0.1 reached through WebRequest.DefaultWebProxy; the windows around it are built, not run.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class DradeFenTests : IDisposable
    {
        /// <summary>
        /// The company the plug-in is built with, whose account file Dispose removes.
        /// </summary>
        const LogisticsCompany Company = LogisticsCompany.HualeiSystem;

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Each request as (RawUrl, body). Requests arrive through a proxy, so RawUrl holds the
        /// full absolute URL, which is why the test compares it with the carrier's whole address.
        /// </summary>
        readonly List<Tuple<string, string>> _calls = new List<Tuple<string, string>>();
        /// <summary>
        /// Body of every reply; a test sets it before the call and the Serve thread reads it.
        /// </summary>
        string _answer = "";

        public DradeFenTests()
        {
            // Binding port 0 makes the system pick a free loopback port; the probe is stopped at
            // once so the HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The + host wildcard accepts any Host header, which a proxied request carries as the
            // carrier's host rather than 127.0.0.1.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // The default proxy is process-wide, so the Collection attribute puts every class that
            // changes it into one xUnit collection and keeps them from running at the same time.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // The plug-in is built with Company and disposed at once before the test runs. The
            // file named by Helper.path is then deleted, so no earlier content reaches the submit.
            new DradeFenLogistics(Company).Dispose();
            File.Delete(Helper.path);
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks until a request comes; once Dispose stops the listener it throws, and
                    // the filter below ends the loop quietly only in that case.
                    var ctx = _listener.GetContext();
                    var body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // The request is recorded before the reply is written, so by the time the
                    // client's call returns, its request is already in _calls.
                    lock (_calls) _calls.Add(Tuple.Create(ctx.Request.RawUrl, body));
                    byte[] bytes = Encoding.UTF8.GetBytes(_answer);
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
        }

        public void Dispose()
        {
            // The process-wide proxy is put back before the listener stops, so later requests from
            // other tests aren't sent to this port.
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, string.Format("Client{0}.txt", (int)Company)));
            File.Delete(Helper.path);
        }

        static DradeFenOrder NewOrder()
        {
            return new DradeFenOrder(new LogisticsOrder2
            {
                Number = "A1",
                DeclareWeight = 0.5,
                Receiver = new LogisticsReceiver { Name = "Ivan", Street = "Lenina 1", City = "Moscow", Province = "MO", Postcode = "101000", Mobile = "79001234567", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[]
                {
                    new LogisticsProduct2 { TradeNameEn = "Cup", TradeNameCn = "杯子", SkuCode = "C-1", Quantity = 2, DeclareValue = 3, DeclareWeight = 0.2 },
                    new LogisticsProduct2 { TradeNameEn = "Hat", TradeNameCn = "帽子", SkuCode = "H-1", Quantity = 1, DeclareValue = 5 },
                }),
            });
        }

        [Fact]
        public void Submit_SendsTheOrderWithTheAccount_AndKeepsTheCarriersOrderNumber()
        {
            // Account fields in the order they are saved; the first two come back below as
            // customer_userid and customer_id.
            LogisticsClientHelper.Save(Company, "U9", "C9", "user", "pw");
            var order = NewOrder();
            order.Channel = new DradeFenChannel { Id = "101", Name = "俄邮挂号" };
            _answer = "{\"ack\":\"true\",\"tracking_number\":\"RR1CN\",\"order_id\":\"9001\"}";
            Assert.True(Helper.Submit(order));

            var call = _calls.Single();
            Assert.Equal("http://203.0.113.72:8082/createOrderApi.htm", call.Item1);
            // The body is form-encoded; its param field holds the order as JSON.
            var json = JObject.Parse(HttpUtility.ParseQueryString(call.Item2)["param"]);
            Assert.Equal("U9", (string)json["customer_userid"]);
            Assert.Equal("C9", (string)json["customer_id"]);
            Assert.Equal("101", (string)json["product_id"]);
            Assert.Equal("A1", (string)json["order_customerinvoicecode"]);
            Assert.Equal("RU", (string)json["country"]);
            // One invoice line per product, in the order's product order.
            Assert.Equal(new[] { "C-1", "H-1" }, json["orderInvoiceParam"].Select(p => (string)p["sku_code"]));

            Assert.True(order.IsSubmitted);
            var result = order.Source.NewLogistics;
            Assert.Equal("RR1CN", result.TrackingNumber);
            Assert.Equal("俄邮挂号", result.ShippingWay);
            Assert.Equal("9001", result.PostAccountId);
            // 11 equals the declared total of NewOrder's products: 2 × 3 for the cup plus 1 × 5
            // for the hat.
            Assert.Equal(11, result.NetPrice);
        }
    }
}
