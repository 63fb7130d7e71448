/*
 * Runs the Garmerex2 query and submit requests against an EmsCarrierServer, made fresh for each
 * test and disposed afterwards. It records Calls and answers through the Answer function set by
 * the test. Query and SubmitSingle make the requests for the Wenjun company with icID 123 and key
 * "KEY-1". AssertSigned checks the name and MD5 signature those values give each body. The tests
 * cover a found number, an empty list, an accepted submit, a rejected submit, and ReturnValue
 * -731.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Garmerex2;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 024 Garmerex2: one plug-in class serves several carriers on the same EMS system; each is
    /// registered with its LogisticsCompany, whose display description names the system's host,
    /// and keeps its account under that company. GarmerexLogistics implements ILogistics4, whose
    /// SetAccouct(Window) Mono cannot load without WPF, so its two headless jobs are run here the
    /// way it runs them: QueryLogisticsInfo sends GarmerexRequestQueryOrder, SubmitSingle sends a
    /// GarmerexOrder on the order's channel through GarmerexRequestOrder.SmtOnlineRequest.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class Garmerex2Tests : IDisposable
    {
        /// <summary>
        /// The query test expects the host "wenjun" in the request URL, so the host is taken from
        /// this company.
        /// </summary>
        const LogisticsCompany Company = LogisticsCompany.Wenjun;
        /// <summary>
        /// Made as an instance field, so each test gets its own server and its own record of Calls.
        /// </summary>
        readonly EmsCarrierServer _server = new EmsCarrierServer();

        public void Dispose()
        {
            _server.Dispose();
        }

        static LogisticsResult2 Query(string packageCode)
        {
            // 123 and "KEY-1" are the icID and key that AssertSigned recomputes the signature
            // from.
            return new GarmerexRequestQueryOrder(packageCode).Request(Company, 123, "KEY-1");
        }

        static LogisticsResult2 SubmitSingle(LogisticsOrder2 order, bool isISP)
        {
            var request = new GarmerexOrder(order, Company, isISP);
            // The channel code is set after construction, and it is sent as cEmsKind.
            request.cEmsKind = order.ThirdChannel.ChannelCode;
            return new GarmerexRequestOrder(request).SmtOnlineRequest(Company, 123, "KEY-1", order);
        }

        /// <summary>
        /// Recomputes the signature as lowercase hex MD5 of the UTF-8 text icID + TimeStamp + key.
        /// For example, TimeStamp t gives MD5("123" + t + "KEY-1"). The TimeStamp is read from the
        /// body, so the check does not depend on the clock.
        /// </summary>
        static void AssertSigned(JObject body, string requestName)
        {
            Assert.Equal(requestName, (string)body["RequestName"]);
            Assert.Equal(123, (int)body["icID"]);
            using (var md5 = MD5.Create())
                Assert.Equal(string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes("123" + (long)body["TimeStamp"] + "KEY-1")).Select(b => b.ToString("x2"))), (string)body["MD5"]);
        }

        static LogisticsOrder2 Order()
        {
            // Tel "123" and Mobile "456" are expected to go out as "123/456". The country's
            // Chinese name goes to cDes and its English name to cRCountry.
            return new LogisticsOrder2
            {
                Number = "SO-1",
                Receiver = new LogisticsReceiver { Name = "Ann", Street = "1 Main St, Apt 4", City = "Austin", Province = "TX", Postcode = "73301", Tel = "123", Mobile = "456", Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2(null),
                ThirdChannel = new LogisticsThirdChannel { ChannelCode = "E邮宝", ChannelName = "E邮宝" },
                TradeName = "Cup",
                TradeNameCN = "杯子",
                Quantity = 2,
                DeclareValue = 10,
                DeclareWeight = 0.5,
            };
        }

        [Fact]
        public void QueryLogisticsInfo_PostsASignedRecListQueryForThePackage()
        {
            // ReturnValue 1 with one RecList entry; that entry's cNo becomes the tracking number.
            _server.Answer = c => "{\"ReturnValue\":1,\"RecList\":[{\"cNo\":\"RR001CN\"}]}";

            var result = Query("SO-1");

            Assert.Equal("RR001CN", result.TrackingNumber);
            var call = _server.Calls.Single();
            Assert.Equal("http://wenjun/cgi-bin/EmsData.dll?DoApp", call.Url, ignoreCase: true);
            var body = JObject.Parse(call.Body);
            AssertSigned(body, "RecList");
            Assert.Equal("SO-1", (string)body["cqNum"]);
        }

        [Fact]
        public void QueryLogisticsInfo_ReportsAnUnknownNumber()
        {
            // An empty RecList raises an Exception instead of returning a result.
            _server.Answer = c => "{\"ReturnValue\":1,\"RecList\":[]}";

            var ex = Assert.Throws<Exception>(() => Query("SO-9"));

            Assert.Equal("单号不存在", ex.Message);
        }

        [Fact]
        public void SubmitSingle_SendsTheOrderOnItsChannelAndReturnsTheNewNumber()
        {
            _server.Answer = c => "{\"ReturnValue\":1,\"OK\":1,\"ErrList\":[{\"cNo\":\"LX100CN\",\"cMess\":\"\"}]}";
            var order = Order();

            // isISP true is expected to go out as iSP_Type 1.
            var result = SubmitSingle(order, true);

            var body = JObject.Parse(_server.Calls.Single().Body);
            AssertSigned(body, "PreInputSet");
            var rec = (JObject)body["RecList"].Single();
            Assert.Equal("E邮宝", (string)rec["cEmsKind"]);
            Assert.Equal("SO-1", (string)rec["cNum"]);
            Assert.Equal(1, (int)rec["iSP_Type"]);
            Assert.Equal(1, (int)rec["nItemType"]);
            Assert.Equal("美国", (string)rec["cDes"]);
            Assert.Equal("United States", (string)rec["cRCountry"]);
            Assert.Equal("1 Main St, Apt 4", (string)rec["cRAddr"]);
            Assert.Equal("123/456", (string)rec["cRPhone"]);
            Assert.Equal(2, (int)rec["iQuantity"]);
            Assert.Equal(10.0, (double)rec["fPrice"]);
            Assert.Equal("LX100CN", result.TrackingNumber);
            Assert.Equal("E邮宝", result.ShippingWay);
            // A successful submit also stores the result on the order as NewLogistics and marks
            // the order as submitted.
            Assert.Same(result, order.NewLogistics);
            Assert.True(order.IsSubmited);
        }

        [Fact]
        public void SubmitSingle_LeavesTheCarriersReasonOnTheOrder()
        {
            // OK 0 means rejected: SubmitSingle returns null, the ErrList cMess is copied to
            // order.Message, and the order stays unsubmitted.
            _server.Answer = c => "{\"ReturnValue\":1,\"OK\":0,\"ErrList\":[{\"cNo\":\"\",\"cMess\":\"订单号重复\"}]}";
            var order = Order();

            Assert.Null(SubmitSingle(order, false));

            Assert.Equal("订单号重复", order.Message);
            Assert.False(order.IsSubmited);
            Assert.Null(order.NewLogistics);
        }

        [Fact]
        public void SubmitSingle_RejectedCredentialsRaiseUnlicensed()
        {
            // ReturnValue -731 is raised as UnlicensedException and not as a plain Exception.
            _server.Answer = c => "{\"ReturnValue\":-731}";

            var ex = Assert.Throws<UnlicensedException>(() => SubmitSingle(Order(), false));

            Assert.Equal("MD5 错误，授权密钥不匹配", ex.Message);
        }
    }
}
