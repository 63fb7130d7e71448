/*
 * Drives the express-order creation window. The constructor wraps each incoming logistics record
 * in an EcExpressOrder, then waits for the window's Loaded event to fetch the carrier's channel
 * list. Submission and channel lookup share one request scheme: an XML payload is URL-encoded,
 * signed with an MD5 digest of the encoded text plus two account values from Helper.GetAccount,
 * and posted as a form, with the XML reply accepted only when its code is 9092400. GetAddress must
 * run before any submit, because the payload reads SenderAddress. The IsWaiting and WaitMessage
 * properties notify the UI so it can show a busy state during these calls.
 */
namespace JSON.GTA.Logistics.EcExpress
{
    using JSON.GTA.API.Contract;
    using JSON.GTA.BLL;
    using JSON.GTA.ControlLibrary;
    using JSON.GTA.Entity;
    using JSON.GTA.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Windows;
    using System.Xml;

    partial class ViewModels : INotifyPropertyChanged
    {
        /// <summary>
        /// Handlers are excluded from serialization; the explicit add and remove accessors below
        /// exist so this field can carry the attribute.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged += value; }
            remove { this._propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the delegate is null, so raising without this check would throw.
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _isWaiting;
        public bool IsWaiting
        {
            get { return _isWaiting; }
            set
            {
                // Notifies only on a real change, so setting the same value twice raises no event.
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    OnPropertyChanged("IsWaiting");
                }
            }
        }
        private string _waitMessage;
        public string WaitMessage
        {
            get { return _waitMessage; }
            set
            {
                if (_waitMessage != value)
                {
                    _waitMessage = value;
                    OnPropertyChanged("WaitMessage");
                }
            }
        }
        /// <summary>
        /// 当前填写的订单
        /// </summary>
        private CreateOrder createOrder;

        /// <summary>
        /// Kept so each EcExpressOrder can write its result back through order.Source after a
        /// successful submit.
        /// </summary>
        private ReadOnlyCollection<LogisticsOrder2> Source { get; set; }
        private ShopType ShopType { get; set; }

        private ObservableCollection<EcExpressType> _channels;

        /// <summary>
        /// Maps two display labels to the return-sign codes Y and N; an order's ReturnValue ends up
        /// in the returnsign element.
        /// </summary>
        private Dictionary<string, string> _returnDic = new Dictionary<string, string>()
        {
            {"退回","Y"},
            {"不退回","N"},
        };

        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.createOrder = createOrder;
            this.Source = datas;
            this.ShopType = type;
            List<EcExpressOrder> orders = new List<EcExpressOrder>();
            // One EcExpressOrder per record, in the same order as the source list.
            foreach (var logi in datas)
            {
                orders.Add(new EcExpressOrder(logi));
            }
            this.Orders = new ObservableCollection<EcExpressOrder>(orders);
            // Channel loading waits until the window is loaded instead of running in the
            // constructor.
            this.createOrder.Loaded += createOrder_Loaded;
        }

        private void createOrder_Loaded(object sender, RoutedEventArgs e)
        {
            // When the login check fails, no request is made and Channels stays null.
            if (Helper.ValidationLogin())
            {
                this.IsWaiting = true;
                this.WaitMessage = "正在获取物流信息……";

                // GetChannel does the request and GetChannelCallback receives its result or error;
                // IsWaiting is cleared only in the callback.
                ThreadProxy.Execute<List<EcExpressType>>(this.GetChannel, this.GetChannelCallback, null);
            }
        }

        private void GetChannelCallback(ThreadProxyCallbackResult obj)
        {
            this.IsWaiting = false;
            // On error the message is shown and Channels keeps its previous value.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
                return;
            }
            var channels = obj.Result as List<EcExpressType>;

            this.Channels = new ObservableCollection<EcExpressType>(channels);
            //映射物流方式
            MappingWays();
        }

        /// <summary>
        /// 获取物流方式
        /// </summary>
        /// <returns></returns>
        private List<EcExpressType> GetChannel()
        {
            // reqList[0] is sent as loginName and reqList[1] as token; reqList[2] is never sent
            // and is used only inside the digest.
            string[] reqList = Helper.GetAccount();
            string dataString = HttpUtility.UrlEncode(this.GetChannelXmlDataStr());
            // The digest covers the URL-encoded text, which is the exact value sent as data=, so
            // any change to the encoding must also change what is hashed.
            string ciphertext = Helper.Getmd5(dataString + reqList[1] + reqList[2]);

            using (var wc = new WebClient())
            {
                wc.Headers["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
                string reqParam = string.Format("data={0}&token={1}&loginName={2}&ciphertext={3}", dataString, reqList[1], reqList[0], ciphertext);

                var responseData = Encoding.UTF8.GetString(wc.UploadData(Helper.ServerUrl + "productKindService", Encoding.UTF8.GetBytes(reqParam)));
                if (!string.IsNullOrWhiteSpace(responseData))
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.XmlResolver = null;
                    xdoc.LoadXml(responseData);

                    string code = xdoc.GetElementInnerText("code");
                    // Any other code, including a missing one, becomes an exception carrying the
                    // code, Helper's text for it, and the errors element.
                    if (code == "9092400")
                    {
                        var nodes = xdoc.GetElementsByTagName("productKindInfo");

                        List<EcExpressType> cList = new List<EcExpressType>();

                        foreach (XmlNode c in nodes)
                        {
                            var item = new EcExpressType();

                            // Reads child nodes by position: the first is the channel value and
                            // the second its Chinese name, so the reply's element order matters.
                            item.Value = c.ChildNodes[0].InnerText;
                            item.NameCn = c.ChildNodes[1].InnerText;

                            cList.Add(item);
                        }

                        return cList;
                    }
                    else
                        throw new Exception(string.Format("code={0},message={1},errors={2}", code, Helper.GetErrorStr(code), xdoc.GetElementInnerText("errors")));
                }
                else
                    throw new Exception("web请求返回的数据为空");
            }
        }

        public ObservableCollection<EcExpressType> Channels
        {
            get { return this._channels; }
            set
            {
                if (this._channels != value)
                {
                    this._channels = value;
                    this.OnPropertyChanged("Channels");
                }
            }
        }

        public ObservableCollection<EcExpressOrder> Orders { get; private set; }

        /// <summary>
        /// Runs the request synchronously between setting and clearing IsWaiting.
        /// </summary>
        internal bool Submit(EcExpressOrder order)
        {
            this.IsWaiting = true;
            var b = submit(order);
            this.IsWaiting = false;
            return b;
        }

        private bool submit(EcExpressOrder order)
        {
            string[] reqList = Helper.GetAccount();
            // An order that is already submitted is skipped and reported as false, so repeated
            // calls never post it twice.
            if (!order.IsSubmitted)
            {
                //当前订单有错误信息，则退出
                string he = order.Error;

                // The order's own error is replaced by the first product with a non-blank error; a
                // non-empty result stops the request.
                foreach (var p in order.ContainProduct)
                {
                    if (!string.IsNullOrWhiteSpace(p.Error))
                    {
                        he = p.Error;
                        break;
                    }
                }

                // Every exception from building, sending or parsing is caught here and its message
                // stored on the order, so submit reports failure by returning false rather than by
                // throwing.
                try
                {
                    if (string.IsNullOrWhiteSpace(he))
                    {
                        string dataString = HttpUtility.UrlEncode(this.GetXmlDataStr(order));
                        string ciphertext = Helper.Getmd5(dataString + reqList[1] + reqList[2]);

                        using (var wc = new WebClient())
                        {
                            wc.Headers["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
                            string reqParam = string.Format("data={0}&token={1}&loginName={2}&ciphertext={3}", dataString, reqList[1], reqList[0], ciphertext);

                            var responseData = Encoding.UTF8.GetString(wc.UploadData(Helper.ServerUrl + "createOrderService", Encoding.UTF8.GetBytes(reqParam)));
                            // An empty reply sets no message and falls through to return false.
                            if (!string.IsNullOrWhiteSpace(responseData))
                            {
                                XmlDocument xdoc = new XmlDocument();
                                xdoc.XmlResolver = null;
                                xdoc.LoadXml(responseData);

                                string code = xdoc.GetElementInnerText("code");
                                if (code == "9092400")
                                {
                                    // The declared total is the sum of Amount times Count; for
                                    // example, products of 3.5×2 and 10×1 give 17.0.
                                    double productsAmount = 0.0;
                                    foreach (var p in order.ContainProduct)
                                    {
                                        productsAmount += ((double)p.Amount) * p.Count;
                                    }

                                    var channelOrderNumber = xdoc.GetElementInnerText("trackingNumber");
                                    //第一次物流信息
                                    order.Source.NewLogistics = new LogisticsResult2((string)channelOrderNumber, order.Channel.NameCn, productsAmount, order.Weight, channelOrderNumber + "-" + order.Channel.Value, null, null, null);
                                    order.IsSubmitted = true;
                                    return true;
                                }
                                else
                                {
                                    order.ErrorMessage = string.Format("code={0},message={1},errors={2}", code, Helper.GetErrorStr(code), xdoc.GetElementInnerText("errors"));
                                    // The message holds the code, Helper's text for it, and the
                                    // errors element, in the same format GetChannel uses.
                                    order.IsSubmitted = false;
                                }
                            }
                        }
                    }
                    else
                        order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
                }
                catch (Exception ex)
                {
                    order.ErrorMessage = ex.Message;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the createOrderService payload: a requestData root holding one order element,
        /// then one declareInvoice per product inside lstDeclareInvoiceDto.
        /// </summary>
        private string GetXmlDataStr(EcExpressOrder order)
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings setting = new XmlWriterSettings();
            // The true argument makes the encoder emit a byte-order mark; the Substring at the end
            // removes it.
            setting.Encoding = new UTF8Encoding(true);
            setting.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(stream, setting))
            {
                writer.WriteStartElement("requestData");
                writer.WriteStartElement("order");

                CreateXmlElement(writer, "orderNo", order.SaleNo);
                CreateXmlElement(writer, "pk_code", order.Channel.Value);

                CreateXmlElement(writer, "ct_code_destination", order.Country.Code);

                // An empty value makes CreateXmlElement write nothing, so this buyerId element is
                // never present.
                CreateXmlElement(writer, "buyerId", "");
                //收件人公司名
                CreateXmlElement(writer, "consigneeCompanyName", order.Company);
                //收件人名称
                CreateXmlElement(writer, "consigneeName", order.FullName);
                //收件人电话
                CreateXmlElement(writer, "consigneeTel", order.TelAndMobile);
                //收件人邮编
                CreateXmlElement(writer, "consigneePostCode", order.Zip);
                //发件人公司名
                CreateXmlElement(writer, "shipperCompanyName", this.SenderAddress.SendCompany);
                //发件人名称
                CreateXmlElement(writer, "shipperName", this.SenderAddress.SendContact);
                //发件地址
                CreateXmlElement(writer, "shipperAddress", this.SenderAddress.SendAddress);
                //发件人电话
                CreateXmlElement(writer, "shipperTel", this.SenderAddress.TelAndMobile);
                //发件省份
                CreateXmlElement(writer, "shipperProvince", this.SenderAddress.SendProvince);
                //发件城市
                CreateXmlElement(writer, "shipperCity", this.SenderAddress.SendCity);

                //物流产品
                CreateXmlElement(writer, "pkName", order.Channel.NameEn);
                CreateXmlElement(writer, "ctName", order.Country.NameEN);

                //省份
                CreateXmlElement(writer, "consigneeAddress_state", order.State);
                //城市
                CreateXmlElement(writer, "consigneeAddress_city", order.City);

                //地址
                CreateXmlElement(writer, "consigneeAddress_info", order.Addr);

                CreateXmlElement(writer, "returnsign", order.ReturnValue);
                //订单重量
                CreateXmlElement(writer, "customer_weight", order.Weight.ToString("0.00"));

                CreateXmlElement(writer, "cm_id_platform", "0");
                // Product URLs are joined with semicolons; blank entries still leave their
                // separators.
                CreateXmlElement(writer, "url_platform", string.Join(";", order.ContainProduct.Select(t => t.ProductUrl).ToArray()));

                //子节点
                writer.WriteStartElement("lstDeclareInvoiceDto");
                foreach (OrderProduct product in order.ContainProduct)
                {
                    writer.WriteStartElement("declareInvoice");

                    CreateXmlElement(writer, "di_Name", product.CnName);
                    CreateXmlElement(writer, "di_EName", product.EnName);
                    CreateXmlElement(writer, "du_Code", product.Unit);
                    CreateXmlElement(writer, "di_pcs", product.Count.ToString());
                    CreateXmlElement(writer, "di_unitprice", product.Amount.ToString());
                    // For any other channel, the product's Remark is sent as the note.
                    if (order.Channel.Value == "ACN")//如果选择了“香港小货物物流”，以下格式合并显示：SKU+”,”+”,”+品名2，；填写的规则：SKU，+半角+,+半角+品名2；例如：TS001,,運動衣
                    {
                        CreateXmlElement(writer, "di_note", product.SKU + ",," + product.CnName);
                    }
                    else
                        CreateXmlElement(writer, "di_note", product.Remark);
                    CreateXmlElement(writer, "di_hscode", product.HScode);

                    writer.WriteEndElement();
                }
                // The first of these calls closes lstDeclareInvoiceDto; the next two close order
                // and requestData, in that order.
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            // The decoded text starts with the byte-order mark character before the XML
            // declaration; cutting at the first '<' drops it and keeps the declaration.
            var result = Encoding.UTF8.GetString(stream.ToArray());
            return result.Substring(result.IndexOf('<'));
        }

        /// <summary>
        /// The channel query sends a single requestData element with the text "1", built with the
        /// same writer settings and trimming as the order payload.
        /// </summary>
        private string GetChannelXmlDataStr()
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Encoding = new UTF8Encoding(true);
            setting.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(stream, setting))
            {
                CreateXmlElement(writer, "requestData", "1");
            }
            var result = Encoding.UTF8.GetString(stream.ToArray());
            return result.Substring(result.IndexOf('<'));
        }

        /// <summary>
        /// Blank or null values produce no element at all instead of an empty one, so optional
        /// fields are simply absent from the payload.
        /// </summary>
        private void CreateXmlElement(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteElementString(name, value);
            }
        }

        public SendAddressInfo SenderAddress { get; private set; }

        public void GetAddress()
        {
            var addr = AddresserBLL.EnsureInstance().GetShopDefaultAddress(JSON.GTA.AppContext.CurrentShop);

            // A fresh object is always assigned, so with no default address SenderAddress is
            // non-null but empty, and the shipper elements are then left out of the payload.
            this.SenderAddress = new SendAddressInfo();

            if (addr != null)
            {
                //发件人资料
                this.SenderAddress.SendCity = addr.City;
                this.SenderAddress.SendAddress = addr.Address;
                this.SenderAddress.SendContact = addr.Name;
                this.SenderAddress.SendCompany = addr.Name;//暂时用姓名代替公司
                // The country is fixed to "CN" whatever the stored address holds.
                this.SenderAddress.SendCountry = "CN";
                this.SenderAddress.SendPostCode = addr.Zip;
                this.SenderAddress.SendProvince = addr.Province;
                this.SenderAddress.SendTel = addr.Tel;
                this.SenderAddress.SendMobile = addr.Mobile;
            }
        }

        /// <summary>
        /// 退货逻辑
        /// </summary>
        public Dictionary<string, string> ReturnDic
        {
            get { return this._returnDic; }
            set
            {
                if (this._returnDic != value)
                {
                    this._returnDic = value;
                    this.OnPropertyChanged("ReturnDic");
                }
            }
        }

        private IList<Country2> countrys;

        public IList<Country2> Countrys
        {
            get
            {
                // Loaded from Country2Collection.Current on first read and cached; later reads
                // return the same list.
                if (this.countrys == null)
                {
                    this.countrys = Country2Collection.Current;
                }
                return this.countrys;
            }
        }

        /// <summary>
        /// Submits each order in turn with one shared busy state.
        /// </summary>
        internal bool Submit(EcExpressOrder[] orders)
        {
            var isSubmited = false;
            this.IsWaiting = true;
            foreach (var order in orders)
            {
                // Each result overwrites the previous one, so only the last order's outcome is
                // returned: for two orders giving true then false, the result is false. An empty
                // array returns false.
                isSubmited = submit(order);
            }
            this.IsWaiting = false;
            return isSubmited;
        }
    }
}
