/*
 * Provides EccangCarrierServer, an HTTP listener that receives the eccang SOAP calls a plug-in
 * sends through WebRequest.DefaultWebProxy, and uses it to test EKT's tracking query. Each request
 * becomes a Call whose indexer reads a callService parameter from the SOAP body. Answer picks the
 * reply, and Reply wraps a JSON result in the envelope the plug-in reads. EKTTests saves an
 * account under ECTRACK in its constructor and builds MainLogistics for that company. It then
 * checks the request's service, parameters and credentials, and the tracking number and shipping
 * way taken from the reply.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.EKT;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// A carrier server on 127.0.0.1 reached through WebRequest.DefaultWebProxy: it records every
    /// request and answers with Answer. Disposing restores the proxy. Used by the tests of the
    /// eccang callService plug-ins 023, 031, 033 and of 026's ServiceEntrance client.
    /// </summary>
    internal sealed class EccangCarrierServer : IDisposable
    {
        /// <summary>
        /// One recorded request: the absolute URL (the request came through the proxy), the
        /// SOAPAction header and the raw body.
        /// </summary>
        public sealed class Call
        {
            public string Url, SoapAction, Body;

            /// <summary>
            /// A callService parameter (appToken, appKey, service, paramsJson) of the request.
            /// </summary>
            public string this[string name]
            {
                // Parses Body on every read. Descendants matches the name with no namespace, so
                // only unqualified parameter elements are found. A missing one gives null, and
                // more than one makes SingleOrDefault throw.
                get { return (string)XDocument.Parse(Body).Descendants(name).SingleOrDefault(); }
            }
        }

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<Call> _calls = new List<Call>();

        /// <summary>
        /// Chooses the reply for each request; a test replaces it before calling the plug-in, and
        /// until then every reply has an empty body.
        /// </summary>
        public Func<Call, string> Answer = c => "";

        public EccangCarrierServer()
        {
            // Binding port 0 lets the system choose a free port; stopping the probe frees it for
            // the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The + wildcard accepts whatever host the proxied request names.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        /// <summary>
        /// Throws unless exactly one request has arrived, so reading it also checks that the
        /// plug-in made a single call.
        /// </summary>
        public Call Single { get { lock (_calls) return _calls.Single(); } }

        /// <summary>
        /// The eccang reply: the JSON result as the text of the response element.
        /// </summary>
        public static string Reply(string json)
        {
            // SecurityElement.Escape turns the JSON's quotes, ampersands and angle brackets into
            // entities. The response element then holds text that an XML parser gives back as the
            // original JSON.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"http://www.example.org/Ec/\">"
                + "<SOAP-ENV:Body><ns1:callServiceResponse><response>" + SecurityElement.Escape(json) + "</response></ns1:callServiceResponse></SOAP-ENV:Body></SOAP-ENV:Envelope>";
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    var ctx = _listener.GetContext();
                    var call = new Call
                    {
                        Url = ctx.Request.RawUrl,
                        SoapAction = ctx.Request.Headers["SOAPAction"],
                        Body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd(),
                    };
                    string answer;
                    // Answer runs inside the same lock as the Add, so replies are chosen one
                    // request at a time and each sees the calls recorded before it.
                    lock (_calls)
                    {
                        _calls.Add(call);
                        answer = Answer(call);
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

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
        }
    }

    /// <summary>
    /// 023 EKT (eccang OMS): the tracking query asks getOrderByRefCode with the package code and
    /// the account LoginWindow saves ([appKey, appToken]) under the company the plug-in is built with.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class EKTTests : IDisposable
    {
        /// <summary>
        /// A new server per test: xUnit builds a fresh class instance for each Fact, and Dispose
        /// tears the server down.
        /// </summary>
        readonly EccangCarrierServer _server = new EccangCarrierServer();

        public EKTTests()
        {
            // Saved as [appKey, appToken]; the asserts below see KEY-1 sent as appKey and TOKEN-1
            // as appToken.
            LogisticsClientHelper.Save(LogisticsCompany.ECTRACK, "KEY-1", "TOKEN-1");
        }

        public void Dispose()
        {
            _server.Dispose();
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.ECTRACK + ".txt"));
        }

        [Fact]
        public void Query_AsksTheOrderByReference_AndReadsItsTrackingNumber()
        {
            _server.Answer = c => EccangCarrierServer.Reply("{\"ask\":\"Success\",\"data\":{\"tracking_no\":\"EK001\",\"shipping_method\":\"USPS\"}}");

            var plugin = new MainLogistics(LogisticsCompany.ECTRACK);
            // The host registers the other carrier of this system too; each plug-in keeps its own.
            new MainLogistics(LogisticsCompany.SPEED);

            var result = plugin.QueryLogisticsInfo(new LogisticsPackage { PackageCode = "REF-1" }, ShopType.Wish);

            var call = _server.Single;
            Assert.Equal("http://oms.007ekt.com/default/svc/web-service/", call.Url);
            Assert.Equal("getOrderByRefCode", call["service"]);
            // The reference code is sent as a one-field JSON object and compared as exact text.
            Assert.Equal("{\"reference_no\":\"REF-1\"}", call["paramsJson"]);
            Assert.Equal("TOKEN-1", call["appToken"]);
            Assert.Equal("KEY-1", call["appKey"]);
            Assert.Equal("EK001", result.TrackingNumber);
            Assert.Equal("USPS", result.ShippingWay);
        }

        [Fact]
        public void Query_ReadsTheFirstOrderWhenTheDataIsAList()
        {
            // Here data is an array rather than an object, and its first element supplies the
            // result.
            _server.Answer = c => EccangCarrierServer.Reply("{\"ask\":\"Success\",\"data\":[{\"tracking_no\":\"EK002\",\"shipping_method\":\"DHL\"}]}");

            var result = new MainLogistics(LogisticsCompany.ECTRACK).QueryLogisticsInfo(new LogisticsPackage { PackageCode = "REF-2" }, ShopType.Wish);

            Assert.Equal("EK002", result.TrackingNumber);
            Assert.Equal("DHL", result.ShippingWay);
        }
    }
}
