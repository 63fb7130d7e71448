/*
 * Runs the shop API clients end to end against a local HTTP listener and checks both what they
 * send and how they turn canned replies into entities. Each test instance starts a Server, points
 * the default web proxy and the three Qimen URL settings at it, and signs in an account. Dispose
 * puts back the saved proxy and URLs, signs out and closes the listener. A test fills
 * Server.Replies with one body per path, calls an API, then reads Server.Requests in arrival order
 * to check bodies, queries and hosts. A request with no reply gets 404, except a PUT, which gets
 * an empty 200.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using JSON.GTA;
using JSON.GTA.Ali.API;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using MS.Qm.Sdk;
using Newtonsoft.Json.Linq;
using Xunit;
using AppContext = JSON.GTA.AppContext;

namespace Backend.Tests
{
    /// <summary>
    /// 012 JSON.GTA.Ali.API through the factories the program uses. The account is signed in through
    /// AppContext with shop-1 bought; the version of the account (G by default) picks the legacy client
    /// (MS.Sdk.ApiUtls, host = the software server) or the Qimen classes. All traffic reaches one local
    /// listener: the software server, OSS and the open API through WebRequest.DefaultWebProxy, the Qimen
    /// relay and gateway through their URL settings.
    /// </summary>
    public class AliAPITests : IDisposable
    {
        /// <summary>
        /// One listener per test instance. xUnit builds a new instance for each test and disposes
        /// it afterwards, so replies and recorded requests never carry over between tests.
        /// </summary>
        private readonly Server _server = new Server();
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the proxy that was in
        /// place before the test redirected it. Dispose restores it.
        /// </summary>
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Saves the three Qimen URLs before the constructor overwrites them, in the order Dispose
        /// writes them back.
        /// </summary>
        private readonly string[] _urls = { QimenToolsBase.OrderUrl, QimenToolsBase.OtherUrl, QimenToolsBase.GatewayUrl };
        /// <summary>
        /// The signed-in, authorised shop most tests use. Its token is what the open API call
        /// signs, and one test expects a lost-authorisation reply to set Authrized to false.
        /// </summary>
        private readonly OnlineShop _shop = new OnlineShop { ShopId = 1, ShopIdentity = "shop-1", Authrized = true, AccessToken = "token-1" };

        public AliAPITests()
        {
            // Sends all WebRequest traffic, whatever host it names, to the listener. The original
            // host still arrives in the Host header, which is why Request records it.
            WebRequest.DefaultWebProxy = new WebProxy(_server.Prefix);
            // The {0} placeholder is kept so the relay still formats in its method name. The
            // ShopAuthorisation test shows this turning into paths such as /other/GetAliAuthrize.
            QimenToolsBase.OrderUrl = _server.Prefix + "order/{0}";
            QimenToolsBase.OtherUrl = _server.Prefix + "other/{0}";
            QimenToolsBase.GatewayUrl = _server.Prefix + "router/qm";
            // What ApiHelper.CreateQmApi sets for a G account; its tools are cached per shop, so set it here for every test.
            QimenToolsBase.IsQiMen = true;
            // A G account is the default. Tests that need another client call SignIn again before
            // making any API call.
            SignIn(ApiVersion.G);
        }

        /// <summary>
        /// Undoes the constructor in reverse, so static settings shared by the process do not leak
        /// into the next test class.
        /// </summary>
        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _proxy;
            QimenToolsBase.OrderUrl = _urls[0];
            QimenToolsBase.OtherUrl = _urls[1];
            QimenToolsBase.GatewayUrl = _urls[2];
            QimenToolsBase.IsQiMen = false;
            // Signs out so no test starts with the previous test's account.
            AppContext.SetAccount(null, null, null);
            _server.Dispose();
        }

        /// <summary>
        /// Builds member 42, which owns one bought shop, shop-1. The version passed in is stored in
        /// ApiVersion2. An empty logistics-way array is set so it is not null.
        /// </summary>
        private static void SignIn(ApiVersion version)
        {
            var bought = new ShopInfo { Id = 1, Identity = "shop-1", IsPurchase = true };
            // The two trailing nulls are passed as they stand. Only the member matters to these
            // tests.
            AppContext.SetAccount(new MemberInfo { Id = 42, ApiVersion2 = version, AliLogisticsWays = new MemberAliLogisticsWay[0], Shops = new ReadOnlyCollection<ShopInfo>(new[] { bought }) }, null, null);
        }

        /// <summary>
        /// Writes a fixed 16-byte table to a uniquely named temp file with a .png extension and
        /// returns its path. The caller deletes the file after its asserts.
        /// </summary>
        private static string Png()
        {
            var path = Path.Combine(Path.GetTempPath(), "aliapi-" + Guid.NewGuid() + ".png");
            File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 0x0D, 0x49, 0x48, 0x44, 0x52 });
            return path;
        }

        [Fact]
        public void PurchaseCheck_UnboughtShopIsRefusedBeforeAnyShopCall()
        {
            // The software server (billing) answers that shop-9 is not bought.
            _server.Replies["/ShopService.svc"] = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetPurchaseResponse xmlns=\"http://tempuri.org/\"><GetPurchaseResult>false</GetPurchaseResult></GetPurchaseResponse></s:Body></s:Envelope>";
            var shop = new OnlineShop { ShopId = 9, ShopIdentity = "shop-9", Authrized = true };
            int totalPage;

            // The legacy list call and the Qimen remark call are both expected to fail with the
            // same message, so the purchase check guards both client families.
            var legacy = Assert.Throws<Exception>(() => OrderQmApi.Current.GetOrderList(shop, null, out totalPage, 1));
            var qimen = Assert.Throws<Exception>(() => OrderRemarkApi.Current.QueryOrderRemark(shop, 8001));

            Assert.Equal("当前店铺未购买，请先购买！", legacy.Message);
            Assert.Equal("当前店铺未购买，请先购买！", qimen.Message);
            // Every recorded request went to the billing service, so neither client reached a shop
            // endpoint after being refused.
            Assert.All(_server.Requests, r => Assert.Equal("/ShopService.svc", r.Path));
            // The purchase query names the shop being checked, not the signed-in shop-1.
            Assert.Contains("shop-9", _server.Requests[0].Body);
        }

        [Fact]
        public void Orders_DownloadListAndDetail_ConvertsTimesFeesAndProducts()
        {
            // TotalCount 11 is set so that the page count can be checked below. The two dates fall
            // in winter and in summer so that both daylight-saving offsets are exercised.
            _server.Replies["/OrderSearch"] = "{\"TotalCount\":11,\"Rows\":[{\"OrderId\":\"8001\",\"OrderStatus\":\"WAIT_SELLER_SEND_GOODS\",\"GmtCreate\":\"2024-01-15T10:00:00\",\"GmtPayTime\":\"2024-07-15T10:00:00\","
                + "\"PayAmount\":100,\"OrderAmount\":100,\"LogisticsAmount\":10,\"Currency\":{\"CurrencyCode\":\"USD\"},\"AddressInfo\":{\"Country\":\"US\",\"City\":\"Austin\"},\"BuyerInfo\":{\"LoginId\":\"buyer1\",\"Country\":\"US\"},"
                + "\"OrderDetails\":[{\"OrderDtlId\":\"80011\",\"ProductId\":\"501\",\"ProductUnitPrice\":45,\"ProductCount\":2,\"EscrowFeeRate\":0.05,\"InitOrderAmount\":90,\"ProductAttributes\":[{\"PId\":\"14\",\"PName\":\"Color\",\"PValue\":\"Red\",\"PValueId\":\"29\"}]}]}]}";
            // The product lookup supplies the category and package sizes that are merged into each
            // order product.
            _server.Replies["/ProductSimpleQuery"] = "{\"CategoryId\":\"200\",\"GrossWeight\":0.5,\"Length\":10,\"Width\":8,\"Height\":3}";
            int totalPage;

            // GetOrders makes an OrderSearch by status. GetOrderByOrderId makes a second
            // OrderSearch that filters on OrderNos, so two search bodies are recorded.
            var order = OrderQmApi.Current.GetOrders(_shop, null, AliOrderState.WAIT_SELLER_SEND_GOODS, out totalPage).Single();
            var detail = OrderQmApi.Current.GetOrderByOrderId(_shop, 8001);

            // First() picks the list query. Last() on the next lines picks the detail query.
            var query = JObject.Parse(_server.Requests.First(r => r.Path == "/OrderSearch").Body);
            // The Host header shows the legacy client addressed its configured host and reached
            // the listener only through the proxy.
            Assert.Equal("api.vendor.example", _server.Requests[0].Host);
            Assert.Equal("shop-1", (string)query["ShopIdentity"]);
            // AccountId is the signed-in member's Id, 42.
            Assert.Equal(42, (int)query["AccountId"]);
            Assert.Equal("WAIT_SELLER_SEND_GOODS", (string)query["Param"]["OrderStatus"]);
            Assert.Equal("8001", (string)JObject.Parse(_server.Requests.Last(r => r.Path == "/OrderSearch").Body)["Param"]["OrderNos"][0]);
            // Eleven results are expected to come back as two pages.
            Assert.Equal(2, totalPage);
            // Beijing times become US Pacific times: winter 16 hours back, summer 15.
            Assert.Equal(new DateTime(2024, 1, 14, 18, 0, 0), order.OrderBeginDate);
            // 10:00 on 15 July minus 15 hours gives 19:00 on 14 July.
            Assert.Equal(new DateTime(2024, 7, 14, 19, 0, 0), order.OrderPayTime);
            // The country code US from BuyerInfo comes back as its full name.
            Assert.Equal("United States", order.BuyerInfo.Country);
            Assert.Equal(5, order.EscrowFee, 6);
            // The escrow fee of 5 and PayToYou of 95 add back up to the PayAmount of 100.
            Assert.Equal(95, order.PayToYou, 6);
            var product = order.OrderProducts.Single();
            Assert.Equal(501, product.ProductID);
            Assert.Equal(200, product.CategoryId);
            // The SKU keeps the product attributes as JSON text, so a raw substring check is
            // enough.
            Assert.Contains("\"PValue\":\"Red\"", product.SKU);
            Assert.Equal(order.OrderID, detail.OrderID);
        }

        [Fact]
        public void Orders_ProductLookupThatFailedIsAskedAgainOnTheNextDownload()
        {
            // No /ProductSimpleQuery reply is registered here, so the lookup made during the first
            // download gets 404.
            _server.Replies["/OrderSearch"] = "{\"TotalCount\":1,\"Rows\":[{\"OrderId\":\"8002\",\"OrderStatus\":\"WAIT_SELLER_SEND_GOODS\",\"GmtCreate\":\"2024-01-15T10:00:00\",\"GmtPayTime\":\"2024-01-15T10:00:00\","
                + "\"PayAmount\":20,\"OrderAmount\":20,\"Currency\":{\"CurrencyCode\":\"USD\"},\"AddressInfo\":{\"Country\":\"US\"},\"BuyerInfo\":{\"LoginId\":\"buyer2\",\"Country\":\"US\"},"
                + "\"OrderDetails\":[{\"OrderDtlId\":\"80021\",\"ProductId\":\"502\",\"ProductUnitPrice\":20,\"ProductCount\":1}]}]}";
            int totalPage;

            // The product query has no reply yet, so it fails once.
            var first = OrderQmApi.Current.GetOrders(_shop, null, AliOrderState.WAIT_SELLER_SEND_GOODS, out totalPage).Single();
            // The lookup is only given a reply after the first download has finished.
            _server.Replies["/ProductSimpleQuery"] = "{\"CategoryId\":\"201\",\"GrossWeight\":0.5,\"Length\":10,\"Width\":8,\"Height\":3}";
            var second = OrderQmApi.Current.GetOrders(_shop, null, AliOrderState.WAIT_SELLER_SEND_GOODS, out totalPage).Single();

            // A failed lookup leaves the category at 0. The 201 on the second download shows the
            // failure was not remembered, and the product was asked for again.
            Assert.Equal(0, first.OrderProducts.Single().CategoryId);
            Assert.Equal(201, second.OrderProducts.Single().CategoryId);
            Assert.Equal(10, second.OrderProducts.Single().PackageLength);
        }

        [Fact]
        public void OrderActions_ExtendFeedbackLevel_AndLostAuthorisationIsUnauthorized()
        {
            _server.Replies["/OrderTradeModify"] = "{\"Data\":true}";
            // The feedback reply is an array whose Data is false. The client is expected to raise
            // AliApiException carrying that ErrorCode.
            _server.Replies["/EvaluationSellerFeedBack"] = "[{\"Data\":false,\"ErrorCode\":\"E7\",\"Remark\":\"too late\"}]";
            _server.Replies["/MembersQueryMembersLevel"] = "[{\"Level\":\"A1\"}]";

            Assert.True(OrderQmApi.Current.ExtendsBuyerAcceptGoodsTime(_shop, 8001, 5));
            var refused = Assert.Throws<AliApiException>(() => OrderQmApi.Current.SaveSellerFeedback(_shop, 8001, 5, "Great buyer"));
            Assert.Equal(new[] { "A1" }, OrderQmApi.Current.QueryAccountLevel(_shop, "buyer1"));

            // Requests are indexed by call order: 0 is the time extension, 1 the feedback, 2 the
            // level query.
            Assert.Equal(5, (int)JObject.Parse(_server.Requests[0].Body)["Param"]["Day"]);
            Assert.Equal("E7", refused.ErrorCode);
            // Feedback is sent as an array parameter, so the content sits on its first element.
            Assert.Equal("Great buyer", (string)JObject.Parse(_server.Requests[1].Body)["Param"][0]["Content"]);

            // The server says the shop's authorisation is gone; with no controller to sign it in again the call is unauthorised.
            _server.Replies["/OrderTradeModify"] = "{\"Data\":false,\"ErrorCode\":\"invalid-ShopIdentity-Over-Authrize\"}";
            // This error code is expected to become UnauthorizedException rather than
            // AliApiException.
            Assert.Throws<UnauthorizedException>(() => OrderQmApi.Current.ExtendsBuyerAcceptGoodsTime(_shop, 8001, 5));
            // The same shop object is changed in place, so callers holding it see the lost
            // authorisation.
            Assert.False(_shop.Authrized);
        }

        [Fact]
        public void Remarks_QueryAndSave_ThroughTheGateway()
        {
            // Gateway replies are keyed the same way Server.Serve builds its key: the path plus
            // the form's method field.
            _server.Replies["/router/qm#ae.merchant.queryremarks"] = "{\"response\":{\"result\":{\"datas\":[{\"remark_id\":8001,\"content\":\"fragile\"}]}}}";
            _server.Replies["/router/qm#ae.merchant.saveremark"] = "{\"response\":{\"result\":{\"error_code\":\"0\"}}}";

            // Remarks come back as a dictionary keyed by order id.
            var remarks = OrderRemarkApi.Current.QueryOrderRemarks(_shop, new long[] { 8001, 8002 });
            var saved = OrderRemarkApi.Current.SaveOrderRemark(_shop, 8001, "handle with care");

            Assert.Equal("fragile", remarks[8001]);
            Assert.True(saved);
            // Gateway bodies are form-encoded, not JSON, so they are read with ParseQueryString.
            var query = HttpUtility.ParseQueryString(_server.Requests[0].Body);
            Assert.Equal("shop-1", query["id"]);
            // Several order ids go out as a single comma-joined field.
            Assert.Equal("8001,8002", query["remark_ids"]);
            Assert.Equal("handle with care", HttpUtility.ParseQueryString(_server.Requests[1].Body)["content"]);
        }

        [Fact]
        public void Logistics_QuoteAndSellerShipment()
        {
            _server.Replies["/LogisticsGetLogisticsProviders"] = "[{\"CompanyId\":\"CPAM\",\"ServiceName\":\"China Post\",\"TrialResult\":\"12.5\",\"LogisticsTimeLiness\":\"20\",\"LogisticsCompany\":\"CP\"}]";
            _server.Replies["/AliSellerShipMentForTop"] = "{\"Data\":true}";

            // The quote asks by order with a weight of 0.4. The last argument is null.
            var services = LogisticsQmApi.Current.GetOnlineLogisticsServiceListByOrderId(_shop, 8001, 0.4, 10, 8, null);
            var shipped = LogisticsQmApi.Current.SellerShipment(_shop, 8001, "CPAM", "LP123", SendType.Self, "all");

            var quote = JObject.Parse(_server.Requests[0].Body)["Param"];
            Assert.True((bool)quote["GetByOrders"]);
            Assert.Equal("8001", (string)quote["OrderNo"]);
            // The weight is read as decimal so 0.4 is compared exactly rather than as a double.
            Assert.Equal(0.4m, (decimal)quote["Weight"]);
            // The quote request carries a Height of 0.
            Assert.Equal(0, (int)quote["Height"]);
            Assert.Equal("CPAM", services.Single().LogisticsServiceId);
            Assert.True(shipped);
            var shipment = JObject.Parse(_server.Requests[1].Body)["Param"];
            // SendType.Self is expected to go out as the text "Agent". This test pins that
            // mapping.
            Assert.Equal("Agent", (string)shipment["SendType"]);
            Assert.Equal("LP123", (string)shipment["LogisticsNo"]);
        }

        [Fact]
        public void Messages_RelationsAndMessagesOfABuyer()
        {
            _server.Replies["/MessageQueryRelation"] = "{\"TotalCount\":1,\"Rows\":[{\"ChannelId\":\"ch-7\",\"MessageSendTime\":\"2024-01-15T10:00:00\",\"ChildId\":\"3\",\"BuyerLoginId\":\"buyer1\",\"Rank\":\"2\",\"DisposeState\":\"1\",\"ReadState\":\"0\",\"UnreadCount\":4}]}";
            _server.Replies["/MessageQueryChannelIdByBuyerIds"] = "[{\"MessageId\":\"ch-7\"}]";
            _server.Replies["/MessageQueryDtl"] = "{\"TotalCount\":1,\"Rows\":[{\"Id\":5,\"CreateTime\":\"2024-01-15T10:00:00\",\"SendName\":\"buyer1\",\"MessageType\":\"order\",\"MessageContent\":\"where is it\",\"ExternId\":\"8001\"}]}";

            // The rank enum goes out by name under the field Lable and is parsed back from the "2"
            // in the reply's Rank.
            var relation = MessageQmApi.Current.QueryMsgRelationList(_shop, 1, true, null, MsgRank.rank2, null, null).Single();
            // Messages by buyer take two calls: the buyer id is turned into a channel id, and that
            // channel is then queried for details. That is why three requests are recorded in all.
            var message = MessageQmApi.Current.QueryMsgDetailByBuyerId(_shop, "buyer1", 1, 20).Single();

            Assert.Equal("rank2", (string)JObject.Parse(_server.Requests[0].Body)["Param"]["Query"]["Lable"]);
            Assert.Equal(MsgRank.rank2, relation.Rank);
            Assert.Equal("ch-7", relation.ChannelId);
            Assert.Equal("buyer1", (string)JObject.Parse(_server.Requests[1].Body)["Param"][0]);
            Assert.Equal("ch-7", (string)JObject.Parse(_server.Requests[2].Body)["Param"]["ChannelId"]);
            Assert.Equal(MsgTypes.order, message.MessageType);
            // The message's ExternId "8001" becomes its numeric TypeId when the type is order.
            Assert.Equal(8001, message.TypeId);
        }

        [Fact]
        public void Messages_SessionMarkedProcessedIsSentAsTreated()
        {
            _server.Replies["/MessageUpDateMsgProcessed"] = "{\"Data\":true}";

            // Passing true for processed must send IsUntreated false. The flag is inverted on the
            // way out.
            Assert.True(MessageQmApi.Current.SetMsgProcessed(_shop, "ch-7", true));

            // Single() also proves the call makes exactly one request.
            var update = JObject.Parse(_server.Requests.Single().Body)["Param"];
            Assert.Equal("ch-7", (string)update["ChannelId"]);
            Assert.False((bool)update["IsUntreated"]);
        }

        [Fact]
        public void Products_ListMapsSkusCategoryAndOfflineReason()
        {
            // The product's status is Online, but WsDisplay gives an offline display value. The
            // test expects both the state and a non-empty offline reason.
            _server.Replies["/ProductSearch"] = "{\"TotalCount\":1,\"Rows\":[{\"ProductId\":\"501\",\"Subject\":\"Lamp\",\"CategoryId\":\"200\",\"ProductStatusType\":\"Online\",\"WsDisplay\":\"USER_OFFLINE\",\"ImageUrls\":[\"http://img.example/a.jpg?x=1\"],"
                + "\"ProductSkus\":[{\"SkuCode\":\"L-1\",\"SkuPrice\":\"9.90\",\"IpmSkuStock\":30}]}]}";
            // The category lookup supplies the English name used as TradeName.
            _server.Replies["/ProductQueryCategory"] = "[{\"Id\":\"200\",\"Level\":2,\"Names\":{\"zh\":\"灯\",\"en\":\"Lamps\"}}]";
            int total;

            var product = ProductQmApi.EnsureInstance(_shop).GetProducts(1, out total, 20, ProductOnlineState.Online).Single();

            var query = JObject.Parse(_server.Requests[0].Body)["Param"];
            Assert.Equal("Online", (string)query["ProductStatus"]);
            Assert.Equal(20, (int)query["PageSize"]);
            Assert.Equal(1, total);
            Assert.Equal(501, product.ProductId);
            Assert.Equal(ProductOnlineState.Online, product.OnlineState);
            Assert.Equal("L-1", product.SkuCode);
            // The SKU price arrives as the string "9.90" and is compared as a double to six
            // places.
            Assert.Equal(9.9, product.ProductPrice, 6);
            Assert.Equal(30, product.IpmSkuStock);
            Assert.Equal("Lamps", product.ProductRefrence.TradeName);
            // The query string is stripped from the image URL.
            Assert.Equal("http://img.example/a.jpg", product.Images.Single().ImageUri);
            Assert.False(string.IsNullOrEmpty(product.OfflineReason));
        }

        [Fact]
        public void Categories_AttributesAreTypedAndCachedForTheShop()
        {
            _server.Replies["/ProductGetChildAttrInfos"] = "{\"Id\":\"200\",\"AttrInfo\":[{\"AttrId\":\"14\",\"AttrNameEn\":\"Color\",\"AttrShowType\":\"CheckBox\",\"IsSkuAttr\":true,\"SkuDimension\":1,\"AttrValues\":[{\"AttrValueId\":\"29\",\"AttrNameEn\":\"Red\"}]},"
                + "{\"AttrId\":\"2\",\"AttrNameEn\":\"Brand\",\"AttrShowType\":\"ListBox\",\"IsRequired\":true,\"AttrValues\":[{\"AttrValueId\":\"201\",\"AttrNameEn\":\"Acme\"}]}]}";
            // CreaceInstance is the factory name as it stands.
            var api = ProductCategoryQmApi.CreaceInstance(_shop);

            // The true argument makes this call fetch. The call that follows, without it, must be
            // answered from the shop's cache, because only one request is recorded.
            var attributes = api.GetChildAttributesResultByPostCateIdAndPath(200, null, true);
            var cached = api.GetChildAttributesResultByPostCateIdAndPath(200);

            Assert.Equal("200", (string)JObject.Parse(_server.Requests.Single().Body)["Param"]["CategoryId"]);
            // The attribute class is chosen per entry: the SKU attribute becomes the Sku type and
            // the ListBox show type the ListBox type.
            Assert.IsType<AliProductAttribute2ForSku>(attributes[0]);
            Assert.IsType<AliProductAttribute2ForListBox>(attributes[1]);
            Assert.Equal(new[] { typeof(AliProductAttribute2ForSku), typeof(AliProductAttribute2ForListBox) }, cached.Select(a => a.GetType()));
        }

        [Fact]
        public void Categories_ChildrenNameTheCategoryAskedForAsTheirParent()
        {
            // PaidQimen switches categories to the gateway client, so the reply is keyed by its
            // gateway method.
            SignIn(ApiVersion.PaidQimen);
            // The names field is itself a JSON string inside the JSON reply.
            _server.Replies["/router/qm#ae.category.getchildrenpostcate"] = "{\"response\":{\"result\":{\"success\":true,\"aeop_post_category_list\":[{\"id\":200,\"isleaf\":true,\"level\":2,\"names\":\"{\\\"en\\\":\\\"Lamps\\\"}\"}]}}}";

            var child = ProductCategoryQmApi.CreaceInstance(_shop).GetChildrenPostCategoryById(100).Single();

            // The reply has no parent field. The parent id comes from the 100 that was asked for.
            Assert.Equal(new[] { 200L, 100L }, new[] { child.ID, child.ParentCategoryId });
        }

        [Fact]
        public void Images_UploadGoesToOssThenIntoThePhotoBank()
        {
            // The photo bank reply supplies the final URL. The OSS PUT before it needs no reply,
            // because PUTs get 200.
            _server.Replies["/ImageBankUploadImageBank"] = "{\"Name\":\"lamp.png\",\"Url\":\"http://ae01.alicdn.com/kf/lamp.png\",\"Status\":\"AlibabaImageUrl\",\"Width\":1,\"Height\":1}";
            var png = Png();

            var result = ImageQmAPI.Current(_shop).UploadImage(png, "lamp.png", 5);

            var oss = _server.Requests[0];
            // The OSS object key starts with the shop identity.
            Assert.StartsWith("/shop-1-", oss.Path);
            Assert.Equal(File.ReadAllBytes(png), oss.Data);
            var bank = JObject.Parse(_server.Requests[1].Body)["Param"];
            // The photo bank is told the same key the file was stored under, without the leading
            // slash.
            Assert.Equal(oss.Path.Substring(1), (string)bank["FileKey"]);
            // The group id is sent as a string.
            Assert.Equal("5", (string)bank["GroupId"]);
            Assert.Equal("http://ae01.alicdn.com/kf/lamp.png", result.Url);
            File.Delete(png);
        }

        [Fact]
        public void Disputes_ListAndEvidenceImageUploadedThroughOss()
        {
            // total_item 51 is set so that the page count can be checked. parent_order_id is set
            // so the mapping to OrderID can be seen.
            _server.Replies["/router/qm#ae.issue.issuelist.get"] = "{\"response\":{\"total_item\":51,\"data_list\":[{\"issue_id\":900,\"order_id\":80011,\"parent_order_id\":8001,\"issue_status\":\"arbitration\",\"buyer_login_id\":\"buyer1\"}]}}";
            _server.Replies["/router/qm#ae.issue.image.upload"] = "{\"response\":{\"result_object\":true}}";
            var png = Png();
            int totalPage;

            // IssueOrderAPI is built directly with no factory, and the shop is passed to each
            // call.
            var issue = new IssueOrderAPI().QueryIssueList(1, out totalPage, _shop, AliIssueStatusEnum.ACCEPTISSUE).Single();
            var uploaded = new IssueOrderAPI().UploadIssueImage(900, "buyer1", png, _shop);

            Assert.Equal(2, totalPage);
            Assert.Equal(900, issue.IssueID);
            // OrderID takes the parent order 8001, not the sub-order 80011.
            Assert.Equal(8001, issue.OrderID);
            Assert.True(uploaded);
            // The image travels as the only PUT, and the gateway upload comes last, naming that
            // stored key.
            var oss = _server.Requests.Single(r => r.Method == "PUT");
            var upload = HttpUtility.ParseQueryString(_server.Requests.Last().Body);
            Assert.Equal("ae.issue.image.upload", upload["method"]);
            Assert.Equal(oss.Path.Substring(1), upload["image_file"]);
            Assert.Equal("jpg", upload["extension"]);
            File.Delete(png);
        }

        [Fact]
        public void Templates_FreightServiceAndDetailModules()
        {
            // Ids arrive as strings and are expected back as numbers.
            _server.Replies["/ProductGetFreightTemplateInfoList"] = "[{\"Id\":\"31\",\"Name\":\"Free\",\"IsDefault\":true}]";
            _server.Replies["/ProductQueryServiceTemplate"] = "[{\"Id\":\"0\",\"Name\":\"Service\"}]";
            // This one reply answers all three module queries, so each status adds one module.
            _server.Replies["/ProductQueryDetailModule"] = "[{\"Id\":\"71\",\"Name\":\"Header\",\"ModuleContents\":\"<p/>\",\"Status\":\"SYSTEM\",\"Type\":\"USER_DEFINED\"}]";

            var freight = FreightTemplateQmApi.Current(_shop).GetAll().Single();
            var service = PromiseTemplateQmApi.Current(_shop).GetPromiseTemplates().Single();
            var modules = ProductDetailModuleQmApi.Current(_shop).GetAll();

            Assert.Equal(31, freight.ID);
            Assert.True(freight.IsDefault);
            Assert.Equal("Service", service.Name);
            // Three modules, one per query, are collected into a single list.
            Assert.Equal(3, modules.Count);
            // The module status parameter is sent as a bare string, in this order.
            Assert.Equal(new[] { "SYSTEM", "DELETED", "DELETE" }, _server.Requests.Where(r => r.Path == "/ProductQueryDetailModule").Select(r => (string)JObject.Parse(r.Body)["Param"]));
            Assert.Equal(ModuleType.USER_DEFINED, modules[0].Type);
        }

        [Fact]
        public void Templates_DetailModulesOfAnExpiredGrantShowTheServiceError()
        {
            // A QimenCloud account makes detail modules go through the gateway method below.
            SignIn(ApiVersion.QimenCloud);
            _server.Replies["/router/qm#ae.postproduct.finddetailmodulelistbyqurey"] = "{\"error_response\":{\"flag\":\"failure\",\"code\":\"27\",\"message\":\"Invalid session\",\"sub_code\":\"isv.auth-expired\",\"sub_message\":\"grant expired\"}}";

            var error = Assert.Throws<AliApiException>(() => ProductDetailModuleQmApi.Current(_shop).GetAll());

            // The error's sub_code, not its top-level code, is expected to become ErrorCode.
            Assert.Equal("isv.auth-expired", error.ErrorCode);
        }

        [Fact]
        public void Traffic_DailyViewsAndSalesOfAProduct()
        {
            // One reply is registered for each daily series. The method names are used as they
            // stand.
            foreach (var method in new[] { "viewedinfoeverydaybyid", "salesinfoeverydaybyid", "favoritedinfoeverydayb", "cartinfoeverydaybyid", "posedinfoeverydaybyid" })
            {
                // The result field holds JSON as a string, escaped twice over, that the client
                // must parse a second time.
                _server.Replies["/router/qm#ae.data.queryproduct" + method] = "{\"response\":{\"result\":\"{\\\"success\\\":true,\\\"totalItem\\\":1,\\\"itemList\\\":[{\\\"date\\\":\\\"2024-01-15\\\",\\\"count\\\":7}]}\"}}";
            }

            // The five series for one day merge into a single day entry.
            var day = ProductTrafficApi.EnsureInstance(_shop).GetTrafficByProductId(501).Single();

            Assert.Equal(new DateTime(2024, 1, 15), day.Date);
            // TotalPv is the viewed series' count of 7.
            Assert.Equal(7, day.TotalPv);
            Assert.Equal("501", HttpUtility.ParseQueryString(_server.Requests[0].Body)["product_id"]);
        }

        [Fact]
        public void Announcements_SignedOpenApiCallToTheConfiguredHost()
        {
            // The open API reads its host and port from this settings file. It is written here and
            // deleted in finally so other tests never see it.
            var setting = Path.Combine(AppUtility.SettingsPath, "UserForSmtApi.txt");
            File.WriteAllText(setting, "127.0.0.1:" + new Uri(_server.Prefix).Port);
            // The content holds both text and a link, which the client is expected to split into
            // Content and Uri.
            _server.Replies["/openapi/param2/1/aliexpress.open/api.queryAeAnouncement/YOUR_APP_KEY"] = "{\"success\":true,\"totalItem\":1,\"anouncementList\":[{\"anouncementId\":\"a1\",\"businessType\":\"ORDER\",\"createDatetime\":\"2024-01-15 10:00:00\",\"content\":\"Holiday notice http://notice.example/1\"}]}";
            int total;

            try
            {
                // The call is a GET, so its parameters are read from the query rather than the
                // body.
                var notice = new CommonAPI(_shop).QueryAeAnouncement(1, 20, out total).Single();

                Assert.Equal(1, total);
                Assert.Equal("Holiday notice", notice.Content);
                Assert.Equal("http://notice.example/1", notice.Uri);
                var query = HttpUtility.ParseQueryString(_server.Requests.Single().Query);
                Assert.Equal("token-1", query["access_token"]);
                // The signed text is the URL path factor followed by each parameter's name and
                // value joined together, sorted ordinally. page1 sorts before pageSize20 because
                // '1' comes before 'S'.
                var signed = "param2/1/aliexpress.open/api.queryAeAnouncement/YOUR_APP_KEY" + string.Concat(new[] { "access_token" + "token-1", "page1", "pageSize20" }.OrderBy(s => s, StringComparer.Ordinal));
                using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes("YOUR_APP_SECRET")))
                {
                    // The signature is the HMAC-SHA1 of that text under the app secret, as
                    // uppercase hex with no dashes, which is the form BitConverter gives once its
                    // dashes are removed.
                    Assert.Equal(BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(signed))).Replace("-", ""), query["_aop_signature"]);
                }
            }
            finally
            {
                File.Delete(setting);
            }
        }

        [Fact]
        public void ShopAuthorisation_StartsAndConfirmsTheGrant()
        {
            // These relay paths come from OtherUrl with the method name put in place of {0}.
            _server.Replies["/other/GetAliAuthrize"] = "{\"Status\":true,\"Data\":{\"AuthrizeCode\":\"c-9\",\"AuthrizeUrl\":\"https://auth.example/c-9\"}}";
            _server.Replies["/other/QueryAliAuthrizeStatus"] = "{\"Status\":true,\"Data\":{\"Authrized\":true,\"AuthrizeAccount\":\"seller@shop\"}}";

            // Starting the grant returns a map from authorisation code to the page to open.
            var start = SdkAliLogin.GetShopAuthrize();
            var account = SdkAliLogin.QueryAuthrizeStatus("c-9");

            Assert.Equal("https://auth.example/c-9", start["c-9"]);
            // The account id sent is 100000042, not the member's plain Id of 42. This test pins
            // that derived value.
            Assert.Equal(100000042, (int)JObject.Parse(_server.Requests[0].Body)["AccountId"]);
            Assert.Equal("c-9", (string)JObject.Parse(_server.Requests[1].Body)["AuthrizeCode"]);
            // Once confirmed, the granted account name comes back as the shop's Identity.
            Assert.Equal("seller@shop", account.Identity);

            _server.Replies["/other/QueryAliAuthrizeStatus"] = "{\"Status\":true,\"Data\":{\"Authrized\":false}}";
            // A status that is not yet authorised is expected to raise AliApiException rather than
            // return an empty result.
            Assert.Throws<AliApiException>(() => SdkAliLogin.QueryAuthrizeStatus("c-9"));
        }

        /// <summary>
        /// A minimal HTTP server with canned replies. It records each request it receives and
        /// answers it from Replies on a background thread.
        /// </summary>
        private sealed class Server : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();

            public Server()
            {
                // Binding port 0 lets the OS pick a free port. The probe is then stopped so
                // HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // Clients are sent to the loopback address, while the listener accepts any host
                // name on the port. This is needed because proxied requests keep their original
                // Host.
                Prefix = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add("http://+:" + port + "/");
                _listener.Start();
                // Runs as a background thread so it cannot keep the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public string Prefix { get; }

            /// <summary>
            /// Reply by path; gateway calls by "/router/qm#method". A PUT (OSS) is answered 200.
            /// </summary>
            public readonly Dictionary<string, string> Replies = new Dictionary<string, string>();

            /// <summary>
            /// Tests read requests by index, so this order is the order in which requests arrived.
            /// </summary>
            public readonly List<Request> Requests = new List<Request>();

            /// <summary>
            /// Handles one request at a time until the listener is closed.
            /// </summary>
            private void Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        // GetContext blocks. Closing the listener makes it throw, and returning on
                        // that throw is how this thread ends.
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    var data = new MemoryStream();
                    // The body is read in full before anything is answered, so Data keeps binary
                    // uploads byte for byte and Body gives the same bytes as UTF-8 text.
                    context.Request.InputStream.CopyTo(data);
                    var request = new Request
                    {
                        Method = context.Request.HttpMethod,
                        Host = context.Request.Headers["Host"].Split(':')[0],
                        Path = context.Request.Url.AbsolutePath,
                        Query = context.Request.Url.Query.TrimStart('?'),
                        Data = data.ToArray(),
                        Body = Encoding.UTF8.GetString(data.ToArray())
                    };
                    // The lock guards against this thread adding while others use the list.
                    lock (Requests)
                    {
                        Requests.Add(request);
                    }

                    var key = request.Path;
                    if (request.Path == "/router/qm")
                    {
                        // Every gateway call shares one path, so the form's method field is added
                        // to tell the calls apart.
                        key += "#" + HttpUtility.ParseQueryString(request.Body)["method"];
                    }

                    string reply;
                    if (Replies.TryGetValue(key, out reply))
                    {
                        // Replies that look like XML are sent as XML for the SOAP billing call.
                        // Everything else is sent as JSON.
                        context.Response.ContentType = reply.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json;charset=utf-8";
                        var bytes = Encoding.UTF8.GetBytes(reply);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else if (request.Method != "PUT")
                    {
                        // Unmatched calls fail with 404, so a test sees a missing reply as a
                        // failed call rather than an empty success.
                        context.Response.StatusCode = 404;
                    }

                    // Closing the response sends it, whether it has a body or not.
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                // Closing stops the listener, which makes the blocked GetContext throw and ends
                // the Serve loop.
                _listener.Close();
            }
        }

        /// <summary>
        /// One recorded request. Data holds the raw body for uploads, and Body holds the same bytes
        /// decoded as text for JSON and form checks.
        /// </summary>
        private sealed class Request
        {
            public string Method;
            /// <summary>
            /// Host without its port, taken from the Host header.
            /// </summary>
            public string Host;
            public string Path;
            /// <summary>
            /// The query string without its leading '?', ready for ParseQueryString.
            /// </summary>
            public string Query;
            public byte[] Data;
            public string Body;
        }
    }
}
