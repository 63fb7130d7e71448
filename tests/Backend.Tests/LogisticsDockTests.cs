/*
 * Runs each carrier client from LogisticsApi.CreateLogisticsService against a fake HTTP server
 * that lives inside the test class. The constructor starts an HttpListener on a free loopback
 * port, starts a background Serve thread and points WebRequest.DefaultWebProxy at it, so the
 * clients' requests reach the listener whatever host they name. Serve records each request as a
 * Call and answers with the body from _answer, plus the shared _status and _contentType. Each test
 * sets those fields, calls the client, then checks the reply it parsed and the requests in Posts.
 * Dispose restores the old proxy and stops the listener, which ends the Serve loop.
 */
using JSON.LogisticsDock;
using Newtonsoft.Json.Linq;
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
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The carrier clients behind LogisticsApi.CreateLogisticsService, as 037 and 049 call them. Every
    /// request goes through WebRequest.DefaultWebProxy to a listener on 127.0.0.1, which records it and
    /// answers in the carrier's reply shape.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class LogisticsDockTests : IDisposable
    {
        /// <summary>
        /// One request as the listener received it. Url is the raw request target, and a proxied
        /// request carries the full absolute URL there, which is why tests compare it with complete
        /// addresses.
        /// </summary>
        public class Call
        {
            public string Method, Url, Body, ContentType, SoapAction;
            /// <summary>
            /// Parses Body on every read, so reading it throws when the body is SOAP or form text
            /// rather than JSON.
            /// </summary>
            public JObject Json { get { return JObject.Parse(Body); } }
        }

        readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Captured when the instance is created, before the constructor replaces the global proxy,
        /// so Dispose can put the original back.
        /// </summary>
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Every request in arrival order, GETs included. Serve adds to it and the tests read it,
        /// both under a lock on the list itself.
        /// </summary>
        readonly List<Call> _calls = new List<Call>();
        /// <summary>
        /// Builds the reply body for each recorded call. Tests swap it between client calls, and it
        /// starts as an empty reply.
        /// </summary>
        Func<Call, string> _answer = c => "";
        /// <summary>
        /// Sent as the Content-Type of every reply. The PDF tests change it so the client can tell
        /// a label file from a JSON reply.
        /// </summary>
        string _contentType = "text/plain";
        /// <summary>
        /// Sent as the status of every reply. The Btd retry test sets it to 500 to make the fault
        /// reply an error status.
        /// </summary>
        int _status = 200;

        public LogisticsDockTests()
        {
            // Binding a TcpListener to port 0 lets the OS choose a free port. The port is read and
            // the probe released, so the HttpListener can bind that same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "+" host makes the listener accept requests whatever host name they carry, which
            // matters because proxied requests name the carrier's host.
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            // A background thread does not keep the test process alive once the tests end, and
            // Serve blocks in GetContext until the listener stops.
            new Thread(Serve) { IsBackground = true }.Start();
            // Set last, so the listener is already accepting by the time any client request can
            // use the proxy.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            // Restored before the listener stops, so nothing later in the same collection is
            // routed to a dead port.
            WebRequest.DefaultWebProxy = _oldProxy;
            // Stopping the listener makes the pending GetContext in Serve throw, and Serve's catch
            // filter then ends the thread.
            _listener.Stop();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks until the next request arrives. Requests are served one at a time, in
                    // order.
                    HttpListenerContext ctx = _listener.GetContext();
                    var call = new Call
                    {
                        Method = ctx.Request.HttpMethod,
                        Url = ctx.Request.RawUrl,
                        Body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd(),
                        ContentType = ctx.Request.ContentType,
                        SoapAction = ctx.Request.Headers["SOAPAction"],
                    };
                    string answer;
                    // The call is recorded and the answer is chosen under one lock, so a test that
                    // reads Posts afterwards sees every call that has been answered. A test can
                    // also swap _answer without racing a half-recorded request.
                    lock (_calls)
                    {
                        _calls.Add(call);
                        answer = _answer(call);
                    }
                    // Replies are encoded as UTF-8. The PDF test depends on this, because
                    // non-ASCII characters in the answer become two-byte sequences.
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.StatusCode = _status;
                    ctx.Response.ContentType = _contentType;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Close ends the response, which lets the client's request complete.
                    ctx.Response.Close();
                }
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
        }

        /// <summary>
        /// Keeps only POSTs, so the TimeStamp GET that Niumen clients send first is not counted.
        /// The array is a snapshot taken under the lock.
        /// </summary>
        Call[] Posts { get { lock (_calls) return _calls.Where(c => c.Method == "POST").ToArray(); } }

        static string Md5(string text)
        {
            // Produces uppercase hex with the dashes from BitConverter.ToString removed. For
            // example, bytes 0A and FF become "0A-FF" and then "0AFF". The expected signatures are
            // compared in this form.
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        #region Niumen family (037)

        /// <summary>
        /// A Niumen account needs an Id and a SecretKey. The key is sent raw in VerifyAccount and
        /// hashed into the MD5 field of the other commands.
        /// </summary>
        static readonly LogisticsAccountLDO NiumenAccount = new LogisticsAccountLDO { Id = "1001", SecretKey = "key" };

        /// <summary>Answers the TimeStamp GET every Niumen call makes first, and POSTs with post.</summary>
        void NiumenServer(string post)
        {
            // Every GET whose URL contains TimeStamp gets ReturnValue 5000, and that number
            // reappears as TimeStamp or RevTimeStamp in the signed POST. Any other request gets
            // post.
            _answer = c => c.Method == "GET" && c.Url.Contains("TimeStamp") ? "{\"ReturnValue\":5000}" : post;
        }

        /// <summary>The receiver, channel and two products, as 037 fills them.</summary>
        static T Order<T>(T order) where T : LogisticsOrderLDO
        {
            // Order writes the Number, so every order built here carries it. The Niumen replies
            // and queries assert on it.
            order.Number = "ORDER-1";
            order.Contact = "Ivan";
            order.City = "Moscow";
            order.Province = "Moscow";
            order.Street1 = "Lenina 1";
            // Street1 and Street2 are joined with Environment.NewLine into the Niumen cAddr field.
            order.Street2 = "kv 2";
            order.Postcode = "101000";
            order.CountryCode = "RU";
            order.CountryCn = "俄罗斯";
            order.CountryEn = "Russia";
            order.Tel = "7495";
            order.LogisticsWay = new LogisticsChannelLDO("俄罗斯专线", "RUZX");
            // Quantities of 2 and 1 give the item count of 3 asserted for Niumen EUB and Btd.
            // Declared weights 0.2 and 0.3 sum to the fWeight of 0.5, and values 3.5 and 1.5 sum
            // to 5.0. Neither sum is multiplied by quantity.
            order.ProductList = new ObservableCollection<OrderProductLDO>
            {
                new OrderProductLDO { SkuCode = "SKU1", TradeNameCn = "杯子", TradeNameEn = "Cup", Quantity = 2, DeclareValue = 3.5M, DeclareWeight = 0.2M },
                new OrderProductLDO { SkuCode = "SKU2", TradeNameCn = "盘子", TradeNameEn = "Plate", Quantity = 1, DeclareValue = 1.5M, DeclareWeight = 0.3M },
            };
            return order;
        }

        static NiumenLogisticsOrderLDO NiumenOrder()
        {
            // The item type set here is sent as iItem_Type and asserted to be 1. Order overwrites
            // Postcode with the same value.
            return Order(new NiumenLogisticsOrderLDO { Postcode = "101000", NiumenItemType = NiumenItemType.PostalParcel });
        }

        [Fact]
        public void NiumenVerifyAccountPostsTheAccountAndReadsReturnValue()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.SyveDor, false);
            NiumenServer("{\"ReturnValue\":1}");

            Assert.True(api.VerifyAccount(NiumenAccount));
            Call post = Assert.Single(Posts);
            // Only the prefix is checked, so any query parameters after DoApi are not compared.
            Assert.StartsWith("http://www.syvedor.example/cgi-bin/EmsData.dll?DoApi", post.Url);
            Assert.Equal("1001", post.Json.Value<string>("icID"));
            // VerifyAccount sends the secret key as given in the MD5 field. The other commands
            // send a hash there.
            Assert.Equal("key", post.Json.Value<string>("MD5"));
            Assert.Equal(5000, post.Json.Value<long>("RevTimeStamp"));

            NiumenServer("{\"ReturnValue\":0,\"errMsg\":\"no such client\",\"errCode\":\"-711\"}");
            // A ReturnValue of 0 becomes an exception whose message puts errMsg in brackets
            // followed by errCode.
            Assert.Equal("(no such client)-711", Assert.Throws<Exception>(() => api.VerifyAccount(NiumenAccount)).Message);
            // A blank key is refused before anything is sent.
            Assert.Throws<Exception>(() => api.VerifyAccount(new LogisticsAccountLDO { Id = "1001" }));
            // Two POSTs: the successful verify and the refused one. The blank-key call adds none.
            Assert.Equal(2, Posts.Length);
        }

        [Fact]
        public void NiumenGetChannelsSignsTheRequestAndReadsTheList()
        {
            NiumenServer("{\"ReturnValue\":2,\"List\":[{\"cName\":\"俄罗斯专线\",\"oName\":\"RUZX\"},{\"cName\":\"E邮宝\",\"oName\":\"EUB\"}]}");

            var channels = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.SyveDor, false).GetChannels(NiumenAccount);

            // Each list entry's cName becomes the channel Name and its oName becomes its Value,
            // kept in reply order.
            Assert.Equal(new[] { "俄罗斯专线", "E邮宝" }, channels.Select(c => c.Name));
            Assert.Equal(new[] { "RUZX", "EUB" }, channels.Select(c => c.Value));
            JObject body = Assert.Single(Posts).Json;
            Assert.Equal("EmsKindList", body.Value<string>("cmd"));
            Assert.Equal(5000, body.Value<long>("TimeStamp"));
            // The signature is the uppercase MD5 of account Id, timestamp and key joined with no
            // separator, here "10015000key".
            Assert.Equal(Md5("1001" + "5000" + "key"), body.Value<string>("MD5"));
        }

        [Fact]
        public void NiumenSubmitOrderSendsTheOrderAndReadsTheNumber()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.SyveDor, false);
            NiumenServer("{\"ReturnValue\":1,\"OK\":1,\"ErrList\":[{\"cNo\":\"RU123456789CN\"}]}");

            SubmitResultLDO result = api.SubmitOrder(NiumenAccount, NiumenOrder());

            Assert.Equal("RU123456789CN", result.TrackNo);
            JObject body = Assert.Single(Posts).Json;
            Assert.Equal("PreInputSet", body.Value<string>("cmd"));
            Assert.Equal(Md5("1001" + "5000" + "key"), body.Value<string>("MD5"));
            JObject rec = body.Value<JObject>("RecList");
            Assert.Equal("RUZX", rec.Value<string>("cEmsKind"));
            Assert.Equal(1, rec.Value<int>("iItem_Type"));
            Assert.Equal(0.5M, rec.Value<decimal>("fWeight"));
            Assert.Equal(5.0M, rec.Value<decimal>("fvalue"));
            // The expected value depends on Environment.NewLine, so it matches whatever line break
            // the running platform uses.
            Assert.Equal("Lenina 1" + Environment.NewLine + "kv 2", rec.Value<string>("cAddr"));
            Assert.Equal("101000", rec.Value<string>("cZipCode"));
            Assert.Equal(new[] { "Cup", "Plate" }, rec["GoodsList"].Select(g => g.Value<string>("cGoodsName")));

            // Error replies: a negative ReturnValue is looked up, OK = 0 carries the carrier's message.
            NiumenServer("{\"ReturnValue\":-731}");
            // A negative ReturnValue with no message is turned into a known message text by the
            // client. The listener here supplies only the number.
            Assert.Equal("MD5 错误，不匹配", Assert.Throws<Exception>(() => api.SubmitOrder(NiumenAccount, NiumenOrder())).Message);
            NiumenServer("{\"ReturnValue\":1,\"OK\":0,\"ErrList\":[{\"cNo\":\"ORDER-1\",\"cMess\":\"邮编错误\"}]}");
            // With OK at 0, the cMess of the first ErrList entry becomes the exception message.
            Assert.Equal("邮编错误", Assert.Throws<Exception>(() => api.SubmitOrder(NiumenAccount, NiumenOrder())).Message);

            // An order failing its own checks is not sent.
            var tooLong = NiumenOrder();
            // 65 characters is one more than the contact length the client accepts, so validation
            // rejects the order before any request.
            tooLong.Contact = new string('x', 65);
            Assert.Throws<Exception>(() => api.SubmitOrder(NiumenAccount, tooLong));
            // Three POSTs: the successful submit and the two error replies. The over-long order
            // adds none.
            Assert.Equal(3, Posts.Length);
        }

        [Fact]
        public void NiumenEubSubmitOrderPostsEPostUpload()
        {
            // The reply has the same shape as the plain Niumen submit, but the EUB client sends a
            // different command with flat fields.
            NiumenServer("{\"ReturnValue\":1,\"OK\":1,\"ErrList\":[{\"cNo\":\"LN1\"}]}");

            var result = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.NysagawaEUB, true).SubmitOrder(NiumenAccount, NiumenOrder());

            Assert.Equal("LN1", result.TrackNo);
            JObject body = Assert.Single(Posts).Json;
            Assert.Equal("EPostUpload", body.Value<string>("cmd"));
            Assert.Equal("ORDER-1", body.Value<string>("cNo"));
            // cItemCount is the sum of quantities, 2 + 1.
            Assert.Equal(3, body.Value<int>("cItemCount"));
        }

        [Fact]
        public void NiumenQueryLogisticsInfoSendsItsCommandAsCmd()
        {
            NiumenServer("{\"ReturnValue\":1,\"RecList\":[{\"cNo\":\"RU1\"}]}");

            var result = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.Nysagawa, false).QueryLogisticsInfo(NiumenAccount, "ORDER-1");

            Assert.Equal("RU1", result.TrackNo);
            JObject body = Assert.Single(Posts).Json;
            Assert.Equal("RecList", body.Value<string>("cmd"));
            // The order number goes out as cqNum, and TrackNo comes from cNo in the first RecList
            // entry.
            Assert.Equal("ORDER-1", body.Value<string>("cqNum"));
        }

        [Fact]
        public void DafeiGuojiSubmitsToItsOwnSubmitAddress()
        {
            // The same protocol as the other Niumen clients, but the submit URL points at a
            // different host, checked below.
            NiumenServer("{\"ReturnValue\":1,\"OK\":1,\"ErrList\":[{\"cNo\":\"DF1\"}]}");

            var result = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.DafeiGuoji, false).SubmitOrder(NiumenAccount, NiumenOrder());

            Assert.Equal("DF1", result.TrackNo);
            Assert.StartsWith("http://203.0.113.10/cgi-bin/EmsData.dll?DoApi", Assert.Single(Posts).Url);
        }

        [Fact]
        public void NiumenGetLabelTypeReadsTheLabelList()
        {
            // This answer ignores the method, since the label list is fetched with a single
            // request and no TimeStamp GET.
            _answer = c => "{\"ReturnValue\":1,\"RecList\":[{\"cName\":\"10x10\",\"iID\":\"7\"},{\"cName\":\"A4\",\"iID\":\"9\"}]}";

            var labels = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.SyveDor, false).GetLabelType(NiumenAccount);

            Assert.Equal(new[] { "10x10", "A4" }, labels.Select(l => l.Name));
            Assert.Equal(new[] { "7", "9" }, labels.Select(l => l.Value));
            // Reads _calls rather than Posts, so Single shows the label list takes exactly one
            // request of any method.
            Assert.StartsWith("http://www.syvedor.example/cgi-bin/GInfo.dll?ajxEmsQueryPDFLabel&r=", Assert.Single(_calls).Url);
        }

        [Fact]
        public void NiumenPrintLabelByteReturnsThePdfOrTheLabelAddress()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.SyveDor, false);
            NiumenServer("%PDF-1.4 label");
            // The PDF content type tells the client to return the reply body as the label bytes.
            _contentType = "application/pdf";

            byte[] pdf = api.PrintLabelByte(NiumenAccount, new PrintParameterLDO { Label = "7" }, new List<string> { "RU1", "RU2" }, LogisticsCompanyLDO.SyveDor);

            Assert.Equal("%PDF-1.4 label", Encoding.UTF8.GetString(pdf));
            Call post = Assert.Single(Posts);
            Assert.StartsWith("http://www.syvedor.example/cgi-bin/GInfo.dll?DoApi", post.Url);
            Assert.Equal("sGetLabel", post.Json.Value<string>("cmd"));
            Assert.Equal("7", post.Json.Value<string>("cLabelIDs"));
            // aNo holds every track number in the given order, and cLabelIDs holds the chosen
            // label.
            Assert.Equal(new[] { "RU1", "RU2" }, post.Json["aNo"].Values<string>());

            // IML (037's 海艺) asks for the PDF by post number and may answer with its address.
            NiumenServer("{\"ReturnValue\":1,\"cMess\":\"http://label.example/1.pdf\"}");
            // For a JSON reply, cMess is returned as the UTF-8 bytes of its text instead of a
            // file.
            _contentType = "application/json";
            byte[] address = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.IMLPacket, false)
                .PrintLabelByte(NiumenAccount, new PrintParameterLDO { Label = "IML10X10" }, new List<string> { "P1" }, LogisticsCompanyLDO.IMLPacket);
            Assert.Equal("http://label.example/1.pdf", Encoding.UTF8.GetString(address));
            // Index 1, because Posts still holds the first PrintLabelByte request from this test.
            JObject iml = Posts[1].Json;
            Assert.Equal("sEPostPdfb", iml.Value<string>("cmd"));
            Assert.Equal(new[] { "P1" }, iml["aqNo"].Values<string>());
        }

        [Fact]
        public void NiumenPrintLabelKeepsThePdfBytes()
        {
            // The listener sends this text as UTF-8, so the PDF body holds bytes above 0x7F.
            const string pdf = "%PDF-1.4\n%âãÏÓ\nstream";
            NiumenServer(pdf);
            _contentType = "application/pdf";

            string label = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.SyveDor, false).PrintLabel(NiumenAccount, new PrintParameterLDO { Label = "7" }, new List<string> { "RU1" });

            Assert.StartsWith("%PDF-1.4", label);
            // Encoding the returned string as ISO-8859-1 maps each character back to one byte. The
            // two byte arrays match only if PrintLabel turned each byte of the reply into the
            // character of the same code.
            Assert.Equal(Encoding.UTF8.GetBytes(pdf), Encoding.GetEncoding("ISO-8859-1").GetBytes(label));
        }

        #endregion

        #region Btd

        /// <summary>
        /// A Btd account is identified by Id and Name. These are sent as clientId and clientAccount
        /// in every SOAP call.
        /// </summary>
        static readonly LogisticsAccountLDO BtdAccount = new LogisticsAccountLDO { Id = "C7", Name = "shop" };

        /// <summary>
        /// Wraps a body fragment in a SOAP 1.1 envelope. The fragment supplies its own response
        /// element and namespaces.
        /// </summary>
        static string Soap(string body)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        /// <summary>
        /// The a: prefix is unbound here, so each answer binds it on the enclosing Result element.
        /// The submit and the label test bind it to different namespaces and both still yield
        /// BT001.
        /// </summary>
        const string BtdResult = "<a:TrackingNumber>BT001</a:TrackingNumber><a:PostAccountAddress>Guangzhou</a:PostAccountAddress><a:PostAccountId>9</a:PostAccountId>"
            + "<a:PostAccountName>Sunyou</a:PostAccountName><a:ReturnPostOffice>GZ</a:ReturnPostOffice><a:ShippingWay>bpost</a:ShippingWay><a:Weight>0.5</a:Weight>";

        [Fact]
        public void BtdVerifyAccountAndChannelsCallTheLogisticsService()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.Btd);
            // The SOAPAction header decides which reply is sent, so one answer serves both calls
            // in this test.
            _answer = c => c.SoapAction.EndsWith("/Verify")
                ? Soap("<VerifyResponse xmlns=\"http://tempuri.org/\"><VerifyResult>true</VerifyResult></VerifyResponse>")
                : Soap("<GetLogisticsWayResponse xmlns=\"http://tempuri.org/\"><GetLogisticsWayResult><string>bpost</string><string>EUB</string></GetLogisticsWayResult></GetLogisticsWayResponse>");

            Assert.True(api.VerifyAccount(BtdAccount));
            Assert.Equal(new[] { "bpost", "EUB" }, api.GetChannels(BtdAccount).Select(c => c.Value));

            // Every SOAP operation posts to the same service URL, and only the SOAPAction differs.
            Assert.All(Posts, c => Assert.Equal("http://203.0.113.10:8099/LogisticsService.svc", c.Url));
            Assert.Equal("http://tempuri.org/ILogisticsService/Verify", Posts[0].SoapAction);
            Assert.Contains("<clientId>C7</clientId><clientAccount>shop</clientAccount>", Posts[0].Body);
            Assert.Equal("http://tempuri.org/ILogisticsService/GetLogisticsWay", Posts[1].SoapAction);

            // A fault whose detail has a FaultMessage Type makes that Type the exception message,
            // not the faultstring.
            _answer = c => Soap("<s:Fault><faultcode>s:Client</faultcode><faultstring>x</faultstring><detail><FaultMessage><Type>账号无效</Type></FaultMessage></detail></s:Fault>");
            Assert.Equal("账号无效", Assert.Throws<Exception>(() => api.GetChannels(BtdAccount)).Message);
        }

        [Fact]
        public void BtdSubmitOrderSendsTheEnvelopeAndReadsTheResult()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.Btd);
            _answer = c => Soap("<CreateOrderResponse xmlns=\"http://tempuri.org/\"><CreateOrderResult xmlns:a=\"http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity\">" + BtdResult + "</CreateOrderResult></CreateOrderResponse>");
            var order = Order(new LogisticsOrderLDO());

            SubmitResultLDO result = api.SubmitOrder(BtdAccount, order);

            Assert.Equal("BT001", result.TrackNo);
            Assert.Equal("bpost", result.ShippingWay);
            Assert.Equal("0.5", result.Weight);
            Call post = Assert.Single(Posts);
            Assert.Equal("http://tempuri.org/ILogisticsService/CreateOrder", post.SoapAction);
            Assert.Contains("<a:Id>ORDER-1</a:Id>", post.Body);
            Assert.Contains("<a:ShippingWay>RUZX</a:ShippingWay>", post.Body);
            // Quantity is the sum over products, 2 + 1. SkuCodes holds the first SKU.
            Assert.Contains("<a:Quantity>3</a:Quantity>", post.Body);
            Assert.Contains("<a:SkuCodes>SKU1</a:SkuCodes>", post.Body);

            // A fault with an error status is retried, then its faultstring becomes the message.
            api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.Btd);
            _status = 500;
            _answer = c => Soap("<s:Fault><faultcode>s:Client</faultcode><faultstring>订单号重复</faultstring></s:Fault>");
            Assert.Equal("订单号重复", Assert.Throws<Exception>(() => api.SubmitOrder(BtdAccount, order)).Message);
            // Four POSTs: one from the successful submit, then three attempts at the failing one
            // before the fault is raised.
            Assert.Equal(4, Posts.Length);
        }

        [Fact]
        public void BtdLabelTypesPrintAddressAndQuery()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.Btd);
            _answer = c => c.SoapAction.EndsWith("/GetLabelType")
                ? Soap("<GetLabelTypeResponse xmlns=\"http://tempuri.org/\"><GetLabelTypeResult><string>10x10</string><string>A4</string></GetLabelTypeResult></GetLabelTypeResponse>")
                : Soap("<GetLogisticsInfoResponse xmlns=\"http://tempuri.org/\"><GetLogisticsInfoResult xmlns:a=\"urn:a\">" + BtdResult + "</GetLogisticsInfoResult></GetLogisticsInfoResponse>");

            Assert.Equal(new[] { "10x10", "A4" }, api.GetLabelType(BtdAccount).Select(l => l.Name));
            Assert.Equal("BT001", api.QueryLogisticsInfo(BtdAccount, "BT001").TrackNo);
            Assert.Equal("http://tempuri.org/ILogisticsService/GetLogisticsInfo", Posts[1].SoapAction);

            // The label string is appended as given after clientId. Numbers are joined with
            // commas, and IsInvoice adds HasInvoice=1.
            string address = api.PrintLabel(BtdAccount, new PrintParameterLDO { Label = "&Size=10x10", IsInvoice = true }, new List<string> { "BT001", "BT002" });
            Assert.Equal("http://203.0.113.10:8099/GenerateLabels.ashx?clientId=C7&Size=10x10&Number=BT001,BT002&HasInvoice=1", address);
            // Still two POSTs, because PrintLabel builds the label URL locally and sends nothing.
            Assert.Equal(2, Posts.Length);
        }

        [Fact]
        public void BtdQueryLogisticsInfoSendsTheNumberAndReadsItsReply()
        {
            // Replacing the number in the shared fragment shows that TrackNo is read from the
            // reply, not copied from the query argument.
            _answer = c => Soap("<GetLogisticsInfoResponse xmlns=\"http://tempuri.org/\"><GetLogisticsInfoResult xmlns:a=\"http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity\">"
                + BtdResult.Replace("BT001", "BT777") + "</GetLogisticsInfoResult></GetLogisticsInfoResponse>");

            SubmitResultLDO result = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.Btd).QueryLogisticsInfo(BtdAccount, "BT777");

            Assert.Equal("BT777", result.TrackNo);
            Assert.Equal("Sunyou", result.PostAccountName);
            // The number is sent right after clientId and clientAccount, as the last child of
            // GetLogisticsInfo.
            Assert.Contains("<clientId>C7</clientId><clientAccount>shop</clientAccount><number>BT777</number></GetLogisticsInfo>", Assert.Single(Posts).Body);
        }

        #endregion

        #region Wedo (049)

        /// <summary>
        /// A Wedo account is identified by Name and SecretKey. The Name is sent as userAccount and
        /// both go into the signature.
        /// </summary>
        static readonly LogisticsAccountLDO WedoAccount = new LogisticsAccountLDO { Name = "wedo-user", SecretKey = "wkey" };

        /// <summary>Form fields; Wedo sends them unencoded, the marketplace API URL-encodes them.</summary>
        static Dictionary<string, string> Form(string body, bool encoded = false)
        {
            // Each pair is split at its first '=' only, so values that contain '=' stay whole. A
            // repeated field name would make ToDictionary throw.
            return body.Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => encoded ? WebUtility.UrlDecode(p[1]) : p[1]);
        }

        static LogisticsAddressLDO Address(string name)
        {
            // The test can pass a null name to produce an address that the order checks reject.
            return new LogisticsAddressLDO { Name = name, Postcode = "322000", Tel = "0579", Mobile = "138", CountryCode = "CN", CountryEnName = "China", City = "Yiwu", Company = "Shop", Street = "Road 1" };
        }

        [Fact]
        public void WedoVerifyAccountAndChannelsPostTheSignedAccount()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WeDo);
            // The auth endpoint answers A1000 and VerifyAccount returns true. Every other endpoint
            // gets a channel list with errCode 0.
            _answer = c => c.Url.EndsWith("/p/activeAuthInfo/")
                ? "{\"errCode\":\"A1000\"}"
                : "{\"errCode\":\"0\",\"data\":[{\"channelName\":\"俄罗斯专线\",\"channelCode\":\"RU01\",\"whCode\":\"YW\",\"whNameCn\":\"义乌仓\"}]}";

            Assert.True(api.VerifyAccount(WedoAccount));
            // WEDO is another enum value from WeDo, and both create a Wedo client that posts to
            // the same host.
            LogisticsChannelLDO channel = Assert.Single(LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WEDO).GetChannels(WedoAccount));

            Assert.Equal("RU01", channel.Value);
            // Warehouse code and name come from whCode and whNameCn in the channel entry.
            Assert.Equal("YW", channel.WHCode);
            Assert.Equal("义乌仓", channel.WHName);
            Assert.Equal("http://api.wedoexpress.com/p/activeAuthInfo/", Posts[0].Url);
            Assert.Equal("http://api.wedoexpress.com/p/getAllChannelInfo/", Posts[1].Url);
            // With no content to sign, the signature is the MD5 of user account and key.
            Assert.Equal("signature=" + Md5("wedo-user" + "wkey") + "&userAccount=wedo-user", Posts[1].Body);

            _answer = c => "{\"errCode\":\"A1001\",\"errMsg\":\"签名错误\"}";
            // A verify error puts errMsg in brackets followed by errCode.
            Assert.Equal("(签名错误)A1001", Assert.Throws<Exception>(() => api.VerifyAccount(WedoAccount)).Message);
        }

        [Fact]
        public void WedoSubmitOrderSignsTheContentAndReadsTheTrackNumber()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WEDO);
            _answer = c => "{\"errCode\":\"0\",\"data\":{\"trackNumber\":\"WD0001\"}}";
            var order = new WedoLogisticsOrderLDO(new LogisticsOrderLDO())
            {
                Number = "ORDER-2", LogisticsWay = new LogisticsChannelLDO("俄罗斯专线", "RU01"), DeclaleWeight = 0.4M, DeclaleValue = 12M,
                Contact = "Ivan", Postcode = "101000", Tel = "7495", Mobile = "7916", CountryCode = "RU", CountryCn = "Russia", City = "Moscow", Street1 = "Lenina 1",
                Sender = Address("Li"), Pickup = Address("Wang"), Currency = "USD", PackageType = 2, WhCode = "YW",
                ProductList = new ObservableCollection<OrderProductLDO>
                {
                    new OrderProductLDO { SkuCode = "SKU1", TradeNameCn = "杯子", TradeNameEn = "Cup", DeclareWeight = 0.4M, Unit = "pcs", Quantity = 1, DeclareValue = 12M },
                },
            };

            Assert.Equal("WD0001", api.SubmitOrder(WedoAccount, order).TrackNo);

            Call post = Assert.Single(Posts);
            Assert.Equal("http://api.wedoexpress.com/p/createOrder/", post.Url);
            Dictionary<string, string> form = Form(post.Body);
            // The signature covers the raw content JSON followed by the user account and key, so
            // the form must carry content exactly as it was signed.
            Assert.Equal(Md5(form["content"] + "wedo-user" + "wkey"), form["signature"]);
            JObject content = JObject.Parse(form["content"]);
            Assert.Equal("ORDER-2", content.Value<string>("tradeNumber"));
            Assert.Equal("RU01", content.Value<string>("shippingMethod"));
            Assert.Equal("Wang", content["pickupInfo"].Value<string>("name"));
            Assert.Equal("SKU1", content["goods"][0].Value<string>("sku"));

            _answer = c => "{\"errCode\":\"B2001\",\"errMsg\":\"渠道不可用\"}";
            // For this submit the code is in brackets followed by errMsg, the reverse of the
            // verify error's order.
            Assert.Equal("(B2001)渠道不可用", Assert.Throws<Exception>(() => api.SubmitOrder(WedoAccount, order)).Message);
            // A missing sender name is caught before sending.
            order.Sender = Address(null);
            Assert.Throws<Exception>(() => api.SubmitOrder(WedoAccount, order));
            // Two POSTs: the successful submit and the error reply. The order without a sender
            // name adds none.
            Assert.Equal(2, Posts.Length);
        }

        [Fact]
        public void WedoSubmitOrderSendsTheReceiverAndPickupCompanies()
        {
            _answer = c => "{\"errCode\":\"0\",\"data\":{\"trackNumber\":\"WD0002\"}}";
            var order = new WedoLogisticsOrderLDO(new LogisticsOrderLDO())
            {
                Number = "ORDER-3", LogisticsWay = new LogisticsChannelLDO("俄罗斯专线", "RU01"), DeclaleWeight = 0.4M, DeclaleValue = 12M,
                Contact = "Ivan", Company = "Romashka", Postcode = "101000", Tel = "7495", Mobile = "7916", CountryCode = "RU", CountryCn = "Russia", City = "Moscow", Street1 = "Lenina 1",
                Sender = Address("Li"), Pickup = Address("Wang"),
                ProductList = new ObservableCollection<OrderProductLDO> { new OrderProductLDO { SkuCode = "SKU1", TradeNameCn = "杯子", TradeNameEn = "Cup", Unit = "pcs", Quantity = 1 } },
            };
            // Pickup is changed after construction, so the sent pickupInfo reflects the address
            // object as it is at submit time.
            order.Pickup.Company = "Depot";

            LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WeDo).SubmitOrder(WedoAccount, order);

            JObject content = JObject.Parse(Form(Assert.Single(Posts).Body)["content"]);
            // The sender's companyName comes from the shared Address helper, which sets Company to
            // Shop.
            Assert.Equal("Shop", content["sender"].Value<string>("companyName"));
            Assert.Equal("Depot", content["pickupInfo"].Value<string>("companyName"));
            Assert.Equal("Romashka", content["receiver"].Value<string>("companyName"));
        }

        [Fact]
        public void WedoPrintLabelDecodesTheLabel()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WeDo);
            // The label field carries base64 text that the client decodes back into the label
            // address.
            _answer = c => "{\"errCode\":\"0\",\"data\":{\"label\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes("http://label.example/WD.pdf")) + "\"}}";

            Assert.Equal("http://label.example/WD.pdf", api.PrintLabel(WedoAccount, new PrintParameterLDO { Label = "3" }, new List<string> { "WD1", "WD2" }));

            Dictionary<string, string> form = Form(Assert.Single(Posts).Body);
            // Track numbers are joined with commas inside content. Content goes into the form
            // unencoded, which is why Form is called without decoding.
            Assert.Equal("{\"labeltype\":\"3\",\"trackNumbers\":\"WD1,WD2\"}", form["content"]);
            Assert.Equal(Md5(form["content"] + "wedo-user" + "wkey"), form["signature"]);
            // The 10cm*10cm and 10cm*5cm labels take one number only.
            Assert.Throws<Exception>(() => api.PrintLabel(WedoAccount, new PrintParameterLDO { Label = "1" }, new List<string> { "WD1", "WD2" }));
            // Still one POST, so the two-number request for label 1 is rejected before it is sent.
            Assert.Single(Posts);
        }

        #endregion

        #region SmtOnlineDelivery

        [Fact]
        public void SmtSubmitOrderPostsTheSignedWarehouseOrder()
        {
            var api = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.SmtOnlineDelivery);
            // The access token travels in Password. SecretKey holds the refresh value.
            var account = new LogisticsAccountLDO { Password = "token-1", SecretKey = "refresh-1" };
            _answer = c => "{\"success\":true,\"result\":{\"warehouseOrderId\":987654}}";
            var order = Order(new LogisticsOrderLDO());
            order.SmtSenderId = 11;
            order.SmtPickupId = 12;

            SubmitResultLDO result = api.SubmitOrder(account, order);

            // The warehouse order id comes back as PostAccountId, and TrackNo stays empty because
            // the reply carries no tracking number.
            Assert.Equal("987654", result.PostAccountId);
            Assert.Equal("", result.TrackNo);
            Call post = Assert.Single(Posts);
            Assert.Equal("http://gw.api.alibaba.com/openapi/param2/1/aliexpress.open/api.createWarehouseOrder/YOUR_APP_KEY", post.Url);
            // This endpoint URL-encodes its form values, so Form decodes them before comparing.
            var form = Form(post.Body, true);
            Assert.Equal("ORDER-1", form["tradeOrderId"]);
            Assert.Equal("RUZX", form["warehouseCarrierService"]);
            Assert.Equal("token-1", form["access_token"]);
            // SmtPickupId 12 is sent as the pickup addressId inside the addressDTOs JSON.
            Assert.Equal(12, JObject.Parse(form["addressDTOs"])["pickup"].Value<long>("addressId"));
            Assert.Equal(new[] { "Cup", "Plate" }, JArray.Parse(form["declareProductDTOs"]).Select(p => p.Value<string>("categoryEnDesc")));
            // Only the signature's length is checked, not its value.
            Assert.Equal(40, form["_aop_signature"].Length);

            // An API error in the reply is retried, then reported with its code.
            _answer = c => "{\"error_code\":500,\"error_message\":\"API_EXCEPTION:15|order closed\"}";
            string message = Assert.Throws<Exception>(() => api.SubmitOrder(account, order)).Message;
            // The message starts with the text after the '|' in error_message and still includes
            // the code before it.
            Assert.StartsWith("order closed", message);
            Assert.Contains("15", message);
            // Four POSTs: the successful submit, then three attempts at the failing one.
            Assert.Equal(4, Posts.Length);
        }

        [Fact]
        public void SmtQueryLogisticsInfoReadsTheLpNumber()
        {
            _answer = c => "{\"success\":true,\"result\":[{\"lpNumber\":\"LP0001\",\"onlineLogisticsId\":\"W1\"}]}";

            var result = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.SmtOnlineDelivery)
                .QueryLogisticsInfo(new LogisticsAccountLDO { Password = "token-1" }, "80001");

            Assert.Equal("LP0001", result.TrackNo);
            var form = Form(Assert.Single(Posts).Body, true);
            // The query sends the order id as orderId. TrackNo comes from lpNumber in the first
            // result entry.
            Assert.Equal("80001", form["orderId"]);
            Assert.Equal("token-1", form["access_token"]);
        }

        #endregion
    }
}
