/*
 * Talks to the Btd logistics web service through hand-built SOAP envelopes: it validates accounts,
 * orders and print parameters, posts orders, and reads back tracking details, channels, label
 * types and logistics info. Each service call opens its own WebClient and posts UTF-8 XML with a
 * SOAPAction header naming the operation. It loads the reply into an XmlDocument and looks for a
 * result element under the SOAP body. If that element is missing, it reads a fault element for the
 * exception text. The order methods fit together: Submit posts the string CreateSubmitData builds,
 * and CreateSubmitData indexes the first product, which ValidateOrderDataType requires to exist.
 * Label printing sends no request and only assembles a URL; the only mutable state is the failure
 * counter used by Submit's retries.
 */
namespace JSON.LogisticsDock
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Xml;

    /// <summary>
    /// Btd物流Api
    /// </summary>
    class BtdLogisticsApi : LogisticsApi
    {
        /// <summary>
        /// 服务地址
        /// </summary>
        private static readonly string _serviceUrl = "http://203.0.113.10:8099";

        /// <summary>
        /// 物流服务库文件
        /// </summary>
        private static readonly string _logisticsService = "/LogisticsService.svc";

        /// <summary>
        /// 标签打印服务文件
        /// </summary>
        private static readonly string _printService = "/GenerateLabels.ashx?";

        /// <summary>
        /// 失败次数
        /// </summary>
        private int count;

        /// <summary>
        /// 创建订单提交字符串
        /// </summary>
        /// <param name="order">订单对象</param>
        /// <returns>创建订单提交字符串</returns>
        protected override string CreateSubmitData(LogisticsOrderLDO order)
        {
            // The envelope is written into an in-memory string writer, and both writers are
            // disposed when the method returns its text.
            using (var strWriter = new StringWriter())
            {
                using (var xmlWrite = new XmlTextWriter(strWriter))
                {
                    xmlWrite.WriteStartElement("s", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                    xmlWrite.WriteStartElement("s", "Body", null);
                    // CreateOrder is written with a default namespace, so the clientId and
                    // clientAccount children written below without a namespace fall under it.
                    xmlWrite.WriteStartElement("CreateOrder", "http://tempuri.org/");

                    //添加验证元素
                    xmlWrite.WriteElementString("clientId", Account.Id);
                    // Credentials travel in the SOAP body rather than in HTTP headers; CreateParam
                    // writes the same two elements for the other operations.
                    xmlWrite.WriteElementString("clientAccount", Account.Name);

                    //添加订单元素
                    xmlWrite.WriteStartElement("order", null);
                    // Declares the a and i prefixes on the order element; every a:-named element
                    // inside, including the product list, depends on the a declaration made here.
                    xmlWrite.WriteAttributeString("xmlns", "a", null, "http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity");
                    xmlWrite.WriteAttributeString("xmlns", "i", null, "http://www.w3.org/2001/XMLSchema-instance");
                    //城市
                    xmlWrite.WriteElementString("a:City", order.City);
                    //国家简称
                    xmlWrite.WriteElementString("a:Country", order.CountryCode);
                    //申报价值
                    xmlWrite.WriteElementString("a:DeclareAmount", order.DeclaleValue.ToString());
                    //申报重量
                    xmlWrite.WriteElementString("a:DeclareWeight", order.DeclaleWeight.ToString());
                    //邮箱
                    xmlWrite.WriteElementString("a:Email", order.Email);
                    //订单号
                    xmlWrite.WriteElementString("a:Id", order.Number);
                    //收件人
                    xmlWrite.WriteElementString("a:Name", order.Contact);
                    //电话/手机
                    xmlWrite.WriteElementString("a:Phone", order.TelAndMobile);
                    //邮政编码
                    xmlWrite.WriteElementString("a:Postcode", order.Postcode);
                    //添加产品列表元素
                    xmlWrite.WriteStartElement("a", "ProductList", null);
                    // Each product becomes one LogisticsProduct element. The order-level Quantity
                    // written after this loop is the sum over all products, so quantities 2 and 3
                    // give "5". The SkuCodes and trade-name elements after it take the first
                    // product only.
                    foreach (OrderProductLDO orderDetail in order.ProductList)
                    {
                        //添加产品元素
                        xmlWrite.WriteStartElement("a", "LogisticsProduct", null);
                        xmlWrite.WriteElementString("a:Name", orderDetail.TradeNameCn);
                        xmlWrite.WriteElementString("a:Quantity", orderDetail.Quantity.ToString());
                        xmlWrite.WriteElementString("a:Remark", orderDetail.Remark);
                        xmlWrite.WriteElementString("a:SkuCode", orderDetail.SkuCode);
                        // These three values are the same literal text for every product and are
                        // not taken from orderDetail.
                        xmlWrite.WriteElementString("a:SkuPriperties", "Size:S");
                        xmlWrite.WriteElementString("a:Unit", "lot(5)");
                        xmlWrite.WriteElementString("a:UnitPrice", "5");
                        //产品元素排尾
                        xmlWrite.WriteEndElement();
                    }
                    //产品列表元素排尾
                    xmlWrite.WriteEndElement();
                    //地区
                    xmlWrite.WriteElementString("a:Province", order.Province);
                    //数量
                    xmlWrite.WriteElementString("a:Quantity", order.ProductList.Sum(p => p.Quantity).ToString());
                    //备注
                    xmlWrite.WriteElementString("a:Remark", order.Remark);
                    //物流渠道名
                    xmlWrite.WriteElementString("a:ShippingWay", order.LogisticsWay.Value);
                    //街道
                    xmlWrite.WriteElementString("a:Street", order.Street1);
                    //物流单号
                    xmlWrite.WriteElementString("a:TrackingNumber", order.TrackingNumber);

                    //SKU
                    xmlWrite.WriteElementString("a:SkuCodes", order.ProductList[0].SkuCode);
                    //品名cn
                    xmlWrite.WriteElementString("a:TradeNameCn", order.ProductList[0].TradeNameCn);
                    //品名en
                    xmlWrite.WriteElementString("a:TradeNameEn", order.ProductList[0].TradeNameEn);

                    //订单元素排尾
                    xmlWrite.WriteEndElement();

                    // Closes CreateOrder, Body and Envelope in that order; the order element was
                    // already closed just above.
                    xmlWrite.WriteEndElement();
                    xmlWrite.WriteEndElement();
                    xmlWrite.WriteEndElement();

                    // Flush pushes any buffered output into strWriter so that ToString returns the
                    // complete envelope.
                    xmlWrite.Flush();
                    return strWriter.ToString();
                }
            }
        }

        /// <summary>
        /// 获取渠道
        /// </summary>
        /// <returns>渠道</returns>
        protected override IList<LogisticsChannelLDO> GetChannels()
        {
            // Each call builds and disposes its own WebClient, so the headers set here affect only
            // this request.
            using (var request = new WebClient())
            {//发送请求
                //Content-Type和SOAPAction需要放到header属性里
                request.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                //头部SOAPAction必须放在header数据里面，并且应该跟被调用的function同名。
                request.Headers["SOAPAction"] = "http://tempuri.org/ILogisticsService/GetLogisticsWay";
                // The request carries no parameters, only an empty GetLogisticsWay element in its
                // namespace inside Body.
                var envelop =
                    "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetLogisticsWay xmlns=\"http://tempuri.org/\"/></s:Body></s:Envelope>";
                //body数据必须包含webservices 提供方的命名空间
                var responseResult = Encoding.UTF8.GetString(
                    request.UploadData(_serviceUrl + _logisticsService, "POST", Encoding.UTF8.GetBytes(envelop)));
                //Xml转换为XmlNode
                var document = new XmlDocument();
                // With no resolver, references to external resources in the reply are not fetched
                // while loading.
                document.XmlResolver = null;
                document.LoadXml(responseResult);
                // The s and a prefixes are local to these XPath queries; they only need to map to
                // the same namespace URIs the reply uses, not to the same prefixes.
                var nameManager = new XmlNamespaceManager(document.NameTable);
                nameManager.AddNamespace("s", @"http://schemas.xmlsoap.org/soap/envelope/");
                nameManager.AddNamespace("a", "http://tempuri.org/");
                //解析XML  进行判断
                var channelNodes = document.SelectSingleNode(
    "s:Envelope/s:Body/a:GetLogisticsWayResponse/a:GetLogisticsWayResult", nameManager);//获取渠道结点
                // A missing result element means the reply is treated as a fault. Its
                // detail/FaultMessage/Type text becomes the exception message, and if that is also
                // absent a generic format-changed exception is thrown.
                if (channelNodes == null)
                {
                    var error = document.SelectSingleNode(
                        "/s:Envelope/s:Body/s:Fault/detail/FaultMessage/Type", nameManager);
                    if (error == null)
                    {
                        throw new Exception("获取渠道出现未知错误,Btd错误返回格式已修改！");
                    }
                    throw new Exception(error.InnerText);
                }
                var logisticsChannels = new List<LogisticsChannelLDO>();
                // Each child of the result element is one channel, so two child elements produce a
                // two-item list; an empty result element gives an empty list rather than an error.
                foreach (var node in channelNodes.ChildNodes)
                {
                    var channelName = ((XmlNode)node).InnerText;
                    //渠道名同时作为显示名和值
                    logisticsChannels.Add(new LogisticsChannelLDO(channelName, channelName));
                }
                // Returned as an array, which satisfies IList but is fixed-size.
                return logisticsChannels.ToArray();
            }
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="printParameter">打印参数</param>
        /// <param name="trackNumbers">追踪号列表</param>
        /// <returns>打印标签路径</returns>
        protected override string PrintLabel(PrintParameterLDO printParameter, List<string> trackNumbers)
        {//提交打印字符串
            // Both null checks run before anything is built; an empty trackNumbers list passes and
            // yields an empty Number value.
            if (printParameter == null)
            {
                throw new Exception("打印参数为null");
            }

            if (trackNumbers == null)
            {
                throw new Exception("追踪号集合为null");
            }
            //BTD 打印服务路径是Http的地址
            var path = new StringBuilder();
            // Only builds a URL and sends nothing. The Label text appended next follows the
            // clientId value directly, so any & separators it needs come from Label itself.
            path.Append(_serviceUrl + _printService + "clientId=" + Account.Id);
            //printParameter.Label 字符串包含标签的大小，类型，输出类型
            path.Append(printParameter.Label);
            // Track numbers are comma-joined, so ["A1","B2"] gives &Number=A1,B2.
            path.Append("&Number=").Append(HttpUtility.UrlDecode(string.Join(",", trackNumbers)));
            //是否获取发票
            if (printParameter.IsInvoice)
            {
                // HasInvoice is added only when IsInvoice is true; otherwise the parameter is
                // absent rather than 0.
                path.Append("&HasInvoice=1");
            }
            return path.ToString();
        }

        /// <summary>
        /// 提交订单
        /// </summary>
        /// <param name="submitData">提交数据</param>
        /// <returns>返回执行结果</returns>
        protected override SubmitResultLDO Submit(string submitData)
        {
            // Receives either the normal reply or, after a failed request that has a response, the
            // error body; both are parsed the same way below.
            var requestData = string.Empty;
            try
            {
                // UploadData without a method argument posts the bytes; submitData is sent
                // unchanged as UTF-8.
                using (var request = new WebClient())
                {//发送请求
                    //Content-Type和SOAPAction需要放到header属性里
                    request.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    //头部SOAPAction必须放在header数据里面，并且应该跟被调用的function同名。
                    request.Headers["SOAPAction"] = "http://tempuri.org/ILogisticsService/CreateOrder";
                    //body数据必须包含webservices 提供方的命名空间

                    //发送提交数据  
                    requestData = Encoding.UTF8.GetString(
                        request.UploadData(_serviceUrl + _logisticsService, Encoding.UTF8.GetBytes(submitData)));
                }
            }
            catch (WebException webEx) //响应结果出现错误
            {
                // Only web failures that carry a response are retried or parsed; failures without
                // one, such as a failed connection, are rethrown below.
                if (webEx.Response != null)
                {
                    //出现异常则重试，累加请求次数
                    count++;
                    // count is an instance field that nothing in this class resets. On a fresh
                    // instance the first two failures with a response each trigger another
                    // attempt, and the third (count 3) falls through to read the error body. Later
                    // calls on the same instance start from the accumulated count.
                    if (count < 3)
                    {
                        // The retry's outcome, a result or an exception, is returned directly, and
                        // the rest of this frame does not run.
                        return Submit(submitData);
                    }
                    // The error body is read in full and then parsed below like a successful
                    // reply, so a fault in it reaches the faultstring lookup.
                    using (var stream = new StreamReader(webEx.Response.GetResponseStream(), Encoding.UTF8))
                    // stream 读取请求响应的异常数据信息
                    {
                        requestData = stream.ReadToEnd();
                    }
                }
                else
                {
                    throw webEx;
                }
            }
            //Xml转换为XmlNode
            var document = new XmlDocument();
            document.XmlResolver = null;
            // LoadXml throws an XmlException if the text is not well-formed XML, for example an
            // empty error body.
            document.LoadXml(requestData);
            var nameManager = new XmlNamespaceManager(document.NameTable);
            nameManager.AddNamespace("s", @"http://schemas.xmlsoap.org/soap/envelope/");
            nameManager.AddNamespace("a", "http://tempuri.org/");
            //解析XML  进行判断
            var nodeList = document.SelectSingleNode(
                "s:Envelope/s:Body/a:CreateOrderResponse/a:CreateOrderResult", nameManager);
            // Submit takes its fault text from faultstring, while the other calls read
            // detail/FaultMessage/Type.
            if (nodeList == null)
            {
                var error = document.SelectSingleNode(
                    "/s:Envelope/s:Body/s:Fault/faultstring", nameManager);
                if (error == null)
                {
                    throw new Exception("获取渠道出现未知错误,Btd错误返回格式已修改！");
                }
                throw new Exception(error.InnerText);
            }
            //提交单的相关信息  --处理XML文档，获取API的具体数据（物流订单的追踪码）
            try
            {
                //追踪码
                string trackNo = nodeList["a:TrackingNumber"].InnerText;
                //发件人地址
                string fromAddress = nodeList["a:PostAccountAddress"].InnerText;
                //发件人Id
                string fromId = nodeList["a:PostAccountId"].InnerText;
                // 发件人物流商名称（小的物流商eg:顺友）
                string fromProvider = nodeList["a:PostAccountName"].InnerText;
                // 发送到哪一个收集点（eg：广州）
                string exceptionMark = nodeList["a:ReturnPostOffice"].InnerText;
                // 发件人物流商运送方式（eg：bpost-邮政小包挂号）
                string fromLogisticChannel = nodeList["a:ShippingWay"].InnerText;
                // 发件重量
                string weight = nodeList["a:Weight"].InnerText;
                // If any of the seven child elements read above is missing, its indexer returns
                // null and .InnerText throws before this point; the catch turns that into a single
                // format-changed exception.
                return new SubmitResultLDO(trackNo)
                {
                    PostAccountAddress = fromAddress,
                    PostAccountId = fromId,
                    PostAccountName = fromProvider,
                    ReturnPostOffice = exceptionMark,
                    ShippingWay = fromLogisticChannel,
                    Weight = weight,
                };
            }
            catch
            {
                throw new Exception("Btd提交订单返回数据格式已修改");
            }
        }

        /// <summary>
        /// 验证账号数据类型
        /// </summary>
        /// <param name="account">账号数据类型</param>
        protected override void ValidateAccountDataType(LogisticsAccountLDO account)
        {
            // Checks run in order and stop at the first failure: null account, then blank Id, then
            // blank Name; whitespace-only values count as blank.
            if (account == null)
            {
                throw new Exception("账号为空");
            }

            if (string.IsNullOrWhiteSpace(account.Id))
            {
                throw new Exception("账号id为空");
            }

            if (string.IsNullOrWhiteSpace(account.Name))
            {
                throw new Exception("账号名称为空");
            }
        }

        /// <summary>
        /// 验证订单数据类型
        /// </summary>
        /// <param name="order">订单数据类型</param>
        protected override void ValidateOrderDataType(LogisticsOrderLDO order)
        {
            // The null and empty-list checks must come first, because the later checks index
            // ProductList[0].
            if (order == null)
            {
                throw new Exception("订单为null");
            }

            // CreateSubmitData also reads ProductList[0], so an order that passes here has at
            // least that element.
            if (order.ProductList == null || order.ProductList.Count == 0)  //订单产品List属性
            {
                throw new Exception("订单产品为空");
            }
            //Validateproperty（要检验的属性值， 此属性的备注， 最大长度  能否为空）
            ValidateProperty(order.City, "城市", 127, false);
            ValidateProperty(order.CountryCode, "国家简称", 127, false);
            //验证被申报商品的价值
            ValidateProperty((double)order.ProductList[0].DeclareValue, "报关价", 0);
            //验证的是被申报商品的重量
            ValidateProperty((double)order.ProductList[0].DeclareWeight, "报关重量", 0);
           
            ValidateProperty(order.Email, "电子邮箱", 63, true);
            ValidateProperty(order.Contact, "收件人", 63, false);
            ValidateProperty(order.Number, "订单号", 63, false);
            // Tel and Mobile are checked as one concatenated string, where a null side adds
            // nothing, so the 63 limit applies to their combined length; CreateSubmitData sends
            // TelAndMobile instead.
            ValidateProperty(order.Tel + order.Mobile, "电话/手机", 63, false);
            ValidateProperty(order.Postcode, "邮编", 63, false);
            ValidateProperty(order.Province, "省/州", 63, false);
            //验证被申报的数量
            ValidateProperty(order.ProductList[0].Quantity, "报关数量", 0);
            ValidateProperty(order.Remark, "备注", 63, true);
            // This is the same value that CreateSubmitData writes as ShippingWay.
            ValidateProperty(order.LogisticsWay.Value, "物流渠道", 63, false);
            ValidateProperty(order.ProductList[0].Distribution, "配货信息", 63, true);
            // Because + binds tighter than ??, the checked value is Street1 when Street1 is not
            // null; otherwise it is a newline followed by Street2, where a null Street2 adds
            // nothing.
            ValidateProperty(order.Street1 ?? Environment.NewLine + order.Street2 ?? "", "街道", 254, false);
            ValidateProperty(order.TrackingNumber, "物流单号", 30, true);
            // Only the first product's trade names, quantity, declared values and distribution are
            // checked; other products in ProductList are not checked here.
            ValidateProperty(order.ProductList[0].TradeNameCn, "中文品名", 254, false);
            ValidateProperty(order.ProductList[0].TradeNameEn, "英文品名", 254, false);
        }

        /// <summary>
        /// 验证打印参数数据类型
        /// </summary>
        /// <param name="printParameter">打印参数数据类型</param>
        protected override void ValidatePrintParameterDataType(PrintParameterLDO printParameter)
        {
            // Only the Label text is checked, and a Label that is whitespace only is rejected.
            if (string.IsNullOrWhiteSpace(printParameter.Label.ToString()))
            {
                throw new Exception("打印标签为空");
            }
        }

        /// <summary>
        /// 验证账号
        /// </summary>
        /// <returns>执行结果</returns>
        protected override bool VerifyAccount()
        {
            //获取参数
            string envelop = CreateParam(Account, "Verify");
            // CreateParam builds an envelope with only clientId and clientAccount under a Verify
            // element.
            using (var request = new WebClient())
            {//发送请求
                request.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8 ";
                request.Headers["SOAPAction"] = "http://tempuri.org/ILogisticsService/Verify";
                string result = Encoding.UTF8.GetString(request.UploadData(_serviceUrl + _logisticsService, "POST", Encoding.UTF8.GetBytes(envelop)));
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(result);
                // Gets the trimmed text of the first element named VerifyResult anywhere in the
                // reply, or an empty string if there is none.
                string value = xml.GetElementInnerText("VerifyResult");
                // The comparison is exact and case-sensitive: " true " passes after trimming, but
                // "True", an empty string or a fault reply returns false rather than throwing.
                if ((value == "true"))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// 获取标签类型
        /// </summary>
        /// <returns>标签类型</returns>
        protected override IList<LabelTypeLDO> GetLabelType()
        {
            //获取参数
            string envelop = CreateParam(Account, "GetLabelType");
            // Follows the same request pattern as GetChannels, but this envelope also carries the
            // account credentials.
            using (var request = new WebClient())
            {//发送请求
                request.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8 ";
                request.Headers["SOAPAction"] = "http://tempuri.org/ILogisticsService/GetLabelType";

                //针对指定的资源发送数据，并获取字节响应
                string result = Encoding.UTF8.GetString(request.UploadData(_serviceUrl + _logisticsService, "POST", Encoding.UTF8.GetBytes(envelop)));
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(result);
                XmlNamespaceManager nameManager = new XmlNamespaceManager(xml.NameTable);
                nameManager.AddNamespace("s", @"http://schemas.xmlsoap.org/soap/envelope/");
                nameManager.AddNamespace("a", "http://tempuri.org/");
                // A missing result node is read as a SOAP fault.
                XmlNode resultNode = xml.SelectSingleNode("s:Envelope/s:Body/a:GetLabelTypeResponse/a:GetLabelTypeResult", nameManager);
                if (resultNode == null)
                {
                    XmlNode error = xml.SelectSingleNode("/s:Envelope/s:Body/s:Fault/detail/FaultMessage/Type", nameManager);
                    if (error == null)
                        throw new Exception("获取渠道出现未知错误,Btd错误返回格式已修改！");
                    else
                        throw new Exception(error.InnerText);
                }
                // Each child's text serves as both name and value; unlike GetChannels, this
                // returns the List itself.
                List<LabelTypeLDO> labelTypes = new List<LabelTypeLDO>();
                foreach (XmlNode childNode in resultNode.ChildNodes)
                {
                    labelTypes.Add(new LabelTypeLDO(childNode.InnerText, childNode.InnerText));
                }
                return labelTypes;
            }
        }

        /// <summary>
        /// 创建获取物流商体系物流商账号、账号验证的的数据字符串
        /// </summary>
        /// <param name="account">账号数据类型</param>
        /// <param name="method">方法名</param>
        /// <returns>执行结果</returns>

        private string CreateParam(LogisticsAccountLDO account, string method, string number = null)
        {
            // Builds an envelope with clientId and clientAccount, and number when given, under the
            // named method element.
            using (var strWriter = new StringWriter())
            {
                using (var xmlWrite = new XmlTextWriter(strWriter))
                {
                    //封装对象
                    xmlWrite.WriteStartElement("s", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                    xmlWrite.WriteStartElement("s", "Body", null);
                    //方法名元素，命名空间为 http://tempuri.org/
                    xmlWrite.WriteStartElement(method, "http://tempuri.org/");
                    //封装参数
                    xmlWrite.WriteElementString("clientId", account.Id);
                    xmlWrite.WriteElementString("clientAccount", account.Name);
                    // number is added only when a caller passes it, as QueryLogisticsInfo does;
                    // Verify and GetLabelType leave it null, so the element is omitted.
                    if (number != null)
                        xmlWrite.WriteElementString("number", number);

                    // Closes the method element, Body and Envelope; Flush then makes the buffered
                    // text visible to strWriter.ToString.
                    xmlWrite.WriteEndElement();
                    xmlWrite.WriteEndElement();
                    xmlWrite.WriteEndElement();
                    xmlWrite.Flush();
                    return strWriter.ToString();    //strWriter存储封装好的字符串返回
                }
            }
        }

        /// <summary>
        /// 查询物流信息
        /// </summary>
        /// <param name="trackNo">追踪号</param>
        /// <returns>物流信息</returns>
        protected override SubmitResultLDO QueryLogisticsInfo(string trackNo)
        {
            //获取参数
            string envelop = CreateParam(Account, "GetLogisticsInfo", trackNo);
            // The track number goes into the envelope as the number element.
            using (var request = new WebClient())
            {//发送请求
                request.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8 ";
                request.Headers["SOAPAction"] = "http://tempuri.org/ILogisticsService/GetLogisticsInfo";

                //针对指定的资源发送数据，并获取字节响应
                string result = Encoding.UTF8.GetString(request.UploadData(_serviceUrl + _logisticsService, "POST", Encoding.UTF8.GetBytes(envelop)));
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(result);
                XmlNamespaceManager nameManager = new XmlNamespaceManager(xml.NameTable);
                nameManager.AddNamespace("s", @"http://schemas.xmlsoap.org/soap/envelope/");
                nameManager.AddNamespace("a", "http://tempuri.org/");
                // As in Submit, the a: lookups below need elements whose qualified name is
                // literally "a:...".
                XmlNode nodeList = xml.SelectSingleNode("s:Envelope/s:Body/a:GetLogisticsInfoResponse/a:GetLogisticsInfoResult", nameManager);
                // Fault text here comes from detail/FaultMessage/Type, as in GetChannels.
                if (nodeList == null)
                {
                    XmlNode error = xml.SelectSingleNode("/s:Envelope/s:Body/s:Fault/detail/FaultMessage/Type", nameManager);
                    if (error == null)
                        throw new Exception("获取渠道出现未知错误,Btd错误返回格式已修改！");
                    else
                        throw new Exception(error.InnerText);
                }
                // The reply has the same seven fields as a Submit reply; if any is missing, the
                // read throws inside this try and surfaces as the query format-changed exception.
                try
                {
                    string trackNo_ = nodeList["a:TrackingNumber"].InnerText;
                    string fromAddress_ = nodeList["a:PostAccountAddress"].InnerText; //发件人地址
                    string fromId_ = nodeList["a:PostAccountId"].InnerText;// 发件人Id
                    string fromProvider_ = nodeList["a:PostAccountName"].InnerText; // 发件人物流商名称（小的物流商顺友）
                    string exceptionMark_ = nodeList["a:ReturnPostOffice"].InnerText; // 发送到哪一个收集点（广州）
                    string fromLogisticChannel_ = nodeList["a:ShippingWay"].InnerText; // 发件人物流商运送方式（bpost-邮政小包挂号）
                    string weight_ = nodeList["a:Weight"].InnerText; // 发件重量
                    return new SubmitResultLDO(trackNo_)
                    {
                        PostAccountAddress = fromAddress_,
                        PostAccountId = fromId_,
                        PostAccountName = fromProvider_,
                        ReturnPostOffice = exceptionMark_,
                        ShippingWay = fromLogisticChannel_,
                        Weight = weight_,
                    };
                }
                catch
                {
                    throw new Exception("Btd查询物流信息返回数据格式已修改");
                }

            }
        }
    }
}
