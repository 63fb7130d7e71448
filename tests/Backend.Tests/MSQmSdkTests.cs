/*
 * Tests that point every URL format on QimenToolsBase at an in-process HttpListener and call one
 * SDK method from each family. Each test then checks the path and JSON body the server received,
 * and how the canned reply was mapped onto the response objects. The URL settings are static and
 * shared, so the constructor saves them and redirects them, and Dispose puts them back and stops
 * the listener. Each test must set Reply before it calls the tool, because the server answers with
 * whatever Reply holds at that moment. Path and Body describe only the most recent request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MS.Qm.Sdk;
using Newtonsoft.Json.Linq;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.sceneqimen.Request;
using Top.Api.QimenCloud.CaiNiao.Request;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 061 MS.Qm.Sdk: every tool call goes to a local server through the URL formats the tools
    /// read from settings; the server checks what was posted and answers.
    /// </summary>
    public class MSQmSdkTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// listener on its own port.
        /// </summary>
        private readonly LocalServer _server = new LocalServer();
        /// <summary>
        /// Holds the eight original static URLs in the same order Dispose reads them back by index,
        /// so adding a URL means extending both places consistently.
        /// </summary>
        private readonly string[] _saved;

        public MSQmSdkTests()
        {
            // The snapshot has to be taken before any assignment below, or Dispose would "restore"
            // the test server's URLs.
            _saved = new[] { QimenToolsBase.MsgUrl, QimenToolsBase.ProductUrl, QimenToolsBase.OtherUrl, QimenToolsBase.OrderUrl, QimenToolsBase.LogisticsUrl, QimenToolsBase.ImageUrl, QimenToolsBase.LableUrlNew, QimenToolsBase.CaiNiaoUrl };
            // Each format keeps the {0} placeholder. Judging by the asserted paths, the tools put
            // the API method name there, e.g. "order/{0}" becomes
            // "/order/ae.trade.findorderlistquery".
            QimenToolsBase.MsgUrl = _server.Prefix + "msg/{0}";
            QimenToolsBase.ProductUrl = _server.Prefix + "product/{0}";
            QimenToolsBase.OtherUrl = _server.Prefix + "other/{0}";
            QimenToolsBase.OrderUrl = _server.Prefix + "order/{0}";
            QimenToolsBase.LogisticsUrl = _server.Prefix + "logistics/{0}";
            QimenToolsBase.ImageUrl = _server.Prefix + "image/{0}";
            QimenToolsBase.LableUrlNew = _server.Prefix + "label/{0}";
            QimenToolsBase.CaiNiaoUrl = _server.Prefix + "cainiao/{0}";
            // Set here and again in Dispose, so every test starts and ends with the flag false.
            QimenToolsBase.IsQiMen = false;
        }

        public void Dispose()
        {
            QimenToolsBase.MsgUrl = _saved[0];
            QimenToolsBase.ProductUrl = _saved[1];
            QimenToolsBase.OtherUrl = _saved[2];
            QimenToolsBase.OrderUrl = _saved[3];
            QimenToolsBase.LogisticsUrl = _saved[4];
            QimenToolsBase.ImageUrl = _saved[5];
            QimenToolsBase.LableUrlNew = _saved[6];
            QimenToolsBase.CaiNiaoUrl = _saved[7];
            // IsQiMen is not part of the snapshot; it is forced back to false instead.
            QimenToolsBase.IsQiMen = false;
            // The listener is closed only after the settings are restored. Closing it ends the
            // server thread's blocking wait.
            _server.Dispose();
        }

        /// <summary>
        /// Every test uses the shop "shop-1", which the order test expects to see posted as "Id".
        /// </summary>
        private static QimenTools Tools()
        {
            return new QimenTools("shop-1", false);
        }

        /// <summary>
        /// Parses the last request body, so it is only meaningful after a tool call has reached the
        /// server.
        /// </summary>
        private JObject Posted()
        {
            return JObject.Parse(_server.Body);
        }

        #region relay path: one job of each family

        [Fact]
        public void Orders_ListQuery_PostsToOrderUrlAndMapsOrdersWithProducts()
        {
            // The reply uses snake_case keys such as total_item and order_list, which the response
            // exposes as TotalItem and OrderList.
            _server.Reply = "{\"result\":{\"total_item\":23,\"order_list\":[{\"order_id\":8001,\"order_status\":\"WAIT_SELLER_SEND_GOODS\",\"pay_amount\":{\"amount\":\"12.50\",\"currency_code\":\"USD\"},\"product_list\":[{\"product_id\":501,\"product_count\":2}]}]}}";
            var request = new AliexpressTradeFindorderlistqueryRequest { Param1_ = new AliexpressTradeFindorderlistqueryRequest.OrderListRequestDomain { Page = 2, PageSize = 10, OrderStatus = "WAIT_SELLER_SEND_GOODS" } };

            var response = Tools().TradeFindorderlistquery(request);

            Assert.Equal("/order/ae.trade.findorderlistquery", _server.Path);
            Assert.Equal("shop-1", (string)Posted()["Id"]);
            // Param1 arrives as a JSON string inside the posted object, so it is parsed a second
            // time; its page of 2 comes from Page = 2 in the request.
            Assert.Equal(2, (int)JObject.Parse((string)Posted()["Param1"])["page"]);
            Assert.Equal(23, response.Result.TotalItem);
            var order = response.Result.OrderList.Single();
            Assert.Equal(8001, order.OrderId);
            Assert.Equal("12.50", order.PayAmount.Amount);
            Assert.Equal(2, order.ProductList.Single().ProductCount);
            // Besides the mapped fields, the response keeps the raw reply text unchanged in Body.
            Assert.Equal(_server.Reply, response.Body);
        }

        [Fact]
        public void Orders_ListQuery_TimeLeftToShipArrivesAsNumbers()
        {
            // The reply gives the time left as JSON numbers 2, 5 and 30; the asserts below expect
            // the strings "2", "5" and "30".
            _server.Reply = "{\"result\":{\"total_item\":1,\"order_list\":[{\"order_id\":8001,\"leftSendGoodDay\":2,\"leftSendGoodHour\":5,\"leftSendGoodMin\":30}]}}";
            var request = new AliexpressTradeFindorderlistqueryRequest { Param1_ = new AliexpressTradeFindorderlistqueryRequest.OrderListRequestDomain { Page = 1, PageSize = 10 } };

            var order = Tools().TradeFindorderlistquery(request).Result.OrderList.Single();

            Assert.Equal(8001, order.OrderId);
            Assert.Equal("2", order.LeftSendGoodDay);
            Assert.Equal("5", order.LeftSendGoodHour);
            Assert.Equal("30", order.LeftSendGoodMin);
        }

        [Fact]
        public void OrderActions_ExtendAcceptance_MapsOutcome()
        {
            _server.Reply = "{\"is_success\":true,\"memo\":\"extended\"}";

            var response = Tools().TradeExtendsbuyeracceptgoodstime(new AliexpressTradeExtendsbuyeracceptgoodstimeRequest { Param0 = 8001, Param1 = 5 });

            Assert.Equal("/order/ae.trade.extendsbuyeracceptgoodstime", _server.Path);
            // Param0 is posted as a JSON number, so it can be read back as a long.
            Assert.Equal(8001, (long)Posted()["Param0"]);
            Assert.True(response.IsSuccess);
            Assert.Equal("extended", response.Memo);
        }

        [Fact]
        public void Remarks_Save_PostsRemarkAndMapsResultCode()
        {
            _server.Reply = "{\"result\":{\"error_code\":0}}";

            var response = Tools().MerchantSaveremark(new AliexpressMerchantSaveremarkRequest { BizType = 0, RemarkId = 8001, Content = "fragile" });

            Assert.Equal("/order/ae.merchant.saveremark", _server.Path);
            Assert.Equal("fragile", (string)Posted()["Content"]);
            // Here ErrorCode comes back as the string "0", while the query-remark response below
            // exposes it as the number 0.
            Assert.Equal("0", response.Result.ErrorCode);
        }

        [Fact]
        public void Remarks_QueryOfAnOrderWithoutRemark_MapsResultWithoutData()
        {
            _server.Reply = "{\"result\":{\"error_code\":0}}";

            var response = Tools().MerchantQueryremark(new AliexpressMerchantQueryremarkRequest { BizType = 0, RemarkId = 8001 });

            Assert.Equal("/order/ae.merchant.queryremark", _server.Path);
            Assert.Equal(0, response.Result.ErrorCode);
            // An order without a remark has no data key in the reply, and Data stays null.
            Assert.Null(response.Result.Data);
        }

        [Fact]
        public void Logistics_DomesticCompanies_PostsToLogisticsUrlAndMapsCompanies()
        {
            _server.Reply = "{\"result_success\":true,\"result_list\":[{\"company_code\":\"SF\",\"company_id\":7,\"name\":\"SF Express\"}]}";

            var response = Tools().LogisticsQureywlbdomesticlogisticscompany(new AliexpressLogisticsQureywlbdomesticlogisticscompanyRequest());

            Assert.Equal("/logistics/ae.logistics.qureywlbdomesticlogisticscompany", _server.Path);
            Assert.True(response.ResultSuccess);
            var company = response.ResultList.Single();
            Assert.Equal("SF", company.CompanyCode);
            Assert.Equal(7, company.CompanyId);
        }

        [Fact]
        public void Logistics_ShipmentReply_KeepsALongTradeOrderId()
        {
            // No server is involved here: the raw model is deserialized directly and converted by
            // MappingTo. The id 8123456789012345 is far above int's 2,147,483,647, so it only
            // survives if TradeOrderId holds a long.
            var reply = Newtonsoft.Json.JsonConvert.DeserializeObject<AliexpressLogisticsOrderShipmentModel>("{\"result\":{\"success\":true,\"trade_order_id\":8123456789012345}}");

            Assert.Equal(8123456789012345L, reply.MappingTo().Result.TradeOrderId);
        }

        [Fact]
        public void Disputes_IssueList_MapsIssuesAndPaging()
        {
            // The issue list is read from top-level keys, not from under "result" as in the order
            // replies. This test checks no path.
            _server.Reply = "{\"current_page\":1,\"page_size\":20,\"total_item\":1,\"data_list\":[{\"issue_id\":900,\"order_id\":8001,\"issue_status\":\"processing\",\"buyer_login_id\":\"buyer1\"}]}";

            var response = Tools().IssueIssuelistGet(new AliexpressIssueIssuelistGetRequest { QueryDto_ = new AliexpressIssueIssuelistGetRequest.IssueApiListQueryDtoDomain { CurrentPage = 1, PageSize = 20 } });

            Assert.Equal(1, response.TotalItem);
            var issue = response.DataList.Single();
            Assert.Equal(900, issue.IssueId);
            Assert.Equal("processing", issue.IssueStatus);
            Assert.Equal("buyer1", issue.BuyerLoginId);
        }

        [Fact]
        public void Messages_ChannelOfBuyer_PostsToMsgUrlAndMapsChannel()
        {
            _server.Reply = "{\"channel_id\":\"ch-42\",\"is_success\":true}";

            var response = Tools().MessageQuerymsgchannelidbybuyerid(new AliexpressMessageQuerymsgchannelidbybuyeridRequest { BuyerId = "77" });

            Assert.Equal("/msg/ae.message.querymsgchannelidbybuyerid", _server.Path);
            Assert.Equal("77", (string)Posted()["BuyerId"]);
            Assert.Equal("ch-42", response.ChannelId);
            Assert.True(response.IsSuccess);
        }

        [Fact]
        public void Products_ListQuery_PostsToProductUrlAndMapsProducts()
        {
            _server.Reply = "{\"result\":{\"success\":true,\"total_page\":3,\"product_count\":25,\"aeop_a_e_product_display_d_t_o_list\":[{\"product_id\":501,\"subject\":\"Lamp\",\"product_min_price\":\"3.20\"}]}}";

            var response = Tools().PostproductFindproductinfolistquery(new AliexpressPostproductFindproductinfolistqueryRequest { AeopAEProductListQuery_ = new AliexpressPostproductFindproductinfolistqueryRequest.AeopAeProductListQueryDomain { CurrentPage = 1, PageSize = 20, ProductStatusType = "onSelling" } });

            Assert.Equal("/product/ae.postproduct.findproductinfolistquery", _server.Path);
            Assert.Equal(3, response.Result.TotalPage);
            var product = response.Result.AeopAEProductDisplayDTOList.Single();
            Assert.Equal(501, product.ProductId);
            Assert.Equal("Lamp", product.Subject);
        }

        [Fact]
        public void Products_MultiLanguageEdit_KeepsALongProductId()
        {
            // 1005004123456789 is beyond the int range, so the assert proves ProductId keeps all
            // digits.
            _server.Reply = "{\"result\":{\"success\":true,\"modify_count\":1,\"product_id\":1005004123456789}}";

            var response = Tools().PostproductEditmultilanguageproduct(new AliexpressPostproductEditmultilanguageproductRequest());

            Assert.Equal(1005004123456789L, response.Result.ProductId);
        }

        [Fact]
        public void Products_DraftProduct_KeepsNationalDiscountPricesOfItsSkus()
        {
            // The discount prices sit in a list nested inside each SKU of the draft product; both
            // levels must map for the single price to be reached.
            _server.Reply = "{\"result\":{\"aeop_ae_product_s_k_us\":[{\"id\":\"sku-1\",\"aeop_s_k_u_national_discount_price_list\":[{\"shipto_country\":\"FR\",\"discount_price\":\"9.50\"}]}]}}";

            var response = Tools().OfferDraftproductGet(new AliexpressOfferDraftproductGetRequest());

            var price = response.Result.AeopAeProductSKUs.Single().AeopSKUNationalDiscountPriceList.Single();
            Assert.Equal(new[] { "FR", "9.50" }, new[] { price.ShiptoCountry, price.DiscountPrice });
        }

        [Fact]
        public void Categories_Children_MapsCategories()
        {
            // "names" is itself a JSON text inside the JSON reply; the assert shows it is kept as
            // a raw string, not parsed.
            _server.Reply = "{\"result\":{\"success\":true,\"aeop_post_category_list\":[{\"id\":200,\"isleaf\":true,\"level\":2,\"names\":\"{\\\"en\\\":\\\"Lamps\\\"}\"}]}}";

            var response = Tools().CategoryGetchildrenpostcate(new AliexpressCategoryGetchildrenpostcateRequest { Param0 = 100 });

            Assert.True(response.Result.Success);
            var category = response.Result.AeopPostCategoryList.Single();
            Assert.Equal(200, category.Id);
            Assert.True(category.Isleaf);
            Assert.Equal("{\"en\":\"Lamps\"}", category.Names);
        }

        [Fact]
        public void Images_PhotoBankGroups_PostsToImageUrlAndMapsGroups()
        {
            _server.Reply = "{\"result\":{\"success\":true,\"photo_bank_image_group_list\":[{\"group_id\":\"g1\",\"group_name\":\"Lamps\"}]}}";

            var response = Tools().PhotobankListgroup(new AliexpressPhotobankListgroupRequest());

            Assert.Equal("/image/ae.photobank.listgroup", _server.Path);
            var group = response.Result.PhotoBankImageGroupList.Single();
            Assert.Equal("g1", group.GroupId);
            Assert.Equal("Lamps", group.GroupName);
        }

        [Fact]
        public void Templates_FreightTemplates_MapsTemplates()
        {
            _server.Reply = "{\"result_success\":true,\"aeop_freight_template_d_t_o_list\":[{\"template_id\":31,\"template_name\":\"Free\",\"is_default\":true}]}";

            var response = Tools().FreightListfreighttemplate(new AliexpressFreightListfreighttemplateRequest());

            // Freight templates go through ProductUrl, not OtherUrl.
            Assert.Equal("/product/ae.freight.listfreighttemplate", _server.Path);
            var template = response.AeopFreightTemplateDTOList.Single();
            Assert.Equal(31, template.TemplateId);
            Assert.True(template.IsDefault);
        }

        [Fact]
        public void Marketing_PromotionList_PostsToOtherUrlAndMapsPromotions()
        {
            _server.Reply = "{\"total_count\":1,\"target_list\":[{\"promotion_id\":61,\"display_name\":\"Spring\",\"status\":\"Ongoing\"}]}";

            var response = Tools().MarketingPromotionList(new AliexpressMarketingPromotionlistRequest { MarketingPromotionQuery_ = new AliexpressMarketingPromotionlistRequest.AeopMarketingPromotionQueryDomain { CurrentPage = 1, PageSize = 10 } });

            // Marketing calls are the ones routed through OtherUrl.
            Assert.Equal("/other/ae.marketing.promotionlist", _server.Path);
            var promotion = response.TargetList.Single();
            Assert.Equal(61, promotion.PromotionId);
            Assert.Equal("Spring", promotion.DisplayName);
        }

        [Fact]
        public void CaiNiao_HandoverCommit_PostsWithShopAndMapsHandover()
        {
            _server.Reply = "{\"cainiao_global_handover_commit_response\":{\"result\":{\"success\":true,\"data\":{\"handover_order_id\":3001,\"handover_content_code\":\"LP01\"}}}}";

            // The request asks for shop "other", but the assert below expects "shop-1" to be
            // posted: the tool's own shop replaces the one on the request. The reply is unwrapped
            // from cainiao_global_handover_commit_response and then from result, so success and
            // data appear directly on the response.
            var response = new CaiNiaoTool("shop-1", null).CaiNiaoHandoverCommit(new CaiNiaoHandoverCommitRequest { ShopIdentity = "other" });

            Assert.Equal("/cainiao/cainiao.handover.commit", _server.Path);
            Assert.Equal("shop-1", (string)Posted()["ShopIdentity"]);
            Assert.True(response.success);
            Assert.Equal(3001, response.data.handover_order_id);
            Assert.Equal("LP01", response.data.handover_content_code);
        }

        [Fact]
        public void Batch_LogisticsOrderDetail_SplitsSegmentsAndLiftsFirstError()
        {
            // A batch reply holds one JSON segment per sub-request, separated by "\r\n-S-\r\n".
            // Here the first segment succeeds and the second is an error_response.
            _server.Reply = "{\"aliexpress_logistics_querylogisticsorderdetail_response\":{\"result\":{\"success\":true,\"current_page\":1}}}"
                + "\r\n-S-\r\n"
                + "{\"error_response\":{\"code\":15,\"msg\":\"Remote service error\",\"sub_code\":\"isv.order-not-exist\",\"sub_msg\":\"no order\"}}";

            // The batch tool is routed through LableUrlNew, hence the "/label/" path, and posts
            // its shop as ShopIdentity.
            var response = new BatchQimenTool("shop-1", null).BatchQuerylogisticsorderdetail(new BatchQuerylogisticsorderdetailRequest());

            Assert.Equal("/label/batch.querylogisticsorderdetail", _server.Path);
            Assert.Equal("shop-1", (string)Posted()["ShopIdentity"]);
            // Each segment yields one entry, so the error segment is counted too: two in all.
            Assert.Equal(2, response.result.Count);
            // Success is a string on the batch entries, so true arrives as "True".
            Assert.Equal("True", response.result[0].Result.Success);
            // The code and sub fields of the error segment are lifted onto the top-level response.
            Assert.Equal("15", response.Code);
            Assert.Equal("isv.order-not-exist", response.SubCode);
            Assert.Equal("no order", response.SubMessage);
        }

        [Fact]
        public void RelayError_MessagesJoinedAndExpiredSessionTranslated()
        {
            // A relay error reply uses flat keys: code, msg, message, sub_code and sub_msg.
            _server.Reply = "{\"code\":\"27\",\"msg\":\"Invalid session\",\"message\":\"expired\",\"sub_code\":\"isv.session\",\"sub_msg\":\"非法或过期的SessionKey参数，请使用有效的SessionKey参数\"}";

            var response = Tools().MessageQuerymsgchannelidbybuyerid(new AliexpressMessageQuerymsgchannelidbybuyeridRequest { BuyerId = "77" });

            Assert.Equal("27", response.Code);
            // msg and message are joined with a hyphen: "Invalid session" and "expired" give
            // "Invalid session-expired".
            Assert.Equal("Invalid session-expired", response.Message);
            // For this sub_msg the response holds different text. StartsWith allows more text to
            // follow the expected prefix.
            Assert.StartsWith("授权过期,请重新授权", response.SubMessage);
        }

        #endregion

        /// <summary>
        /// Answers every request on 127.0.0.1 with Reply and keeps the last request's path and body.
        /// </summary>
        private sealed class LocalServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;

            public LocalServer()
            {
                // FreePort asks the OS for an unused loopback port. The listener then binds that
                // port, with the trailing slash HttpListener requires on a prefix.
                Prefix = "http://127.0.0.1:" + FreePort() + "/";
                _listener.Prefixes.Add(Prefix);
                _listener.Start();
                // It is a background thread, so a listener still blocked at the end of a run does
                // not keep the test process alive.
                _thread = new Thread(Serve) { IsBackground = true };
                _thread.Start();
            }

            public string Prefix { get; }
            /// <summary>
            /// Written by the test thread and read by the server thread, hence volatile. It
            /// defaults to an empty JSON object.
            /// </summary>
            public volatile string Reply = "{}";
            /// <summary>
            /// Path and Body are set before the response is written, so they already hold this
            /// request's values when the SDK call returns.
            /// </summary>
            public string Path { get; private set; }
            public string Body { get; private set; }

            /// <summary>
            /// Binding to port 0 lets the OS pick a free port. The probe reads it and releases it
            /// before returning.
            /// </summary>
            public static int FreePort()
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return port;
            }

            /// <summary>
            /// GetContext blocks until a request arrives. When Dispose closes the listener, the
            /// pending call throws and the loop ends through the catch.
            /// </summary>
            private void Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // The whole request body is read as UTF-8 before anything is sent back.
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        Body = reader.ReadToEnd();
                    }
                    Path = context.Request.Url.AbsolutePath;
                    // Reply is read once per request, so a value set after the call has started
                    // does not affect that answer.
                    var data = Encoding.UTF8.GetBytes(Reply);
                    context.Response.ContentType = "application/json;charset=utf-8";
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    // Closing the response sends it, which lets the SDK call on the test thread
                    // finish.
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                // Closing the listener is also what stops Serve.
                _listener.Close();
            }
        }
    }
}
