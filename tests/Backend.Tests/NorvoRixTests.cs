/*
 * Runs the carrier's tracking-number query against a local listener that every WebRequest reaches
 * because the process-wide default proxy points at it. The listener answers each request with
 * whatever Answer last set and logs each raw URL and body in _calls. The constructor also stores
 * the account whose label token the query sends. The named collection keeps test classes that
 * change DefaultWebProxy from running in parallel, and Dispose restores the saved proxy.
 */
using JSON.GTA.Logistics.NorvoRix;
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
    /// 034 NorvoRix. The plug-in class implements ILogistics4, whose SetAccouct takes a WPF Window, so
    /// Mono cannot load it (SubmitSingle and GetPdfLabel are built, not run); the tracking query it calls,
    /// QueryTrackNumber, runs here against a listener on 127.0.0.1 reached through WebRequest.DefaultWebProxy.
    /// The account is the one the login window stores (id, password, and the customer id as label token).
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class NorvoRixTests : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Saved here so that Dispose can put the process-wide proxy back.
        /// </summary>
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<Tuple<string, string>> _calls = new List<Tuple<string, string>>();
        byte[] _answer = new byte[0];

        public NorvoRixTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // A proxied request keeps the remote host in its URL and Host header, so the prefix
            // accepts any host instead of only 127.0.0.1.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // The third argument, TOKEN-1, is the value the query is later checked to send as
            // LbpToken.
            Common.Current.SetAccount("C100", "PW", "TOKEN-1");
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    var ctx = _listener.GetContext();
                    var body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // Through a proxy, RawUrl is the full absolute URL, which is why the test can
                    // assert the remote scheme and host.
                    lock (_calls) _calls.Add(Tuple.Create(ctx.Request.RawUrl, body));
                    // _answer is read when each request arrives, so a test calls Answer before
                    // triggering the query.
                    ctx.Response.OutputStream.Write(_answer, 0, _answer.Length);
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

        void Answer(string text)
        {
            _answer = Encoding.UTF8.GetBytes(text);
        }

        static JObject DataBody(string url)
        {
            // Takes everything after "&data_body=", URL-unescapes it, then Base64-decodes it into
            // UTF-8 JSON. This works only because data_body is the last query parameter.
            string value = Uri.UnescapeDataString(url.Substring(url.IndexOf("&data_body=") + "&data_body=".Length));
            return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(value)));
        }

        [Fact]
        public void TrackingQuery_SendsTokenAndOrderAndTakesTheFirstTransferNumber()
        {
            Answer("{\"displaydetail\":[{\"transfernumber\":\"LX1\"},{\"transfernumber\":\"LX2\"}]}");
            string value;

            // With two entries in displaydetail, only the first transfernumber is returned.
            Assert.True(QueryTrackNumber.GetTrackNumber("W9", out value));

            Assert.Equal("LX1", value);
            var url = _calls.Single().Item1;
            Assert.StartsWith("http://api.jcex.com/JcexJson/api/notify/sendmsg?service=track&", url);
            var body = DataBody(url);
            Assert.Equal("TOKEN-1", (string)body["LbpToken"]);
            Assert.Equal("W9", (string)body["order_id"]);
        }

        [Fact]
        public void TrackingQuery_ErrorReplyThrowsItsText()
        {
            // A reply with an error field instead of tracking details makes the query throw.
            Answer("{\"error\":\"单号不存在\"}");
            string value;

            // Assert.Throws requires the exact type, so the query is checked to throw a plain
            // Exception carrying the reply's error text.
            var ex = Assert.Throws<Exception>(() => QueryTrackNumber.GetTrackNumber("W9", out value));
            Assert.Equal("单号不存在", ex.Message);
        }
    }
}
