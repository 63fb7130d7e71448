/*
 * Tests for the submit and print order views. An HttpListener on a free port acts as the default
 * proxy: it records the URL and body of each request and answers with the text that _answer
 * returns for that URL. The first test calls the private FilterLogisticsOrder on a view model
 * whose constructor never ran. It checks the grouping by first matching rule and the extra group
 * for orders that match no rule. It then shows that only a carrier's group calls the server. The
 * second test checks that the print view has one header per account and that selecting a header
 * switches the group.
 */
using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.View;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 047's order views over LogisticsBLL: grouping the shop's orders by logistics rule (submit view)
    /// and by account (print view), and submitting through LogisticsBLL to the carrier's client in
    /// JSON.LogisticsDock. The carrier and the software server (WCF) are answered by a listener
    /// reached through WebRequest.DefaultWebProxy.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class LogisticsViewTests : IDisposable
    {
        /// <summary>The shop's own packet object that the rule filters read.</summary>
        public class Packet
        {
            /// <summary>
            /// The keys of the rule filters name properties of this object; the tests filter on
            /// Country.
            /// </summary>
            public string Country { get; set; }
        }

        readonly HttpListener _listener = new HttpListener();
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<string[]> _posts = new List<string[]>();
        /// <summary>
        /// The default answer is an empty body. A test replaces it before any call that needs a
        /// real reply.
        /// </summary>
        Func<string, string> _answer = url => "";

        public LogisticsViewTests()
        {
            // The probe finds a free loopback port and releases it for the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "+" host matches any host name, as needed for requests sent through a proxy.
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
            // Only the exception from Dispose stopping the listener ends the loop quietly.
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = _listener.GetContext();
                    string url = ctx.Request.RawUrl, body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd(), answer;
                    lock (_posts)
                    {
                        _posts.Add(new[] { url, body });
                        // The request is recorded first, and then the answer is chosen by its
                        // absolute URL.
                        answer = _answer(url);
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    // Calls to the software server end in ".svc" and get a SOAP content type;
                    // everything else is answered as plain text.
                    ctx.Response.ContentType = url.EndsWith(".svc") ? "text/xml; charset=utf-8" : "text/plain";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
        }

        /// <summary>
        /// The packet's country and the receiver's country code are the same, so the filter and the
        /// receiver agree.
        /// </summary>
        static LogisticsOrder2 Order(string number, string country)
        {
            return new LogisticsOrder2
            {
                Number = number,
                Source = new Packet { Country = country },
                DeclareValue = 12,
                DeclareWeight = 0.4,
                Receiver = new LogisticsReceiver { Name = "Ivan", Street1 = "Lenina 1", City = "Moscow", Postcode = "101000", Tel = "7495", Mobile = "7916", Country = new Country2(country, "俄罗斯", "Russia") },
                Products = new ReadOnlyCollection<LogisticsProduct2>(new List<LogisticsProduct2>
                {
                    new LogisticsProduct2 { SkuCode = "SKU1", Quantity = 2, Unit = "pcs", TradeNameCn = "杯子", TradeNameEn = "Cup", DeclareValue = 6, DeclareWeight = 0.2 }
                })
            };
        }

        static LogisticsAddress Address(string name)
        {
            return new LogisticsAddress { SeqId = 1, Name = name, Country = "CN", City = "Yiwu", Street = "Road 1", Postcode = "322000", Tel = "0579", Mobile = "138" };
        }

        [Fact]
        public void SubmitViewGroupsOrdersByTheFirstMatchingRule()
        {
            // The WeDo rule matches only RU, and the ChuKou1 rule matches both RU and US. Order 1
            // (RU) therefore tests which rule wins.
            var wedo = new LogisticsRule { Title = "俄罗斯", LogisticsCompany = (int)LogisticsCompany.WeDo, LogisticsWay = "RU01", OrderFilterRule = "{\"Country\":[\"RU\"]}", LogisticsSubmitParameter = "{\"WhCode\":\"YW\"}", Sender = Address("Li"), Pickup = Address("Wang") };
            var chukou1 = new LogisticsRule { Title = "出口易", LogisticsCompany = (int)LogisticsCompany.ChuKou1, LogisticsWay = "US01", OrderFilterRule = "{\"Country\":[\"RU\",\"US\"]}", LogisticsSubmitParameter = "{}" };
            var orders = new List<LogisticsOrder2> { Order("1", "RU"), Order("2", "US"), Order("3", "DE"), Order("4", "US") };
            // The view model's own start hands the grouping to the UI thread through Dispatcher.Invoke(Action),
            // which Mono's WindowsBase lacks: the grouping is called as that start calls it.
            var vm = (FrmLogisticsOrderSubmitViewModel)FormatterServices.GetUninitializedObject(typeof(FrmLogisticsOrderSubmitViewModel));
            var groups = (Dictionary<LogisticsRule, List<LogisticsOrder>>)typeof(FrmLogisticsOrderSubmitViewModel)
                .GetMethod("FilterLogisticsOrder", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(vm, new object[] { new List<LogisticsRule> { wedo, chukou1 }, orders });

            // Order 1 lands with WeDo, the first rule in the list that matches, and not with
            // ChuKou1.
            Assert.Equal(new[] { "1" }, groups[wedo].Select(o => o.Number));
            Assert.Equal(new[] { "2", "4" }, groups[chukou1].Select(o => o.Number));
            // The grouping adds a third key of its own for orders no rule matched; here that is
            // order 3 (DE).
            var unassigned = groups.Keys.Single(r => r != wedo && r != chukou1);
            Assert.Equal(new[] { "3" }, groups[unassigned].Select(o => o.Number));
            Assert.Equal(LogisticsCompany.None, groups[unassigned][0].Company);
            // The progress message counts every order processed, the unmatched one included: 4 of
            // 4.
            Assert.Equal("处理进度：4/4", vm.ProgressMessage);
            // Each order carries its rule's carrier, channel and stored submit parameters.
            LogisticsOrder ru = groups[wedo][0];
            Assert.Equal(LogisticsCompany.WeDo, ru.Company);
            Assert.Equal("RU01", ru.LogisticsWay);
            // Even with "{}" as its stored parameters, the ChuKou1 order gets that carrier's
            // parameter type.
            Assert.IsType<Chukou1SubmitParameter>(groups[chukou1][0].SubmitParameters);
            // The order holds the rule's own sender object, not a copy.
            Assert.Same(wedo.Sender, ru.Sender);

            // The group of unassigned orders needs no carrier, addresses or parameters.
            var unassignedGroup = new LogisticsOrderGroupByLogisticsRule(unassigned, new SubmitLogisticsOrdersHeader(unassigned, 1),
                groups[unassigned].Select(o => new LogisticsOrderViewModel(o)).ToList(), ShopType.Ali, null);
            // An empty Error and no recorded request show that building the unassigned group needs
            // no carrier, no address and no server call.
            Assert.Equal("", unassignedGroup.Error);
            Assert.Empty(_posts);
            // A carrier's group loads the addresses from the software server and takes its carrier's parameters.
            _answer = url => "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetAddressesResponse xmlns=\"http://tempuri.org/\"><GetAddressesResult/></GetAddressesResponse></s:Body></s:Envelope>";
            var chukou1Group = new LogisticsOrderGroupByLogisticsRule(chukou1, new SubmitLogisticsOrdersHeader(chukou1, 2),
                groups[chukou1].Select(o => new LogisticsOrderViewModel(o)).ToList(), ShopType.Ali, null);
            Assert.IsType<Chukou1SubmitParameter>(chukou1Group.SubmitParameters);
            // Building the carrier's group makes exactly one request, to the software server's
            // .svc address.
            Assert.Equal("http://api.vendor.example/LogisticsService.svc", Assert.Single(_posts)[0]);
        }

        [Fact]
        public void PrintViewShowsOneGroupPerAccountAndSwitchesWithTheHeader()
        {
            // The two accounts differ by company and SeqId.
            var wedoAccount = new LogisticsClientAccount((int)LogisticsCompany.WeDo) { SeqId = 1, AccountName = "wedo-user" };
            var chukou1Account = new LogisticsClientAccount((int)LogisticsCompany.ChuKou1) { SeqId = 2, AccountName = "ck1" };
            var dictionary = new Dictionary<LogisticsClientAccount, List<LogisticsOrder>>
            {
                { wedoAccount, new List<LogisticsOrder> { new LogisticsOrder(Order("1", "RU"), LogisticsCompany.WeDo) } },
                { chukou1Account, new List<LogisticsOrder> { new LogisticsOrder(Order("2", "US"), LogisticsCompany.ChuKou1), new LogisticsOrder(Order("3", "US"), LogisticsCompany.ChuKou1) } },
            };

            var vm = new FrmLogisticsOrderPrintViewModel(dictionary);

            // Each header's name is the company's display name, a hyphen and the account name.
            Assert.Equal(new[] { LogisticsCompany.WeDo.GetDisplayName() + "-wedo-user", LogisticsCompany.ChuKou1.GetDisplayName() + "-ck1" }, vm.LogisticsOrdersHeaders.Select(h => h.DisplayName));
            // Before any header is selected, the group shown is the first account's.
            Assert.Same(wedoAccount, vm.LogisticsOrderGroupByAccount.Account);
            Assert.Equal(new[] { "1" }, vm.LogisticsOrderGroupByAccount.LogisticsOrders.Select(o => o.Number));
            // Setting IsSelected on a header switches the view model to that account's group.
            vm.LogisticsOrdersHeaders[1].IsSelected = true;
            Assert.Same(chukou1Account, vm.LogisticsOrderGroupByAccount.Account);
            Assert.Equal(new[] { "2", "3" }, vm.LogisticsOrderGroupByAccount.LogisticsOrders.Select(o => o.Number));
            // The print view makes no calls to the server.
            Assert.Empty(_posts);
        }
    }
}
