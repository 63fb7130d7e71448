/*
 * Runs two Equick carrier calls against an HttpListener in this process that stands in for the
 * carrier. Each test sets the canned SOAP reply in _answer, makes the call, and reads back the one
 * recorded request through Call. The constructor finds a free loopback port, starts the listener
 * and a background serving thread, and points WebRequest.DefaultWebProxy at the listener, so
 * requests sent to the carrier's real address arrive there. Dispose restores the earlier proxy and
 * stops the listener. The proxy is process-wide, so the class joins the "DefaultWebProxy"
 * collection, whose tests xUnit runs one after another.
 */
using JSON.GTA;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Equick;
using JSON.GTA.Logistics.Equick.EquickService;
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
    /// 025 Equick: create and labels are dialogs (their account check names the login window, which
    /// Mono cannot load), so the two carrier calls behind them are run here: the label SOAP that
    /// Helper.GetPostData posts by hand, and the shipment booking over the WCF client. Helper.Create()
    /// sets a BasicHttpMessageSecurity, whose constructor Mono keeps internal, so the client is built
    /// here on a plain BasicHttpBinding to the same address. The carrier is a listener reached
    /// through WebRequest.DefaultWebProxy.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class EquickTests : IDisposable
    {
        /// <summary>
        /// Namespace of the SOAP payload elements; every Descendants or Element lookup below must
        /// qualify its names with it, or it finds nothing.
        /// </summary>
        static readonly XNamespace T = "http://tempuri.org/";

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Each entry is { raw URL, SOAPAction header, body }. Serve adds entries from its own
        /// thread and Call reads them from the test thread, so both lock the list.
        /// </summary>
        readonly List<string[]> _calls = new List<string[]>();
        /// <summary>
        /// Sent back as the body of every request; the empty default is what the empty-reply test
        /// relies on.
        /// </summary>
        string _answer = "";

        public EquickTests()
        {
            // Binding port 0 lets the OS choose a free port; the probe is stopped so the listener
            // can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "+" host matches any Host header, so a proxied request for the carrier's host is
            // still accepted.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            // A background thread, so a GetContext that never returns does not keep the test
            // process alive.
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
        }

        /// <summary>
        /// Serves requests one at a time until Stop. Stop makes GetContext throw, and the filter
        /// swallows an exception only in that case, when the listener is no longer listening.
        /// </summary>
        void Serve()
        {
            try
            {
                while (true)
                {
                    var ctx = _listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (_calls) _calls.Add(new[] { ctx.Request.RawUrl, ctx.Request.Headers["SOAPAction"], body });
                    // _answer is read again for each request, so a test only has to set it before
                    // making its call.
                    byte[] bytes = Encoding.UTF8.GetBytes(_answer);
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
        /// checks that the code made exactly one call.
        /// </summary>
        string[] Call { get { lock (_calls) return _calls.Single(); } }

        /// <summary>
        /// Wraps a body in a SOAP 1.1 envelope. It is used both for the canned replies and for the
        /// request that GetPostData posts.
        /// </summary>
        static string Envelope(string body)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        [Fact]
        public void LabelRequest_PostsTheEnvelopeAndHandsBackTheReply()
        {
            _answer = Envelope("<RequestEOCQuickLabelArrayResponse xmlns=\"http://tempuri.org/\"><RequestEOCQuickLabelArrayResult>"
                + "<QuickLabelArray><LabelData>JVBERi0xLjQ=</LabelData></QuickLabelArray>"
                + "<QuickLabelCompleted><ReturnValue>1</ReturnValue><ReturnMessage>Success</ReturnMessage></QuickLabelCompleted>"
                + "</RequestEOCQuickLabelArrayResult></RequestEOCQuickLabelArrayResponse>");

            // The proxied request line carries the absolute URI, which is why Call[0] is the
            // carrier's full URL and not a path.
            var reply = Helper.GetPostData("RequestEOCQuickLabelArray",
                Envelope("<RequestEOCQuickLabelArray xmlns=\"http://tempuri.org/\"><EOCShipment><BookingShipment><QuickLabelType>SPPY</QuickLabelType></BookingShipment></EOCShipment></RequestEOCQuickLabelArray>"));

            Assert.Equal("http://eoc.equick.cn/OpenClientWebServices/EOCWebServices.asmx", Call[0]);
            // The hand-built post sends the action unquoted. The WCF call in the shipment test
            // sends it in quotes.
            Assert.Equal("http://tempuri.org/RequestEOCQuickLabelArray", Call[1]);
            Assert.Equal("SPPY", (string)XDocument.Parse(Call[2]).Descendants(T + "QuickLabelType").Single());
            Assert.Equal("JVBERi0xLjQ=", reply.GetElementInnerText("LabelData"));
        }

        [Fact]
        public void LabelRequest_EmptyReplyIsAnError()
        {
            // _answer is left empty, so the listener returns an empty body, and GetPostData turns
            // that into a plain Exception.
            var ex = Assert.Throws<Exception>(() => Helper.GetPostData("RequestEOCQuickLabelArray", Envelope("<RequestEOCQuickLabelArray xmlns=\"http://tempuri.org/\" />")));

            Assert.Equal("返回为空,请联系网易速达", ex.Message);
        }

        [Fact]
        public void Shipment_SendsTheBookingAndReadsTheWaybill()
        {
            _answer = Envelope("<RequestEOCShipmentResponse xmlns=\"http://tempuri.org/\"><RequestEOCShipmentResult>"
                + "<ShipmentCompleted><ReturnValue>1</ReturnValue><ReturnMessage>Success</ReturnMessage><EquickWBNo>EQ0001</EquickWBNo></ShipmentCompleted>"
                + "</RequestEOCShipmentResult></RequestEOCShipmentResponse>");
            var request = new EOCShipmentRequest
            {
                Authentication = new Authentication { CustomNo = "C01", Password = "PW" },
                BookingShipment = new EOCBookingShipment { BookingCustRefNo = "ORDER-1", QuickType = "PACKET", ToCustCountry = "US" },
            };

            EOCShipmentResponse result;
            // A plain BasicHttpBinding takes the default web proxy, so the booking also reaches
            // the listener.
            using (var client = new EOCWebServicesSoapClient(new BasicHttpBinding(), new EndpointAddress(Helper.ApiUrl)))
                result = client.RequestEOCShipment(request);

            Assert.Equal("\"http://tempuri.org/RequestEOCShipment\"", Call[1]);
            // The serializer wraps the booking as RequestEOCShipment/EOCShipment, both in the
            // tempuri namespace, with Authentication and BookingShipment as children.
            var sent = XDocument.Parse(Call[2]).Descendants(T + "RequestEOCShipment").Single().Element(T + "EOCShipment");
            Assert.Equal("C01", (string)sent.Element(T + "Authentication").Element(T + "CustomNo"));
            Assert.Equal("PW", (string)sent.Element(T + "Authentication").Element(T + "Password"));
            Assert.Equal("ORDER-1", (string)sent.Element(T + "BookingShipment").Element(T + "BookingCustRefNo"));
            Assert.Equal("PACKET", (string)sent.Element(T + "BookingShipment").Element(T + "QuickType"));
            Assert.Equal("Success", result.ShipmentCompleted.ReturnMessage);
            Assert.Equal("EQ0001", result.ShipmentCompleted.EquickWBNo);
        }

        [Fact]
        public void Order_NeedsReceiverAndChannel()
        {
            // The receiver name is whitespace only, and the order has no tracking number and one
            // product without weight.
            var order = new EquickOrder(new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = " ", Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { SkuCode = "A1" } }),
            });

            // With no declared weight, the order defaults to 0.2.
            Assert.Equal(0.2f, order.Weight);
            // Errors are joined by newlines in this order: first the blank name, which counts as
            // empty because it is whitespace only, then the missing channel.
            Assert.Equal(string.Join(Environment.NewLine, "不能为空", "所选物流渠道不能为空"), order.Error);

            order.Consignee_name = "John";
            order.Shipping_method = new EquickChannel("PACKET", "Equick小包");
            Assert.Equal(string.Empty, order.Error);
        }
    }
}
