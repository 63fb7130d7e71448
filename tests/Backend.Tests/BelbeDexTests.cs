/*
 * Runs the carrier plug-in's tracking query against a local HttpListener.
 * WebRequest.DefaultWebProxy points at the listener, so requests meant for the carrier's host land
 * there. A background thread records each request's URL and body in _calls and answers with
 * whatever _answer holds, which each test sets before calling the plug-in. The account saved for
 * the company is captured at construction and overwritten by the tests. Dispose puts that account
 * back or removes it, and restores the old proxy.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.BelbeDex;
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
    /// 042 BelbeDex: the plug-in (ILogistics2, registered per carrier) answers the tracking query
    /// through QueryTrackNumber with the account saved under its own company. The carrier is a
    /// listener on 127.0.0.1 reached through WebRequest.DefaultWebProxy.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class BelbeDexTests : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<Tuple<string, string>> _calls = new List<Tuple<string, string>>();
        /// <summary>
        /// Null means no account was saved before, and Dispose then deletes the settings file
        /// instead of restoring it.
        /// </summary>
        readonly string[] _saved = LogisticsClientHelper.Read(LogisticsCompany.广州明悦);
        string _answer = "";

        public BelbeDexTests()
        {
            // Port 0 lets the system pick a free port; the probe is stopped to release that port
            // for the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The + host wildcard accepts any Host header, which proxied requests carry as the
            // carrier's name rather than 127.0.0.1.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives and throws once Dispose stops the
                    // listener; the filter swallows only that case.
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
            if (_saved == null)
                File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.广州明悦 + ".txt"));
            else
                LogisticsClientHelper.Save(LogisticsCompany.广州明悦, _saved);
        }

        [Fact]
        public void TrackingQuery_SendsTheCompanysAccountAndBillAndReadsTheTrackingNumber()
        {
            LogisticsClientHelper.Save(LogisticsCompany.广州明悦, "C-7", "TOKEN-1");
            _answer = "<?xml version=\"1.0\" encoding=\"utf-8\"?><GetBillidServiceResponse><Ack>true</Ack><billid>RR1CN</billid><corpbillid>CB9</corpbillid></GetBillidServiceResponse>";

            var result = new BelbeDexLogistics(LogisticsCompany.广州明悦).QueryLogisticsInfo(new LogisticsPackage { PostAccountId = "CB9", PackageCode = "P1" }, default(JSON.GTA.API.Contract.ShopType));

            Assert.Equal("RR1CN", result.TrackingNumber);
            Assert.Equal("CB9", result.PostAccountId);
            // Exactly one request went out, and because it came through a proxy its RawUrl is the
            // full carrier URL rather than a path.
            var call = _calls.Single();
            Assert.Equal("http://carrier-gzmy.example/PostOrderInterface?method=getBillidByCorpBillid", call.Item1);
            var request = XDocument.Parse(call.Item2).Root;
            Assert.Equal("GetBillidServiceRequest", request.Name.LocalName);
            Assert.Equal("TOKEN-1", (string)request.Element("authtoken"));
            Assert.Equal("C-7", (string)request.Element("clientid"));
            Assert.Equal("CB9", (string)request.Element("GetBillidArray").Element("corpbillid"));
        }

        [Fact]
        public void TrackingQuery_RaisesTheCarriersError()
        {
            LogisticsClientHelper.Save(LogisticsCompany.广州明悦, "C-7", "TOKEN");
            // With Ack false, the text of the Errror element, spelled as here, is what the test
            // expects as the exception message.
            _answer = "<GetBillidServiceResponse><Ack>false</Ack><Errror>单号不存在</Errror></GetBillidServiceResponse>";
            var plugin = new BelbeDexLogistics(LogisticsCompany.广州明悦);

            // Assert.Throws matches the exact type, so the plug-in must throw a plain Exception,
            // not a subclass.
            Assert.Equal("单号不存在", Assert.Throws<Exception>(() => plugin.QueryLogisticsInfo(new LogisticsPackage { PostAccountId = "CB9" }, default(JSON.GTA.API.Contract.ShopType))).Message);
        }
    }
}
