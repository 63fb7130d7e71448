using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Winit;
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
    /// Sends the requests the code makes to an https address it names to a listener on 127.0.0.1
    /// over plain http (the default proxy can only tunnel https). The prefix stays registered for
    /// the process; with no listener on Port the request fails, it never leaves the machine.
    /// </summary>
    sealed class LocalHttpsRedirect : IWebRequestCreate
    {
        static readonly LocalHttpsRedirect Instance = new LocalHttpsRedirect();
        static readonly HashSet<string> Registered = new HashSet<string>();

        public static int Port;

        /// <summary>The address each request was made for, as the code built it.</summary>
        public static readonly List<Uri> Requested = new List<Uri>();

        public static void Register(params string[] prefixes)
        {
            lock (Registered)
            {
                foreach (string prefix in prefixes)
                {
                    if (Registered.Add(prefix))
                        WebRequest.RegisterPrefix(prefix, Instance);
                }
            }
        }

        public WebRequest Create(Uri uri)
        {
            lock (Requested)
                Requested.Add(uri);
            var request = WebRequest.CreateDefault(new Uri("http://127.0.0.1:" + Port + uri.PathAndQuery));
            request.Proxy = null;
            return request;
        }
    }

    /// <summary>
    /// 050 Winit. The tracking query is the headless job (create and labels are dialogs); it
    /// reads the account the login window saves under LogisticsCompany.Winit and calls the
    /// carrier over https, redirected here to a listener.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class WinitTests : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly List<string[]> _calls = new List<string[]>();
        string _answer = "";

        public WinitTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            LocalHttpsRedirect.Port = port;
            LocalHttpsRedirect.Register("https://api.winit.com.cn/", "https://erp.sandbox.winit.com.cn/");
            // As LoginWindow.OK_Click saves it: customer number, key, token.
            LogisticsClientHelper.Save(LogisticsCompany.Winit, "CUS1", "KEY1", "TOKEN1");
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    var ctx = _listener.GetContext();
                    lock (_calls)
                        _calls.Add(new[] { ctx.Request.HttpMethod, ctx.Request.RawUrl, ctx.Request.Headers["Authorization"] });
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
            _listener.Stop();
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, string.Format("Client{0}.txt", (int)LogisticsCompany.Winit)));
        }

        [Fact]
        public void TrackingQuery_GetsTheParcelWithTheSavedAccountAndReturnsItsFinalNumber()
        {
            _answer = "{\"Succeeded\":true,\"Data\":{\"TrackingNoProcessResult\":{\"Code\":\"Done\"},\"FinalTrackingNumber\":\"WN001\"}}";

            var result = new WinitLogistics().QueryLogisticsInfo(new LogisticsPackage { PostAccountId = "OW123" }, ShopType.Ali);

            Assert.Equal("WN001", result.TrackingNumber);
            Assert.Equal("https://api.winit.com.cn/ADInterface/api/parcels/OW123", LocalHttpsRedirect.Requested.Last().AbsoluteUri);
            var call = _calls.Single();
            Assert.Equal("GET", call[0]);
            Assert.Equal("/ADInterface/api/parcels/OW123", call[1]);
            Assert.StartsWith("Hc-OweDeveloper CUS1;KEY1;", call[2]);
        }

        [Theory]
        [InlineData("{\"Succeeded\":true,\"Data\":{\"TrackingNoProcessResult\":{\"Code\":\"Processing\"}}}", "正在分配订单号，请稍后重试")]
        [InlineData("{\"Succeeded\":true,\"Data\":{\"TrackingNoProcessResult\":{\"Code\":\"Error\",\"Message\":\"地址无效\"}}}", "地址无效")]
        [InlineData("{\"Succeeded\":false,\"Error\":{\"Code\":\"401\",\"Message\":\"Unauthorized\"}}", "Code:401,Message:Unauthorized")]
        public void TrackingQuery_ReportsAPendingNumberOrTheCarriersError(string answer, string message)
        {
            _answer = answer;

            var error = Assert.Throws<Exception>(() => new WinitLogistics().QueryLogisticsInfo(new LogisticsPackage { PostAccountId = "OW123" }, ShopType.Ali));

            Assert.Equal(message, error.Message);
        }
    }
}
