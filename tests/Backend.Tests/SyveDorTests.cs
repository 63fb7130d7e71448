/*
 * Runs the plug-in's tracking query and order conversion through the carrier clients against a
 * local HttpListener. The constructor takes a free loopback port, starts the listener and a Serve
 * thread, and then points the process-wide default proxy at it. Every request that uses the
 * default proxy therefore lands in Serve, which records method, URL and body. Serve answers GETs
 * with a fixed time stamp and every other request with _answer. The query test checks the
 * signature built from that time stamp and the error message for a failing return value. The
 * conversion test compares two companies' rules on one order.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Extensions;
using JSON.GTA.Logistics.SyveDor;
using JSON.LogisticsDock;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 037 SyveDor: every job goes through 059's carrier clients. The query and label jobs start with
    /// AccountHelper.ValidationLogin, whose body names the account window, so Mono cannot compile them;
    /// the query they make (the client the plug-in's company maps to, with the account the account
    /// window saves) runs here against a listener on 127.0.0.1 reached through the default proxy.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class SyveDorTests : IDisposable
    {
        /// <summary>
        /// The prefix uses "+", so proxied requests are accepted whatever host their URL names.
        /// </summary>
        readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Kept so Dispose can restore the process-wide proxy that other test classes use.
        /// </summary>
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Method, raw URL and body of each request, added by Serve's thread under a lock.
        /// </summary>
        readonly List<Tuple<string, string, string>> _calls = new List<Tuple<string, string, string>>();
        /// <summary>
        /// Body returned for non-GET requests; each test sets it before calling.
        /// </summary>
        string _answer = "";

        public SyveDorTests()
        {
            // Binding port 0 lets the system choose a free port. The probe stops at once so the
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Through a proxy the request line carries the full URL, so RawUrl holds the carrier's
            // address, as checked below.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            // A background thread, so a GetContext still blocked at the end does not keep the
            // process alive.
            new Thread(Serve) { IsBackground = true }.Start();
            // Set only after the listener runs, so no request goes to a closed port.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        /// <summary>
        /// Handles one request at a time until the listener stops. Stop makes GetContext throw; the
        /// filter swallows that case and ends the thread, while exceptions raised during listening
        /// are not caught here.
        /// </summary>
        void Serve()
        {
            try
            {
                while (true)
                {
                    var ctx = _listener.GetContext();
                    // The whole body is read before it is recorded, so POST JSON can be parsed
                    // afterwards.
                    var body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (_calls) _calls.Add(Tuple.Create(ctx.Request.HttpMethod, ctx.Request.RawUrl, body));
                    // Every Niumen call first GETs the server's time stamp.
                    byte[] bytes = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod == "GET" ? "{\"ReturnValue\":5000}" : _answer);
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Closing the response completes it for the client.
                    ctx.Response.Close();
                }
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
        }

        /// <summary>
        /// The proxy is restored before the listener stops, so later requests do not go to a closed
        /// port.
        /// </summary>
        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
        }

        /// <summary>
        /// Returns uppercase hex without dashes; the assertion below compares ignoring case.
        /// </summary>
        static string Md5(string text)
        {
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        [Fact]
        public void TrackingQuery_SignsWithTheSavedAccountAndTakesTheFirstRecord_OrReportsTheError()
        {
            // As the account window saves it for the company the plug-in is registered under.
            LogisticsClientHelper.Save(LogisticsCompany.Jax, "1001", "KEY7");
            // Two records are returned; the query must take the first, RU001.
            _answer = "{\"ReturnValue\":1,\"RecList\":[{\"cNo\":\"RU001\"},{\"cNo\":\"RU002\"}]}";
            try
            {
                var api = LogisticsApi.CreateLogisticsService(LogisticsCompany.Jax.ToEmun<LogisticsCompanyLDO>(), false);
                var result = api.QueryLogisticsInfo(AccountHelper.GetAccountLDO(LogisticsCompany.Jax), "PK1");

                Assert.Equal("RU001", result.TrackNo);
                var post = _calls.Single(c => c.Item1 == "POST");
                // Because the request went through the proxy, RawUrl is the absolute carrier URL
                // rather than just a path.
                Assert.Equal("http://www.cosex.example/cgi-bin/EmsData.dll?DoApp", post.Item2);
                var json = JObject.Parse(post.Item3);
                Assert.Equal("1001", (string)json["icID"]);
                Assert.Equal("PK1", (string)json["cqNum"]);
                // 5000 is the time stamp the GET returned. The signature is therefore MD5 of
                // "10015000KEY7": the account id, the time stamp and the key joined in that order.
                Assert.Equal(Md5("1001" + "5000" + "KEY7"), (string)json["MD5"], StringComparer.OrdinalIgnoreCase);

                // A failing return value: the query throws an Exception carrying the client's
                // message for that value instead of returning a result.
                _answer = "{\"ReturnValue\":-2}";
                Assert.Equal("记录不存在，操作失败", Assert.Throws<Exception>(() => api.QueryLogisticsInfo(AccountHelper.GetAccountLDO(LogisticsCompany.Jax), "PK1")).Message);
            }
            finally
            {
                // Runs whether or not the asserts pass, so the saved account does not leak into
                // other tests.
                File.Delete(Path.Combine(LogisticsHelper.SettingPath, string.Format("Client{0}.txt", (int)LogisticsCompany.Jax)));
            }
        }

        [Fact]
        public void Order_ConvertsPerCompanyRules()
        {
            // The receiver name contains double quotes, and one product line has 2 units at 2.5.
            var order = new LogisticsOrder2
            {
                Number = "A1",
                Receiver = new LogisticsReceiver { Name = "Ivan \"V\"", Street1 = "Lenina 1", City = "Moscow", Postcode = "101000", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2("线上发货", "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { SkuCode = "S1", SkuProperties = "Red", ProductId = "P1", TradeNameEn = "Cup", Quantity = 2, DeclareValue = 2.5 } }),
            };

            // The same order is converted for two companies, each with its own post-area text.
            var esnyf = order.ConverterToNiumenLDO(LogisticsCompany.ESNYF, "2区");
            var america = order.ConverterToNiumenLDO(LogisticsCompany.AmericaSZZBFiveK, "无分区");

            Assert.Equal(NiumenItemType.General, esnyf.NiumenItemType);
            Assert.Equal(NiumenItemType.PostalParcel, america.NiumenItemType);
            // Each double quote becomes a space: "Ivan \"V\"" turns into "Ivan  V ", with two
            // spaces after Ivan.
            Assert.Equal("Ivan  V ", esnyf.Contact);
            // The tracking number in OldLogistics is not carried into the converted order.
            Assert.Null(esnyf.TrackingNumber);
            Assert.Equal("2区", esnyf.PostArea);
            var product = esnyf.ProductList.Single();
            // For ESNYF the declared value is set to 15 and marked as edited, while the other
            // company keeps the product's 2.5.
            Assert.Equal(15M, product.DeclareValue);
            Assert.True(product.IsEditDeclareValue);
            // Distribution joins the SKU and its properties with a pipe.
            Assert.Equal("S1|Red", product.Distribution);
            Assert.Equal(2.5M, america.ProductList.Single().DeclareValue);
        }
    }
}
