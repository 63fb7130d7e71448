/*
 * Tests the carrier's tracking query and saved account against an HttpListener on a free loopback
 * port, which is reached by pointing WebRequest.DefaultWebProxy at it. Serve records the URL,
 * SOAPAction header and body of each request in _calls and replies with whatever _answer and
 * _status the test set beforehand. The constructor snapshots the process-wide proxy and the
 * company's saved account, and Dispose restores both. The xUnit collection runs these tests one at
 * a time with any others that change the same proxy.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.ZENRIRO;
using Newtonsoft.Json.Linq;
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
    /// 056 ZENRIRO. The plug-in class implements ILogistics4, whose SetAccouct takes a WPF Window,
    /// so Mono cannot load it; its tracking query is run here at what it calls: Common's account
    /// for the company, then QueryTrackNumber's ServiceEntrance call. The carrier is a listener on
    /// 127.0.0.1 reached through WebRequest.DefaultWebProxy.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class ZENRIROTests : IDisposable
    {
        /// <summary>
        /// Namespace of the SOAP request elements; the assertions look up each element through it.
        /// </summary>
        static readonly XNamespace T = "http://tempuri.org/";

        readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the proxy in place
        /// before the test replaced it.
        /// </summary>
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<string[]> _calls = new List<string[]>();
        /// <summary>
        /// Null means no account file existed, and Dispose then deletes the file instead of saving
        /// it back.
        /// </summary>
        readonly string[] _saved = LogisticsClientHelper.Read(LogisticsCompany.GTA_ZENRIRO);
        /// <summary>
        /// Read afresh for each request, so a test that sets only _status gets an empty body.
        /// </summary>
        string _answer = "";
        int _status = 200;

        public ZENRIROTests()
        {
            // Port 0 makes the OS choose a free port; the probe is stopped so the HttpListener can
            // bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "+" host matches any Host header, which lets proxied requests meant for the
            // carrier's own host reach this listener.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // Set after Start so the first proxied request finds the listener already up.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks until a request arrives, and throws once Dispose stops the listener.
                    var ctx = _listener.GetContext();
                    var body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (_calls) _calls.Add(new[] { ctx.Request.RawUrl, ctx.Request.Headers["SOAPAction"], body });
                    byte[] bytes = Encoding.UTF8.GetBytes(_answer);
                    // The status must be set before the body is written, because writing sends the
                    // headers.
                    ctx.Response.StatusCode = _status;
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
            if (_saved == null)
                File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.GTA_ZENRIRO + ".txt"));
            else
                LogisticsClientHelper.Save(LogisticsCompany.GTA_ZENRIRO, _saved);
        }

        [Fact]
        public void TrackingQuery_SendsTheSavedAccountToServiceEntranceAndJoinsTheNumbers()
        {
            Common.Current.Company = LogisticsCompany.GTA_ZENRIRO;
            Common.Current.SetAccount("TOKEN-1", "KEY-1", "ID-1");
            // The JSON reply sits as text inside ServiceEntranceResult within a SOAP envelope.
            _answer = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ServiceEntranceResponse xmlns=\"http://tempuri.org/\"><ServiceEntranceResult>"
                + "{\"success\":\"1\",\"data\":{\"shipping_method_no\":\"LX123CN\",\"refrence_no\":\"SO-1\"}}</ServiceEntranceResult></ServiceEntranceResponse></soap:Body></soap:Envelope>";
            string value;

            // As QueryLogisticsInfo does: the account saved for the company, then the query.
            Assert.True(Common.Current.GetAccount(LogisticsCompany.GTA_ZENRIRO));
            Assert.True(QueryTrackNumber.GetTrackNumber("SO-1", LogisticsCompany.GTA_ZENRIRO, out value));

            // The expected value is shipping_method_no and refrence_no joined by a comma:
            // "LX123CN" + "," + "SO-1".
            Assert.Equal("LX123CN,SO-1", value);
            var call = _calls.Single();
            // Because the request went through a proxy, RawUrl holds the absolute URL rather than
            // just the path.
            Assert.Equal("http://203.0.113.10:8080/webservice/PublicService.asmx", call[0]);
            Assert.Equal("http://tempuri.org/ServiceEntrance", call[1]);
            var request = XDocument.Parse(call[2]).Descendants(T + "ServiceEntrance").Single();
            Assert.Equal("TOKEN-1", (string)request.Element(T + "appToken"));
            Assert.Equal("KEY-1", (string)request.Element(T + "appKey"));
            Assert.Equal("gettrackingnumber", (string)request.Element(T + "serviceMethod"));
            // paramsJson is JSON carried as XML text, and its order_code must be the order number
            // passed to GetTrackNumber.
            Assert.Equal("SO-1", (string)JObject.Parse((string)request.Element(T + "paramsJson"))["order_code"]);
        }

        [Fact]
        public void TrackingQuery_FailureReplyGivesFalseAndNoNumbers()
        {
            Common.Current.Company = LogisticsCompany.GTA_ZENRIRO;
            _answer = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ServiceEntranceResponse xmlns=\"http://tempuri.org/\"><ServiceEntranceResult>"
                + "{\"success\":\"0\",\"cnmessage\":\"no order\",\"enmessage\":\"no order\"}</ServiceEntranceResult></ServiceEntranceResponse></soap:Body></soap:Envelope>";
            string value;

            Assert.False(QueryTrackNumber.GetTrackNumber("SO-1", LogisticsCompany.GTA_ZENRIRO, out value));
            // With success "0", the out value is empty rather than cnmessage or enmessage.
            Assert.Equal(string.Empty, value);
        }

        [Fact]
        public void TrackingQuery_ServerErrorGivesFalseWithItsMessage()
        {
            Common.Current.Company = LogisticsCompany.GTA_ZENRIRO;
            // A 500 with an empty body is expected to yield false, with an error text that
            // contains the status code.
            _status = 500;
            string value;

            Assert.False(QueryTrackNumber.GetTrackNumber("SO-1", LogisticsCompany.GTA_ZENRIRO, out value));
            Assert.Contains("500", value);
        }

        [Fact]
        public void Account_WithNothingSavedIsClearedAndRefused()
        {
            Common.Current.Company = LogisticsCompany.GTA_ZENRIRO;
            Common.Current.SetAccount("TOKEN-1", "KEY-1", "ID-1");
            // Removing the file after SetAccount checks that GetAccount refuses the account and
            // clears AccountId, even when an account is already held in memory.
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.GTA_ZENRIRO + ".txt"));

            Assert.False(Common.Current.GetAccount(LogisticsCompany.GTA_ZENRIRO));
            Assert.False(Common.Current.CheckAccount());
            Assert.Equal("", Common.Current.AccountId);
        }
    }
}
