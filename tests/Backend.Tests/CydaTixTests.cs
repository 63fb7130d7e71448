/*
 * Holds EmsCarrierServer and the CydaTix tests that use it. EmsCarrierServer is a local HTTP
 * listener installed as WebRequest.DefaultWebProxy that records each carrier request and replies
 * through its Answer callback. Each test constructs MainLogistics with the carrier domain, sets
 * Answer, calls LogisticsBLL.CreateCurrent() to query or submit with the account the test
 * constructor saves, and then inspects the recorded requests. Request bodies are JSON carrying the
 * account id, a timestamp and an MD5 over id, timestamp and key. The submit path first asks for a
 * waybill number and only then posts the order.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.CydaTix;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// A carrier server on 127.0.0.1 reached through WebRequest.DefaultWebProxy: it records every
    /// request and answers with Answer. Disposing restores the proxy. Used by the tests of the EMS
    /// system plug-ins 007, 024 and 035.
    /// </summary>
    internal sealed class EmsCarrierServer : IDisposable
    {
        public sealed class Call
        {
            /// <summary>
            /// Method, raw URL and body of one recorded request.
            /// </summary>
            public string Method, Url, Body;
        }

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<Call> _calls = new List<Call>();

        /// <summary>
        /// Public and replaceable so a test can choose the reply per request; the default answers
        /// with an empty body.
        /// </summary>
        public Func<Call, string> Answer = c => "";

        public EmsCarrierServer()
        {
            // Port 0 makes the OS choose a free loopback port, which is read and released for the
            // HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // Installed only after the listener and its thread are running. The setting is
            // process-wide, hence the DefaultWebProxy collection on the test classes.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        /// <summary>
        /// Returns a copy taken under the lock, so a test can index it while the serving thread
        /// keeps appending.
        /// </summary>
        public Call[] Calls { get { lock (_calls) return _calls.ToArray(); } }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // Throws once Dispose stops the listener. The exception filter swallows it
                    // only then, which ends the thread.
                    var ctx = _listener.GetContext();
                    var call = new Call
                    {
                        Method = ctx.Request.HttpMethod,
                        Url = ctx.Request.RawUrl,
                        Body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd(),
                    };
                    string answer;
                    lock (_calls)
                    {
                        _calls.Add(call);
                        // Answer runs under the lock right after the request is recorded, so it
                        // sees one request at a time and can inspect the body to decide its reply.
                        answer = Answer(call);
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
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
            // The old proxy comes back before the listener stops, so nothing else is routed to a
            // closing port.
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
        }
    }

    /// <summary>
    /// 035 CydaTix: the plug-in is built with the carrier's domain; the tracking query (RecList) and
    /// the order submission behind the create dialog run in LogisticsBLL without a window. The
    /// account is the one InputClientAccount saves (under AJXEMS).
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class CydaTixTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the fake server and proxy are in
        /// place before the account is saved.
        /// </summary>
        readonly EmsCarrierServer _server = new EmsCarrierServer();
        const string Domain = "cydatix.example";

        public CydaTixTests()
        {
            // Saves account id 123 and key KEY-1; every signature asserted below is computed from
            // these two values.
            LogisticsClientHelper.Save(LogisticsCompany.AJXEMS, "123", "KEY-1");
        }

        public void Dispose()
        {
            _server.Dispose();
            // Removes the account file the constructor's save leaves in the settings folder, named
            // after the company's numeric value.
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.AJXEMS + ".txt"));
        }

        static string Md5(string text)
        {
            // Lower-case hex of the MD5 of the UTF-8 bytes, the form the MD5 field is compared
            // against.
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        /// <summary>The signature every request carries: MD5 of id + timestamp + key.</summary>
        static void AssertSigned(JObject body, string requestName)
        {
            Assert.Equal(requestName, (string)body["RequestName"]);
            Assert.Equal(123, (int)body["icID"]);
            // The expected hash is rebuilt from the timestamp the request itself carries. For
            // example, TimeStamp 1700 gives the MD5 of "1231700KEY-1".
            Assert.Equal(Md5("123" + (long)body["TimeStamp"] + "KEY-1"), (string)body["MD5"]);
        }

        static LogisticsOrder2 Order(string trackingNumber)
        {
            // The receiver name holds double quotes to check that they survive the JSON body; the
            // submit tests pass a null tracking number.
            return new LogisticsOrder2
            {
                Number = "SO-1",
                Receiver = new LogisticsReceiver { Name = "Ann \"Lee\"", Street1 = "1 Main St", Street2 = "Apt 4", City = "Moscow", Province = "MO", Postcode = "101000", Tel = "123", Mobile = "456", Country = new Country2("RU", "俄罗斯联邦", "Russian Federation") },
                OldLogistics = new LogisticsResult2(trackingNumber),
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[]
                {
                    new LogisticsProduct2 { SkuCode = "A1", Quantity = 2, DeclareValue = 5, DeclareWeight = 0.3, TradeNameCn = "杯子", TradeNameEn = "Cup" },
                }),
            };
        }

        // MainLogistics.QueryLogisticsInfo first calls Helper.ValidationLogin, whose body names the
        // account window, so under Mono (no WPF) the query is run from LogisticsBLL, with the
        // address the plug-in builds from its domain.

        [Fact]
        public void QueryLogisticsInfo_PostsASignedRecListQueryAndReturnsTheFirstNumber()
        {
            // Two records come back, and the query keeps only the first cNo.
            _server.Answer = c => "{\"ReturnValue\":1,\"RecList\":[{\"cNo\":\"RR001CN\"},{\"cNo\":\"RR002CN\"}]}";
            // Constructed for its effect: it is what lets Helper.GetDomainUrls build the address
            // below from the domain.
            new MainLogistics(false, "CydaTix", Domain);

            var result = LogisticsBLL.CreateCurrent().QueryLogisticsInfo("TN-1", Helper.GetDomainUrls("doApp").Single(), Helper.GetClientAccount());

            Assert.Equal("RR001CN", result.TrackingNumber);
            var call = _server.Calls.Single();
            // This is the doApp address built from the domain. It is recorded in absolute form
            // because the request reached the listener through the proxy.
            Assert.Equal("http://cydatix.example/cgi-bin/EmsData.dll?DoApp", call.Url);
            var body = JObject.Parse(call.Body);
            AssertSigned(body, "RecList");
            // The tracking number being queried is sent as cqNum.
            Assert.Equal("TN-1", (string)body["cqNum"]);
        }

        [Fact]
        public void QueryLogisticsInfo_IsStampedWithTheCurrentUnixTime()
        {
            _server.Answer = c => "{\"ReturnValue\":1,\"RecList\":[{\"cNo\":\"RR001CN\"}]}";
            new MainLogistics(false, "CydaTix", Domain);
            // Taken before the call, so a timestamp in Unix milliseconds from the current clock
            // falls between now and one minute later.
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

            LogisticsBLL.CreateCurrent().QueryLogisticsInfo("TN-1", Helper.GetDomainUrls("doApp").Single(), Helper.GetClientAccount());

            Assert.InRange((long)JObject.Parse(_server.Calls.Single().Body)["TimeStamp"], now, now + 60000);
        }

        [Fact]
        public void QueryLogisticsInfo_ReportsTheCarriersErrorCode()
        {
            // A failing ReturnValue; the test expects the plug-in's message for this code as the
            // exception text.
            _server.Answer = c => "{\"ReturnValue\":-731}";
            new MainLogistics(false, "CydaTix", Domain);

            var ex = Assert.Throws<Exception>(() => LogisticsBLL.CreateCurrent().QueryLogisticsInfo("TN-1", Helper.GetDomainUrls("doApp").Single(), Helper.GetClientAccount()));

            Assert.Equal("MD5 错误，不匹配", ex.Message);
        }

        [Fact]
        public void SubmitOrder_GetsAWaybillNumberFirstThenSendsTheOrderUnderIt()
        {
            new MainLogistics(false, "CydaTix", Domain);
            // The same Answer serves both steps. A body naming DoGetNo gets waybill W100, and
            // anything else gets the submit reply whose ErrList carries RR100CN.
            _server.Answer = c => c.Body.Contains("DoGetNo")
                ? "{\"ReturnValue\":1,\"cNo\":\"W100\"}"
                : "{\"ReturnValue\":1,\"OK\":1,\"ErrList\":[{\"cNo\":\"RR100CN\",\"cMess\":\"\"}]}";
            var order = new Order(Order(null)) { EMSKIND = "E邮宝" };

            Assert.True(LogisticsBLL.CreateCurrent().SubmitOrder(order, "http://cydatix.example/cgi-bin/EmsData.dll?DoApp", Helper.GetClientAccount()));

            var calls = _server.Calls;
            var getNo = JObject.Parse(calls[0].Body);
            AssertSigned(getNo, "DoGetNo");
            Assert.Equal("E邮宝", (string)getNo["cEmsKind"]);
            // Unlike the waybill request, the order body is URL-encoded, so it is decoded before
            // it is parsed.
            var submit = JObject.Parse(HttpUtility.UrlDecode(calls[1].Body));
            AssertSigned(submit, "PreInputSet");
            var rec = submit["RecList"][0];
            // The waybill number from the first call becomes the record's cNum, and the host order
            // number becomes cRNo.
            Assert.Equal("W100", (string)rec["cNum"]);
            Assert.Equal("SO-1", (string)rec["cRNo"]);
            // The destination sent is not the full Chinese country name given in the receiver.
            Assert.Equal("俄罗斯", (string)rec["cDes"]);
            Assert.Equal("Ann \"Lee\"", (string)rec["cReceiver"]);
            // The two address lines are joined with a slash, and so are the two phone numbers.
            Assert.Equal("1 Main St/Apt 4", (string)rec["cRAddr"]);
            Assert.Equal("123/456", (string)rec["cRPhone"]);
            Assert.Equal("Cup", (string)rec["GoodsList"][0]["cxGoodsA"]);
            // Weight is the declared weight times the quantity: 0.3 × 2 = 0.6.
            Assert.Equal(0.6, (double)rec["fWeight"]);
            Assert.Equal("{A1:2}", (string)rec["cTransNote"]);
            Assert.True(order.IsSubmitted);
            // On success the order is marked submitted. Its NewLogistics takes the tracking number
            // from ErrList and the shipping way from EMSKIND.
            Assert.Equal("RR100CN", order.Source.NewLogistics.TrackingNumber);
            Assert.Equal("E邮宝", order.Source.NewLogistics.ShippingWay);
        }

        [Fact]
        public void SubmitOrder_SendsTheHsCodeAsText()
        {
            new MainLogistics(false, "CydaTix", Domain);
            _server.Answer = c => c.Body.Contains("DoGetNo")
                ? "{\"ReturnValue\":1,\"cNo\":\"W100\"}"
                : "{\"ReturnValue\":1,\"OK\":1,\"ErrList\":[{\"cNo\":\"RR100CN\",\"cMess\":\"\"}]}";
            var order = new Order(Order(null)) { EMSKIND = "E邮宝" };
            // The code starts with a zero, which would be lost if it were sent as a number.
            order.ContainProducts[0].HsCode = "0901210000";

            Assert.True(LogisticsBLL.CreateCurrent().SubmitOrder(order, "http://cydatix.example/cgi-bin/EmsData.dll?DoApp", Helper.GetClientAccount()));

            var submit = JObject.Parse(HttpUtility.UrlDecode(_server.Calls[1].Body));
            Assert.Equal("0901210000", (string)submit["RecList"][0]["GoodsList"][0]["cxGCodeA"]);
        }

        [Fact]
        public void SubmitOrder_StopsWhenTheChannelHasNoWaybillNumbers()
        {
            new MainLogistics(false, "CydaTix", Domain);
            // A ReturnValue of 0 on the waybill request makes SubmitOrder return false.
            _server.Answer = c => "{\"ReturnValue\":0}";
            var order = new Order(Order(null)) { EMSKIND = "E邮宝" };

            Assert.False(LogisticsBLL.CreateCurrent().SubmitOrder(order, "http://cydatix.example/cgi-bin/EmsData.dll?DoApp", Helper.GetClientAccount()));

            // Only the waybill request was made; the order itself was never posted.
            Assert.Single(_server.Calls);
            Assert.Equal("获取转单号失败，有可能该渠道没有资源或未定义，请联系CydaTix客户！", order.ErrorMessage);
            Assert.False(order.IsSubmitted);
        }
    }
}
