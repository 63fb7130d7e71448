using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Veldevex;
using JSON.GTA.Logistics.Veldevex.QServiceReference;
using System;
using System.Collections.Generic;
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
    /// 039 Veldevex. Its query and create jobs start with Helper.ValidationLogin, whose body names the
    /// login window, so Mono cannot compile them; they all call ServiceEntrance on the client that
    /// Helper.Create builds for the carrier's address. Helper.Create sets a BasicHttpMessageSecurity,
    /// whose constructor Mono keeps internal, so the client is built here on a plain BasicHttpBinding
    /// to the same address and answered by a listener on 127.0.0.1 through the default proxy.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class VeldevexTests : IDisposable
    {
        static readonly XNamespace T = "http://tempuri.org/";

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<Tuple<string, string, string>> _calls = new List<Tuple<string, string, string>>();
        string _answer = "";

        public VeldevexTests()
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

        void Serve()
        {
            try
            {
                while (true)
                {
                    var ctx = _listener.GetContext();
                    var body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (_calls) _calls.Add(Tuple.Create(ctx.Request.RawUrl, ctx.Request.Headers["SOAPAction"], body));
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

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _oldProxy;
            _listener.Stop();
        }

        [Fact]
        public void ServiceEntrance_PostsTheCallToTheCarrierAndReturnsItsResult()
        {
            _answer = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><ServiceEntranceResponse xmlns=\"http://tempuri.org/\">"
                + "<ServiceEntranceResult>{\"success\":1,\"data\":[{\"server_hawbcode\":\"VX001\"}]}</ServiceEntranceResult></ServiceEntranceResponse></s:Body></s:Envelope>";

            string result;
            using (var client = new PublicServiceSoapClient(new BasicHttpBinding(), new EndpointAddress("http://203.0.113.10:8221/webservice/PublicService.asmx")))
                result = client.ServiceEntrance("TOKEN", "KEY", "gettrack", "{\"hawbcodes\":\"LX1\"}");

            Assert.Equal("{\"success\":1,\"data\":[{\"server_hawbcode\":\"VX001\"}]}", result);
            var call = _calls.Single();
            Assert.Equal("http://203.0.113.10:8221/webservice/PublicService.asmx", call.Item1);
            Assert.Equal("\"http://tempuri.org/ServiceEntrance\"", call.Item2);
            var request = XDocument.Parse(call.Item3).Descendants(T + "ServiceEntrance").Single();
            Assert.Equal("TOKEN", (string)request.Element(T + "appToken"));
            Assert.Equal("KEY", (string)request.Element(T + "appKey"));
            Assert.Equal("gettrack", (string)request.Element(T + "serviceMethod"));
            Assert.Equal("{\"hawbcodes\":\"LX1\"}", (string)request.Element(T + "paramsJson"));
        }

        [Fact]
        public void CustomsLine_NeedsEnglishNameQuantityAndPrice()
        {
            var product = new OrderProduct(new LogisticsProduct2 { SkuCode = "S1", TradeNameEn = " ", Quantity = 0 });

            Assert.Equal(string.Join(Environment.NewLine, "产品英文品名不能为空！", "产品数量不能小于1", "产品单价不能小于0"), product.Error);

            product.EnName = "Cup";
            product.Count = 1;
            product.Amount = 2.5;
            Assert.Equal(string.Empty, product.Error);
        }
    }
}
