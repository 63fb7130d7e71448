/*
 * Runs the Etg56 CXF client against a local HttpListener that the process-wide DefaultWebProxy
 * points at. The reply is a function of the request body, so one test can answer its two
 * operations differently. Each recorded call is { raw URL, body }. The constructor finds a port,
 * starts the listener and its serving thread, and then swaps the proxy. Dispose puts the proxy
 * back and stops the listener. The last test checks Etg56Order locally, with no request.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Etg56;
using JSON.GTA.Logistics.Etg56.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 027 Etg56: create is a dialog and labels open a URL after an account check that names the
    /// login window (Mono cannot load it), so the carrier's CXF service that the create dialog
    /// calls is run here: channels (queryShipType) and a submit (addParcelService, then
    /// forecastByRefNoService). Helper.Create() sets a BasicHttpMessageSecurity, whose constructor
    /// Mono keeps internal, so the client is built on a plain BasicHttpBinding to the same address.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class Etg56Tests : IDisposable
    {
        /// <summary>
        /// The endpoint the client is built on. Requests go through the proxy, so the connection is
        /// made to the listener and not to this host.
        /// </summary>
        const string Address = "http://sys.etg56.com:8880/wb_lc/cxf/ParcelOprWebService?wsdl";
        /// <summary>
        /// Only the operation element is in this namespace. Its children (companyID, pwd,
        /// parcelList, refNos) are looked up with no namespace.
        /// </summary>
        static readonly XNamespace P = "http://cxf.pl/";

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<string[]> _calls = new List<string[]>();
        /// <summary>
        /// The default handler answers every request with an empty body.
        /// </summary>
        Func<string, string> _answer = b => "";

        public Etg56Tests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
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
                    string answer;
                    // The call is recorded and the reply is chosen under the same lock that guards
                    // _calls, which Serve and the tests share across threads.
                    lock (_calls)
                    {
                        _calls.Add(new[] { ctx.Request.RawUrl, body });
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

        static string Reply(string operation, string returns)
        {
            return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ns2:" + operation + "Response xmlns:ns2=\"http://cxf.pl/\">"
                + returns + "</ns2:" + operation + "Response></soap:Body></soap:Envelope>";
        }

        /// <summary>
        /// A new client for each use, on a plain BasicHttpBinding, which sends its requests through
        /// the default web proxy.
        /// </summary>
        static ParcelOprWebServiceClient Client()
        {
            return new ParcelOprWebServiceClient(new BasicHttpBinding(), new EndpointAddress(Address));
        }

        [Fact]
        public void QueryShipType_SendsTheAccountAndReadsTheChannels()
        {
            _answer = b => Reply("queryShipType", "<return><shipCode>EUB</shipCode><shipName>E邮宝</shipName><traceable>1</traceable></return>"
                + "<return><shipCode>PY</shipCode><shipName>平邮</shipName><traceable>0</traceable></return>");

            // This is a single request, so _calls.Single() below finds exactly that one.
            var channels = Client().queryShipType("C01", "PW");

            var request = XDocument.Parse(_calls.Single()[1]).Descendants(P + "queryShipType").Single();
            Assert.Equal("C01", (string)request.Element("companyID"));
            Assert.Equal("PW", (string)request.Element("pwd"));
            // The channels come back in the order of the <return> elements in the reply.
            Assert.Equal(new[] { "EUB", "PY" }, channels.Select(c => c.shipCode));
            Assert.Equal("E邮宝", channels[0].shipName);
        }

        [Fact]
        public void Submit_AddsTheParcelThenForecastsItByReference()
        {
            // A body that names addParcelService gets the add reply. Any other body gets the
            // forecast reply, which carries the tracking number.
            _answer = b => b.Contains("addParcelService")
                ? Reply("addParcelService", "<return><refNo>ORDER-1</refNo><errorCode>0</errorCode><success>true</success></return>")
                : Reply("forecastByRefNoService", "<return><refNo>ORDER-1</refNo><trackingNo>LX001CN</trackingNo><errorCode>0</errorCode><success>true</success></return>");
            var parcel = new parcel { refNo = "ORDER-1", apmethod = "EUB", apname = "John", apdestination = "US", apItemTitle = "A1(Cup)*2", apquantity = 1 };

            var client = Client();
            // The add must come before the forecast: _calls[0] and _calls[1] below depend on this
            // order.
            var added = client.addParcelService("C01", "PW", new[] { parcel });
            var forecast = client.forecastByRefNoService("C01", "PW", new[] { "ORDER-1" });

            var sent = XDocument.Parse(_calls[0][1]).Descendants(P + "addParcelService").Single();
            Assert.Equal("C01", (string)sent.Element("companyID"));
            var sentParcel = sent.Element("parcelList");
            Assert.Equal("ORDER-1", (string)sentParcel.Element("refNo"));
            Assert.Equal("EUB", (string)sentParcel.Element("apmethod"));
            Assert.Equal("A1(Cup)*2", (string)sentParcel.Element("apItemTitle"));
            // The string array goes out as repeated refNos elements, and Single confirms that only
            // one was sent.
            Assert.Equal("ORDER-1", (string)XDocument.Parse(_calls[1][1]).Descendants("refNos").Single());
            Assert.True(added[0].success);
            Assert.Equal("LX001CN", forecast[0].trackingNo);
        }

        [Fact]
        public void Order_KeepsOnlyALatinTrackingNumberAndFallsBackToTheLandline()
        {
            // Builds an order whose earlier tracking number is the argument; the receiver has a
            // landline but no mobile.
            Func<string, Etg56Order> order = tracking => new Etg56Order(new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = "John", Tel = "555-1", Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2(tracking, "ePacket"),
            });

            Assert.Equal("LX001CN", order("LX001CN").Aptracking);
            // A tracking number in Chinese characters is dropped, so Aptracking is null.
            Assert.Null(order("无忧物流").Aptracking);
            // With no mobile, ApTel takes the landline.
            Assert.Equal("555-1", order(null).ApTel);
        }
    }
}
