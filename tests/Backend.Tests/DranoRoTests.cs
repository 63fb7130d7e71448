/*
 * Exercises QueryTrackNumber.GetTrackNumber, which posts a JSON tracking request for a stored
 * PostAccountId and reads the carrier's reply into an out value. A listener on a free loopback
 * port receives the requests, because WebRequest.DefaultWebProxy routes every request to it. A
 * background thread records each URL and body into _calls and answers with _answer. Dispose
 * restores the proxy and stops the listener.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DranoRo;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 019 DranoRo. The plug-in class implements ILogistics4, whose SetAccouct takes a WPF Window,
    /// so Mono cannot load it (SubmitSingle builds and reads its call inside it); the tracking query's
    /// request and reply (QueryTrackNumber, which the plug-in's QueryLogisticsInfo calls) are run here.
    /// The carrier is a listener on 127.0.0.1 reached through WebRequest.DefaultWebProxy.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class DranoRoTests : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// One (RawUrl, body) pair per request; through the proxy, RawUrl is the absolute URL.
        /// </summary>
        readonly List<Tuple<string, string>> _calls = new List<Tuple<string, string>>();
        string _answer = "";

        public DranoRoTests()
        {
            // Binding port 0 lets the system choose a free port; stopping the probe frees it for
            // the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The + wildcard matches the carrier's host name that the proxied request carries.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // Process-wide, which is why this class shares the DefaultWebProxy collection with the
            // other listener tests.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks for the next request; throws once Dispose stops the listener, and
                    // only that case is swallowed below.
                    var ctx = _listener.GetContext();
                    var body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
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
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
        }

        [Fact]
        public void TrackingQuery_SendsTheBillAndOrderTypeAndTakesTheFirstSuccess()
        {
            // The top-level statusCode is success and returnDatas holds a failed entry before a
            // successful one. The value built comes from the success entry, its trackNumber then
            // its corpBillid: RU1,C9.
            _answer = "{\"statusCode\":\"success\",\"returnDatas\":[{\"statusCode\":\"fail\",\"message\":\"m1\"},{\"statusCode\":\"success\",\"corpBillid\":\"C9\",\"customerNumber\":\"A1\",\"trackNumber\":\"RU1\"}]}";
            string value;

            // PostAccountId as the create jobs store it: carrier bill, channel code, order type.
            Assert.True(QueryTrackNumber.GetTrackNumber("C9,CH1,2", out value, LogisticsCompany.SUD, new[] { "ID", "PW", "" }));

            Assert.Equal("RU1,C9", value);
            var call = _calls.Single();
            Assert.Equal("http://carrier-b.example/PostInterfaceService?method=searchOrderTracknumber", call.Item1);
            // The body is plain JSON. It holds the account's first two fields under openapi, the
            // third field of PostAccountId as interface_type, and its first field as the bill to
            // look up.
            var json = JObject.Parse(call.Item2);
            Assert.Equal("ID", (string)json["openapi"]["login_name"]);
            Assert.Equal("PW", (string)json["openapi"]["passwd"]);
            Assert.Equal("2", (string)json["interface_type"]);
            Assert.Equal("C9", (string)json["corpBillidDatas"][0]["corpBillid"]);
        }

        [Fact]
        public void TrackingQuery_RefusedByTheCarrierGivesFalseWithItsMessage()
        {
            // A top-level fail with an empty returnDatas: the call returns false and the out value
            // begins with the carrier's message.
            _answer = "{\"statusCode\":\"fail\",\"message\":\"账号错误\",\"returnDatas\":[]}";
            string value;

            Assert.False(QueryTrackNumber.GetTrackNumber("C9,CH1,2", out value, LogisticsCompany.SUD, new[] { "ID", "PW", "" }));
            Assert.StartsWith("账号错误", value);
        }
    }
}
