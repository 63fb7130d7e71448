/*
 * Exercises the shop's SOAP API wrappers for orders, invoices, shipments, credit memos, customers,
 * directory data and categories against a local HttpListener. Each test first queues canned
 * replies with Reply or Fault, in the exact order the API will call the service. The serving
 * thread stores each request body in _requests and answers with the next queued reply wrapped in a
 * SOAP envelope. Tests then assert both the mapped results and XML fragments of what the client
 * sent, indexed by call order. xUnit creates a new instance for every test, so each test gets its
 * own listener, reply queue and registered shop, and Dispose removes them again.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JSON.GTA;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Magento.API;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Magento.Entity;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Mgt*Api classes against a local SOAP listener; the shop's Setting.ApiUrl points at it.
    /// </summary>
    public class MagentoAPITests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Holds one reply per expected service call, in call order. The serving thread dequeues
        /// one reply for each incoming request.
        /// </summary>
        private readonly Queue<string> _replies = new Queue<string>();
        /// <summary>
        /// Request bodies in arrival order, so index n is the nth service call a test made. The
        /// list is written under the _replies lock.
        /// </summary>
        private readonly List<string> _requests = new List<string>();
        private readonly Thread _thread;
        private readonly OnlineShop _shop;

        public MagentoAPITests()
        {
            // Port 0 lets the OS pick a free port, and the probe is released so HttpListener can
            // bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
            // Setting is dynamic, so an ExpandoObject carrying only ApiUrl is enough for code that
            // reads Setting.ApiUrl.
            dynamic setting = new ExpandoObject();
            setting.ApiUrl = "http://127.0.0.1:" + port + "/index.php/api/v2_soap/index/";
            // The GUID keeps each test's shop distinct in the shared static list. AccessToken is
            // the value the first order test finds as the SOAP sessionId.
            _shop = new OnlineShop { ShopIdentity = "mgt" + Guid.NewGuid().ToString("N"), AccessToken = "session1", Setting = setting };
            // AssociatedShops is static and shared across test instances, so every add and remove
            // is made under a lock on the list itself.
            lock (JSON.GTA.AppContext.AssociatedShops)
            {
                JSON.GTA.AppContext.AssociatedShops.Add(_shop);
            }
        }

        public void Dispose()
        {
            lock (JSON.GTA.AppContext.AssociatedShops)
            {
                JSON.GTA.AppContext.AssociatedShops.Remove(_shop);
            }
            // Closing makes the blocked GetContext throw, and the catch-all in Serve then ends the
            // thread quietly.
            _listener.Close();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = _listener.GetContext();
                    string reply;
                    // The request is recorded and its reply taken together under one lock, so
                    // _requests[n] and the nth queued reply always belong to the same call.
                    lock (_replies)
                    {
                        _requests.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                        reply = _replies.Dequeue();
                    }
                    // Fault replies go out with status 500, as SOAP 1.1 faults are, so the
                    // client's SOAP stack reports them as faults instead of parsing a result.
                    if (reply.Contains("Fault>"))
                    {
                        context.Response.StatusCode = 500;
                    }
                    // Every reply shares one envelope whose ns1 prefix is bound to urn:Magento, so
                    // the reply fragments can use ns1: element names.
                    byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"urn:Magento\"><SOAP-ENV:Body>" + reply + "</SOAP-ENV:Body></SOAP-ENV:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the response element from the operation name. For example,
        /// Reply("salesOrderHold", "true") queues
        /// &lt;ns1:salesOrderHoldResponseParam&gt;&lt;ns1:result&gt;true&lt;/ns1:result&gt;&lt;/ns1:salesOrderHoldResponseParam&gt;.
        /// The result is inserted as raw XML, so entities and arrays are passed as markup.
        /// </summary>
        private void Reply(string operation, string result)
        {
            _replies.Enqueue("<ns1:" + operation + "ResponseParam><ns1:result>" + result + "</ns1:result></ns1:" + operation + "ResponseParam>");
        }

        /// <summary>
        /// Queues a SOAP fault with a Server fault code and the given text as faultstring.
        /// </summary>
        private void Fault(string message)
        {
            _replies.Enqueue("<SOAP-ENV:Fault><faultcode>SOAP-ENV:Server</faultcode><faultstring>" + message + "</faultstring></SOAP-ENV:Fault>");
        }

        /// <summary>
        /// Wraps each item in its own complexObjectArray element, the form array results and array
        /// fields take in these messages. Two items give two sibling elements.
        /// </summary>
        private static string Items(params string[] items)
        {
            return string.Concat(items.Select(i => "<ns1:complexObjectArray>" + i + "</ns1:complexObjectArray>"));
        }

        [Fact]
        public void Orders_ListAndDetailAreMappedFromTheServiceEntities()
        {
            Reply("salesOrderList", Items("<ns1:increment_id>100000001</ns1:increment_id><ns1:order_id>1</ns1:order_id><ns1:status>holded</ns1:status><ns1:grand_total>12.5</ns1:grand_total>",
                "<ns1:increment_id>100000002</ns1:increment_id><ns1:order_id>2</ns1:order_id><ns1:status>odd</ns1:status>"));
            // GetList sends one salesOrderList request and maps each returned entity to an order.
            MgtOrder[] orders = new MgtOrderApi(_shop).GetList();
            Assert.Equal(new[] { 1, 2 }, orders.Select(o => o.OrderId));
            Assert.Equal(MgtOrderStatus.holded, orders[0].Status);
            // The second order's unrecognised status "odd" is expected to come back as canceled.
            Assert.Equal(MgtOrderStatus.canceled, orders[1].Status);
            Assert.Equal(12.5, orders[0].GrandTotal);
            // The shop's AccessToken travels as the sessionId of the request.
            Assert.Contains("<sessionId>session1</sessionId>", _requests[0]);

            // GetSingle calls salesOrderInfo and then customerGroupList, so the two replies are
            // queued in that order. The group list turns customer_group_id 2 into "Wholesale".
            Reply("salesOrderInfo", "<ns1:increment_id>100000001</ns1:increment_id><ns1:order_id>1</ns1:order_id><ns1:status>processing</ns1:status><ns1:customer_group_id>2</ns1:customer_group_id>"
                + "<ns1:shipping_address><ns1:firstname>Ann</ns1:firstname><ns1:lastname>Lee</ns1:lastname><ns1:city>Leeds</ns1:city></ns1:shipping_address>"
                + "<ns1:billing_address><ns1:firstname>Bob</ns1:firstname><ns1:lastname>Lee</ns1:lastname></ns1:billing_address>"
                + "<ns1:items>" + Items("<ns1:item_id>5</ns1:item_id><ns1:product_id>9</ns1:product_id><ns1:sku>L1</ns1:sku><ns1:qty_ordered>2.0000</ns1:qty_ordered><ns1:product_options>a:1:{s:7:\"options\";a:1:{i:0;a:2:{s:5:\"label\";s:5:\"Color\";s:5:\"value\";s:3:\"Red\";}}}</ns1:product_options>") + "</ns1:items>"
                + "<ns1:payment><ns1:method>checkmo</ns1:method></ns1:payment>"
                + "<ns1:status_history>" + Items("<ns1:is_customer_notified>1</ns1:is_customer_notified><ns1:status>pending</ns1:status><ns1:comment>new</ns1:comment>") + "</ns1:status_history>");
            Reply("customerGroupList", Items("<ns1:customer_group_id>1</ns1:customer_group_id><ns1:customer_group_code>General</ns1:customer_group_code>",
                "<ns1:customer_group_id>2</ns1:customer_group_id><ns1:customer_group_code>Wholesale</ns1:customer_group_code>"));
            MgtOrder order = new MgtOrderApi(_shop).GetSingle("100000001");
            // ShippingName is expected to join the shipping address's first and last names with a
            // space.
            Assert.Equal("Ann Lee", order.ShippingName);
            Assert.Equal("Leeds", order.Info.ShippingAddress.City);
            Assert.Equal("Wholesale", order.Info.CustomerGroupName);
            MgtOrderItem item = order.Info.Items.Single();
            // qty_ordered "2.0000" is expected to map to the whole number 2.
            Assert.Equal(2, item.QtyToOrdered);
            Assert.Equal("Color", item.Options.Single().Key);
            Assert.Equal("Red", item.Options.Single().Value);
            Assert.Equal("checkmo", order.Info.PaymentMethod);
            Assert.True(order.Info.StatusHistory.Single().IsCustomerNotified);
        }

        [Fact]
        public void Orders_HoldUnholdCancelAndCommentSendTheOrderAndWireValues()
        {
            // Four calls draw four replies in the same order, so _requests[0] to _requests[3]
            // belong to Hold, Unhold, Cancel and AddComment.
            MgtOrderApi api = new MgtOrderApi(_shop);
            Reply("salesOrderHold", "true");
            Reply("salesOrderUnhold", "true");
            Reply("salesOrderCancel", "false");
            Reply("salesOrderAddComment", "true");
            Assert.True(api.Hold("100000001"));
            Assert.True(api.Unhold("100000001"));
            // Cancel returns the service's result unchanged, here false.
            Assert.False(api.Cancel("100000001"));
            Assert.True(api.AddComment("100000001", MgtOrderStatus.holded, "wait", true));
            Assert.Contains("<salesOrderHoldRequestParam", _requests[0]);
            Assert.Contains("<orderIncrementId>100000001</orderIncrementId>", _requests[2]);
            // The status travels by its enum name, and the notify flag true travels as 1.
            Assert.Contains("<status>holded</status><comment>wait</comment><notify>1</notify>", _requests[3]);
        }

        [Fact]
        public void Invoices_CreateSendsItemQuantitiesAndListReturnsTheInvoices()
        {
            // A line to invoice is identified by the item's ItemId, with the quantity to invoice
            // beside it.
            MgtOrderItemModify[] lines = { new MgtOrderItemModify { Value = new MgtOrderItem { ItemId = 5 }, Quantity = 2 } };
            Reply("salesOrderInvoiceCreate", "200000001");
            // Invoice returns the new invoice's increment id taken from the reply. Its email flag
            // true and include-comment flag false appear as 1 and 0 in the request.
            Assert.Equal("200000001", new MgtOrderApi(_shop).Invoice("100000001", lines, "paid", true, false));
            Assert.Contains("<order_item_id>5</order_item_id><qty>2</qty>", _requests[0]);
            Assert.Contains("<email>1</email><includeComment>0</includeComment>", _requests[0]);

            // GetList is queued before AddComment because the calls below run in that order. The
            // second invoice carries only its increment_id.
            Reply("salesOrderInvoiceList", Items("<ns1:increment_id>200000001</ns1:increment_id><ns1:order_id>1</ns1:order_id><ns1:state>2</ns1:state><ns1:grand_total>12.5</ns1:grand_total>",
                "<ns1:increment_id>200000002</ns1:increment_id>"));
            Reply("salesOrderInvoiceAddComment", "true");
            // This API takes its shop through the CurrentShop property instead of a constructor.
            MgtOrderInvoiceApi invoices = new MgtOrderInvoiceApi { CurrentShop = _shop };
            salesOrderInvoiceEntity[] list = invoices.GetList();
            Assert.Equal(new[] { "200000001", "200000002" }, list.Select(i => i.increment_id));
            // The invoice API returns raw service entities, so numbers such as order_id and
            // grand_total stay strings.
            Assert.Equal(new[] { "1", "2", "12.5" }, new[] { list[0].order_id, list[0].state, list[0].grand_total });
            Assert.True(invoices.AddComment("200000001", "thanks", false, true));
        }

        [Fact]
        public void Shipments_ShipCreatesTheShipmentThenAddsEachTrackToIt()
        {
            MgtOrderItemModify[] lines = { new MgtOrderItemModify { Value = new MgtOrderItem { ItemId = 5 }, Quantity = 1 } };
            MgtOrderTrackInfo track = new MgtOrderTrackInfo { CarrierCode = new MgtOrderItemOption { Key = "DHL", Value = "dhl" }, Title = "DHL", TrackingNumber = "TN1" };
            Reply("salesOrderShipmentCreate", "300000001");
            Reply("salesOrderShipmentAddTrack", "7");
            // Ship creates the shipment first, then sends one AddTrack with the returned shipment
            // number for each track. The null track yields no request, which is why only two
            // requests are counted.
            Assert.True(new MgtOrderApi(_shop).Ship("100000001", lines, new[] { track, null }, "sent", false, false));
            Assert.Equal(2, _requests.Count);
            Assert.Contains("<email>0</email>", _requests[0]);
            // The carrier value sent is CarrierCode.Value, not its Key.
            Assert.Contains("<shipmentIncrementId>300000001</shipmentIncrementId><carrier>dhl</carrier><title>DHL</title><trackNumber>TN1</trackNumber>", _requests[1]);

            Reply("salesOrderShipmentAddComment", "true");
            // The replies are queued in call order: AddComment runs before GetList.
            Reply("salesOrderShipmentList", Items("<ns1:increment_id>300000001</ns1:increment_id><ns1:order_increment_id>100000001</ns1:order_increment_id><ns1:total_qty>1.0000</ns1:total_qty>"));
            MgtOrderShipmentApi shipments = new MgtOrderShipmentApi { CurrentShop = _shop };
            Assert.True(shipments.AddComment("300000001", "on its way", true, false));
            salesOrderShipmentEntity shipment = Assert.Single(shipments.GetList());
            Assert.Equal(new[] { "300000001", "100000001", "1.0000" }, new[] { shipment.increment_id, shipment.order_increment_id, shipment.total_qty });
        }

        [Fact]
        public void CreditMemos_RefundSendsAPositiveAdjustmentAsNegativeAndTheReverse()
        {
            MgtOrderItemModify[] lines = { new MgtOrderItemModify { Value = new MgtOrderItem { ItemId = 5 }, Quantity = 1 } };
            Reply("salesOrderCreditmemoCreate", "400000001");
            Reply("salesOrderCreditmemoCreate", "400000002");
            MgtOrderApi api = new MgtOrderApi(_shop);
            // After the comment come the shipping amount 3.5 and the adjustment 5, then the notify
            // and include-comment flags. Credit memo creation is called once per Refunded call.
            Assert.Equal("400000001", api.Refunded("100000001", lines, "sorry", 3.5, 5, true, false));
            Assert.Equal("400000002", api.Refunded("100000001", lines, "sorry", 0, -2, true, false));
            // A positive adjustment, 5, goes out as adjustment_negative 5 with adjustment_positive
            // 0.
            Assert.Contains("<shipping_amount>3.5</shipping_amount><adjustment_positive>0</adjustment_positive><adjustment_negative>5</adjustment_negative>", _requests[0]);
            // A negative adjustment, -2, goes out as adjustment_positive 2 with
            // adjustment_negative 0.
            Assert.Contains("<adjustment_positive>2</adjustment_positive><adjustment_negative>0</adjustment_negative>", _requests[1]);
            Assert.Contains("<notifyCustomer>1</notifyCustomer><includeComment>0</includeComment>", _requests[0]);
        }

        [Fact]
        public void CustomersDirectoryAndCategories_AreReadAndUpdated()
        {
            // Seven replies are queued, one per call below in the order made: customer info,
            // customer update, address update, country list, region list, category tree, then
            // address info.
            Reply("customerCustomerInfo", "<ns1:customer_id>42</ns1:customer_id><ns1:email>ann@shop.example</ns1:email><ns1:firstname>Ann</ns1:firstname><ns1:group_id>2</ns1:group_id>");
            Reply("customerCustomerUpdate", "true");
            Reply("customerAddressUpdate", "true");
            Reply("directoryCountryList", Items("<ns1:country_id>DE</ns1:country_id><ns1:iso2_code>DE</ns1:iso2_code><ns1:iso3_code>DEU</ns1:iso3_code><ns1:name>Germany</ns1:name>",
                "<ns1:country_id>FR</ns1:country_id><ns1:name>France</ns1:name>"));
            Reply("directoryRegionList", Items("<ns1:region_id>12</ns1:region_id><ns1:code>CA</ns1:code><ns1:name>California</ns1:name>"));
            Reply("catalogCategoryTree", "<ns1:category_id>1</ns1:category_id><ns1:name>Root</ns1:name><ns1:level>0</ns1:level><ns1:children>"
                + Items("<ns1:category_id>2</ns1:category_id><ns1:name>Lamps</ns1:name><ns1:position>3</ns1:position><ns1:level>1</ns1:level><ns1:is_active>1</ns1:is_active>",
                    "<ns1:category_id>3</ns1:category_id><ns1:name>Old</ns1:name><ns1:level>1</ns1:level><ns1:is_active>0</ns1:is_active>") + "</ns1:children>");
            Reply("customerAddressInfo", "<ns1:customer_address_id>8</ns1:customer_address_id><ns1:city>Leeds</ns1:city><ns1:region_id>3</ns1:region_id><ns1:is_default_billing>true</ns1:is_default_billing>");
            MgtCustomerApi customers = new MgtCustomerApi(_shop);
            customerCustomerEntity customer = customers.GetInfo(42);
            Assert.Equal(new object[] { 42, "ann@shop.example", "Ann", 2 }, new object[] { customer.customer_id, customer.email, customer.firstname, customer.group_id });
            // group_idSpecified must be set for the XML serializer to emit group_id at all; the
            // request assert below shows it sent.
            Assert.True(customers.Update(42, new customerCustomerEntityToCreate { firstname = "Bob", group_id = 3, group_idSpecified = true }));
            // The street array is sent as complexObjectArray items inside street.
            Assert.True(new MgtCustomerAddressApi { CurrentShop = _shop }.Update(8, new customerAddressEntityCreate { city = "York", street = new[] { "1 Lane" } }));
            MgtDirectoryApi directory = new MgtDirectoryApi { CurrentShop = _shop };
            Assert.Equal(new[] { "Germany", "France" }, directory.GetCountryList().Select(c => c.name));
            directoryRegionEntity region = Assert.Single(directory.GetRegionList("US"));
            Assert.Equal(new[] { "12", "CA", "California" }, new[] { region.region_id, region.code, region.name });
            // The category tree maps is_active 1 and 0 to true and false, and position to Postion,
            // for each child.
            MgtCategory tree = new MgtCategoryApi(_shop).GetTree();
            customerAddressEntityItem address = customers.GetAddress(8);
            Assert.Equal(new object[] { 8, "Leeds", 3, true }, new object[] { address.customer_address_id, address.city, address.region_id, address.is_default_billing });
            // The request indexes follow the queue order above, so request 4 is the region list
            // query.
            Assert.Contains("<customerId>42</customerId>", _requests[0]);
            Assert.Contains("<firstname>Bob</firstname><group_id>3</group_id></customerData>", _requests[1]);
            Assert.Contains("<addressId>8</addressId>", _requests[2]);
            Assert.Contains("<city>York</city><street><complexObjectArray>1 Lane</complexObjectArray></street></addressData>", _requests[2]);
            // The country code passed to GetRegionList is sent as the country element.
            Assert.Contains("<country>US</country>", _requests[4]);
            Assert.Equal("Root", tree.Name);
            Assert.Equal(new[] { true, false }, tree.Children.Select(c => c.IsActive));
            Assert.Equal(3, tree.Children[0].Postion);
        }

        [Fact]
        public void ExpiredSession_IsAnnouncedForSignInAndTheCallRetried()
        {
            // The shop has no controller here (a platform controller needs WPF), so the sink retries
            // at once after announcing the shop for sign-in. The api is held in a local: Mono's JIT
            // calls a method straight on a freshly made object, past the context proxy.
            MgtOrderApi api = new MgtOrderApi(_shop);
            int authorized = 0;
            // ShopAuthorized is a static event, so the handler counts only announcements for this
            // test's own shop.
            EventHandler<ShopAuthorizeEventArgs> handler = (sender, e) => { if (e.Shop == _shop) { authorized++; } };
            JSON.GTA.AppContext.ShopAuthorized += handler;
            try
            {
                // The first request draws the session-expired fault and the retried request draws
                // the success reply.
                Fault("Session expired. Try to relogin.");
                Reply("salesOrderHold", "true");
                Assert.True(api.Hold("100000001"));
            }
            finally
            {
                // Unsubscribing in finally keeps the static event from holding this test's handler
                // after the test, even if the call throws.
                JSON.GTA.AppContext.ShopAuthorized -= handler;
            }
            Assert.Equal(1, authorized);
            // Exactly two requests: the original call and a single retry.
            Assert.Equal(2, _requests.Count);
        }
    }
}
