using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.SoldaLio;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
    /// 030: the marketplace online-delivery address sync, the customs lines and the freight
    /// statistics (the address matching lives in the address window's own view model, which
    /// Mono cannot load). The marketplace API is
    /// answered by a listener reached through WebRequest.DefaultWebProxy.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class SoldaLioTests : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<string[]> _posts = new List<string[]>();
        string _answer = "";

        public SoldaLioTests()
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
                    HttpListenerContext ctx = _listener.GetContext();
                    lock (_posts)
                        _posts.Add(new[] { ctx.Request.RawUrl, new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd() });
                    byte[] bytes = Encoding.UTF8.GetBytes(_answer);
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
        }

        const string AddressesJson = "{\"senderSellerAddressesList\":[{\"addressId\":101,\"name\":\"Li\",\"phone\":\"0579\",\"postcode\":\"322000\",\"country\":\"CN\",\"province\":\"Zhejiang\",\"city\":\"Yiwu\",\"county\":\"Beiyuan\",\"streetAddress\":\"Road 1\",\"isDefault\":1}],"
            + "\"pickupSellerAddressesList\":[{\"addressId\":202,\"name\":\"Wang\",\"phone\":\"0579\",\"postcode\":\"322000\",\"country\":\"CN\",\"province\":\"Zhejiang\",\"city\":\"Yiwu\",\"county\":\"Beiyuan\",\"streetAddress\":\"Road 2\",\"isDefault\":0}]}";

        [Fact]
        public void SyncReadsTheSellersSenderAndPickupAddresses()
        {
            // The call is made for the current shop; one the program is already on is kept.
            if (JSON.GTA.AppContext.CurrentShop == null)
                JSON.GTA.AppContext.CurrentShop = new OnlineShop { ShopType = ShopType.Ali, AccessToken = "token-1" };
            _answer = AddressesJson;

            WarehouseAddressInfo info = new SmtOnlineDeliveryApi().GetLogisticsSellerAddresses(true);

            Address sender = Assert.Single(info.SenderAddreaa);
            Assert.Equal(new object[] { 101L, "Li", "Road 1", true }, new object[] { sender.AddressId, sender.Name, sender.StreetAddress, sender.IsDefault });
            Assert.Equal(202L, Assert.Single(info.PickUpAddress).AddressId);
            string[] post = Assert.Single(_posts);
            Assert.Contains("/openapi/param2/1/aliexpress.open/alibaba.ae.api.getLogisticsSellerAddresses/", post[0]);
            var form = post[1].Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => WebUtility.UrlDecode(p[1]));
            Assert.Equal("[\"sender\",\"pickup\"]", form["request"]);
        }

        [Fact]
        public void CustomsLineDefaultsCountPerUnit()
        {
            var given = new ProductInfo(new LogisticsProduct2 { Quantity = 3, DeclareWeight = 0.25, DeclareValue = 1.333, ProductId = "P1", OrderId = "O1", Title = "Cup" });
            var unset = new ProductInfo(new LogisticsProduct2 { Quantity = 3 });

            Assert.Equal(0.75, given.Weigth);
            Assert.Equal(4.0, given.DelcareValue);
            Assert.Equal(0.1 * 3, unset.Weigth);
            Assert.Equal(6, unset.DelcareValue);
            SoldaLioOrderProduct line = new ObservableCollection<ProductInfo> { given }.ConverterToListLogisticsOrderPro().Single();
            Assert.Equal(new object[] { "P1", "O1", "Cup", 3 }, new object[] { line.ProductId, line.OrderNo, line.ProductName, line.Quantity });
        }

        [Fact]
        public void FreightChartAddsTheActualFreightPerDayAndMonth()
        {
            var orders = new List<SoldaLioOrder>
            {
                new SoldaLioOrder { CreateTime = new DateTime(2024, 3, 5), ActualFreight = 10.5m },
                new SoldaLioOrder { CreateTime = new DateTime(2024, 4, 5), ActualFreight = 2m, FreezeFreight = 9m },
                new SoldaLioOrder { CreateTime = new DateTime(2024, 4, 6), FreezeFreight = 3m },
            };

            var vm = new GtaFreightChartViewModel(orders);

            Assert.Equal(new Dictionary<string, double> { { "5日", 12.5 }, { "6日", 0 } }, vm.FreightTotals);
            Assert.Equal(new Dictionary<string, double> { { "5日", 2 }, { "6日", 1 } }, vm.OrderTotals);
            vm.DispalyType = DispalyType.Month;
            Assert.Equal(new Dictionary<string, double> { { "3月", 10.5 }, { "4月", 2 } }, vm.FreightTotals);
        }
    }
}
