/*
 * Holds the state behind the CDEK order window and sends orders to the remote SOAP service. The
 * constructor fills the fixed currency, channel and warehouse lists, wraps each source order in a
 * CDEKOrder with the first currency as its default, and hooks the owner's Loaded event. In that
 * event the user picks a warehouse, and shipping channels are then mapped from each order's old
 * shipping way. Submitting posts an addOrder envelope and, on success, a confirmOrder envelope
 * carrying the returned order number; the tracking number is then stored on the source order.
 * Bound properties raise PropertyChanged only when their value actually changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Windows;
using System.Xml;
using JSON.GTA.API.Contract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.CDEKHaiWai
{

    public class ViewModels : INotifyPropertyChanged
    {
        #region 构造
        private CreateOrder _owner
        {
            get;
            set;
        }
        public ViewModels(CreateOrder createorder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // GetCurrencys must run before the loop below, because each new order takes
            // Currencys[0] (USD) as its default currency. GetShipChnlSellerType also fills
            // GoalWarehouse, which the Loaded handler checks.
            _owner = createorder;
            this.Type = type;
            this.Source = datas;
            //币值
            GetCurrencys();
            GetShipChnlSellerType();
            List<CDEKOrder> orders = new List<CDEKOrder>();
            foreach (var item in datas)
            {
                orders.Add(new CDEKOrder(item) { Currency = this.Currencys[0] });
            }
            this.Orders = new ObservableCollection<CDEKOrder>(orders);
            var enums = Enum.GetNames(typeof(CurrencyCode));
            // Warehouse selection waits for the owner's Loaded event, so its dialog opens only
            // once the window is shown.
            _owner.Loaded += _owner_Load;
        }

        void _owner_Load(object sender, RoutedEventArgs e)
        {
            // Skipped when no warehouses exist. If no warehouse comes back from the dialog, no
            // mapping is done and each order's channel stays as it was.
            if (GoalWarehouse != null && GoalWarehouse.Count > 0)
            {
                this.ExpressType = WareHouseMap.ShowDialog(GoalWarehouse, null);
                //映射发货
                if (this.ExpressType != null)
                {
                    this.MappingWays();
                }
            }
        }
        #endregion

        /// <summary>
        /// 目标仓库方式
        /// </summary>
        private ReadOnlyCollection<ExpressType> _goalWarehouse;
        /// <summary>
        /// A fixed list set once in GetShipChnlSellerType. The setter compares references, so
        /// assigning the same collection again raises no notification.
        /// </summary>
        public ReadOnlyCollection<ExpressType> GoalWarehouse
        {
            get
            {
                return _goalWarehouse;
            }
            private set
            {
                if (_goalWarehouse != value)
                {
                    _goalWarehouse = value;
                    this.OnPropertyChanged("GoalWarehouse");
                }
            }
        }

        private ExpressType _expressType;
        /// <summary>
        /// 目标仓库
        /// </summary>
        public ExpressType ExpressType
        {
            // Holds the warehouse chosen in the Loaded handler, not a shipping channel. It is null
            // until the user picks one.
            get
            {
                return _expressType;
            }
            set
            {
                if (_expressType != value)
                {
                    _expressType = value;
                    this.OnPropertyChanged("ExpressType");
                }
            }
        }

        [field: NonSerialized()]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Explicit accessors route subscribers to _propertyChanged, which OnPropertyChanged
        /// invokes with the property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged += value; }
            remove { this._propertyChanged -= value; }
        }


        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _isWaiting;
        /// <summary>
        /// Set to true around the Submit calls so bound UI can show a busy state. Both overloads
        /// clear it afterwards, and since submit catches its own exceptions the reset is always
        /// reached.
        /// </summary>
        public bool IsWaiting
        {
            get
            {
                return _isWaiting;
            }
            set
            {
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    OnPropertyChanged("IsWaiting");
                }
            }
        }

        private string _waitMessage;

        /// <summary>
        /// 等待信息
        /// </summary>
        public string WaitMessage
        {
            get
            {
                return _waitMessage;
            }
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
        /// CDEK错误集合
        /// </summary>
        public ReadOnlyCollection<CDEKError> ErrorSource
        {
            get;
            private set;
        }

        public ReadOnlyCollection<LogisticsOrder2> Source
        {
            get;
            private set;
        }


        /// <summary>
        /// One entry per item of Source, in the same order, built in the constructor.
        /// </summary>
        public ObservableCollection<CDEKOrder> Orders
        {
            get;
            private set;
        }

        public ShopType Type
        {
            get;
            private set;
        }

        /// <summary>
        /// 配货与发货方式
        /// </summary>
        private ReadOnlyCollection<ShipChnlSellerType> _shipChnlSellerType;
        /// <summary>
        /// The channel choices. MappingWays matches against Name, while Value is what gets sent as
        /// ShippingService.
        /// </summary>
        public ReadOnlyCollection<ShipChnlSellerType> ShipChnlSellerType
        {
            get
            {
                return _shipChnlSellerType;
            }
            set
            {
                if (_shipChnlSellerType != value)
                {
                    _shipChnlSellerType = value;
                    OnPropertyChanged("ShipChnlSellerType");
                }
            }
        }

        private void GetShipChnlSellerType()
        {
            List<ShipChnlSellerType> empList = new List<ShipChnlSellerType>();
            // Only one channel exists, so any mapping result must name it.
            empList.Add(new ShipChnlSellerType("CDEK俄罗斯", "CDEK001"));
            this.ShipChnlSellerType = new ReadOnlyCollection<ShipChnlSellerType>(empList);
            // Name is the display text and Value the code of each warehouse choice.
            var goals = new List<ExpressType>()
            {
                new ExpressType("广州仓","1"),new ExpressType("布市仓","2"),
                new ExpressType("满州仓","3"),new ExpressType("深圳仓","4")
            };
            GoalWarehouse = new ReadOnlyCollection<ExpressType>(goals);
        }


        /// <summary>
        /// 币值
        /// </summary>
        private ReadOnlyCollection<MyType> _currencys;
        public ReadOnlyCollection<MyType> Currencys
        {
            get
            {
                return _currencys;
            }
            set
            {
                if (_currencys != value)
                {
                    _currencys = value;
                    OnPropertyChanged("Currencys");
                }
            }
        }

        private void GetCurrencys()
        {
            // Order matters here: index 0 becomes the default currency of every new order. Value
            // is the text written into the currency element.
            var arrEnums = new List<MyType>()
            {
                new MyType("美元","USD"),new MyType("人民币","RMB"),new MyType("港币","HKD")
            };
            Currencys = new ReadOnlyCollection<MyType>(arrEnums);
        }


        private string CreateXmlData(CDEKOrder order, string users)
        {
            // paid_time is whole seconds from this fixed reference time to the sale time. For
            // example, a sale 90.6 seconds later gives 91, because Convert.ToInt64 rounds to the
            // nearest integer.
            var date0 = new DateTime(1970, 1, 1, 8, 0, 0);
            //time_add
            long time_add = Convert.ToInt64((order.SalesTiem - date0).TotalSeconds);

            // A sale time before the reference would give a negative count, so it is clamped to 0.
            if (time_add < 0)
            {
                time_add = 0;
            }

            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            xml.Append(
                "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:ns2=\"http://ws.ecpperp.com/soap/ecpp_wsdl\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\"  SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">");
            xml.Append("<SOAP-ENV:Body>");
            xml.Append("<ns1:addOrder>");
            // Every string value goes through XmlText, so characters like < and & in order data
            // cannot break the envelope.
            xml.Append(string.Format("<token xsi:type=\"xsd:string\">{0}</token>", XmlText(users)));
            xml.Append("<orderInfo  xsi:type=\"ns2:orderInfo\" xmlns:ecpp=\"http://ws.ecpperp.com/soap/ecpp_wsdl\">");
            // userid, and street2 below, are always sent empty.
            xml.Append(string.Format("<userid xsi:type=\"xsd:string\">{0}</userid >", ""));
            xml.Append(string.Format("<paypalid xsi:type=\"xsd:string\">{0}</paypalid>", XmlText(order.OrderID)));
            xml.Append(string.Format("<street1 xsi:type=\"xsd:string\">{0}</street1>", XmlText(order.Address)));
            xml.Append(string.Format("<city xsi:type=\"xsd:string\">{0}</city>", XmlText(order.City)));
            xml.Append(string.Format("<consignee xsi:type=\"xsd:string\">{0}</consignee>", XmlText(order.Contact)));
            // Decimals are written with the invariant culture's format, so the separator is always
            // a dot.
            xml.Append(string.Format(CultureInfo.InvariantCulture, "<order_amount xsi:type=\"xsd:decimal\">{0}</order_amount>", order.TotalAmount));
            xml.Append(string.Format(CultureInfo.InvariantCulture, "<weight xsi:type=\"xsd:decimal\">{0}</weight>", order.TotalWeight));
            // Currency and ShipChnlSeller must be set on the order, because their Value is read
            // here without a null check.
            xml.Append(string.Format("<currency xsi:type=\"xsd:string\">{0}</currency>", XmlText(order.Currency.Value)));
            xml.Append(string.Format("<email xsi:type=\"xsd:string\">{0}</email>", XmlText(order.Email)));
            xml.Append(string.Format("<street2 xsi:type=\"xsd:string\">{0}</street2>", ""));
            xml.Append(string.Format("<state xsi:type=\"xsd:string\">{0}</state>", XmlText(order.Province)));
            xml.Append(string.Format("<CountryCode xsi:type=\"xsd:string\">{0}</CountryCode>", XmlText(order.Country)));
            xml.Append(string.Format("<zipcode xsi:type=\"xsd:string\">{0}</zipcode>", XmlText(order.ReceiverPostCode)));
            xml.Append(string.Format("<tel xsi:type=\"xsd:string\">{0}</tel>", XmlText(order.Mobile)));
            xml.Append(string.Format("<ShippingService xsi:type=\"xsd:string\">{0}</ShippingService>", XmlText(order.ShipChnlSeller.Value)));
            xml.Append(string.Format("<paid_time xsi:type=\"xsd:int\">{0}</paid_time>", time_add));
            xml.Append("</orderInfo>");
            // The arrayType count is the product count, so it matches the number of item elements
            // appended below.
            xml.Append(string.Format("<orderGoodsInfo SOAP-ENC:arrayType=\"ns2:orderGoods[{0}]\" xsi:type=\"ns2: orderGoodsInfo\">", order.ContainProduct.Count));
            foreach (var item in order.ContainProduct)
            {
                xml.Append("<item  xsi:type=\"ns2:orderGoods\">");
                // goods_sn takes DiPickName, and goods_price is the per-unit Amount; the line
                // total is not sent.
                xml.Append(string.Format("<goods_sn xsi:type=\"xsd:string\">{0}</goods_sn>", XmlText(item.DiPickName)));
                xml.Append(string.Format("<goods_name xsi:type=\"xsd:string\">{0}</goods_name>", XmlText(item.ProductName)));
                xml.Append(string.Format("<goods_qty xsi:type=\"xsd:int\">{0}</goods_qty>", item.Count));
                xml.Append(string.Format(CultureInfo.InvariantCulture, "<goods_price xsi:type=\"xsd:decimal\">{0}</goods_price>", item.Amount));
                xml.Append("</item>");
            }
            xml.Append("</orderGoodsInfo>");
            xml.Append("</ns1:addOrder>");
            xml.Append("</SOAP-ENV:Body>");
            xml.Append("</SOAP-ENV:Envelope>");
            return xml.ToString();
        }

        private static string XmlText(object value)
        {
            // Convert.ToString turns null into an empty string, and SecurityElement.Escape then
            // replaces <, >, &, " and '. For example, "A&B" becomes "A&amp;B".
            return SecurityElement.Escape(Convert.ToString(value));
        }

        private static string Json(CDEKOrder order, string users)
        {
            var date0 = new DateTime(1970, 1, 1, 8, 0, 0);
            var jsonObj = new { token = users, orderInfo = new { userid = "", paypalid = order.OrderID, email = order.Email, consignee = order.Contact, CountryCode = order.Country, state = order.Province, city = order.City, street1 = order.Address.Replace("\r\n", " "), street2 = "", zipcode = order.ReceiverPostCode, tel = order.Mobile, ShippingService = order.ShipChnlSeller.Value, paid_time = Convert.ToInt64((order.SalesTiem - date0).TotalSeconds), order_amount = order.TotalAmount, currency = order.Currency.Value }, orderGoodsInfo = new ArrayList() };
            foreach (var orderGood in order.ContainProduct)
            {
                var jsonGoodsInfo = new { item = new { goods_sn = orderGood.DiPickName, goods_name = orderGood.ProductName, goods_price = orderGood.Amount, goods_qty = orderGood.Count } };
                jsonObj.orderGoodsInfo.Add(jsonGoodsInfo);
            }
            return JsonConvert.SerializeObject(jsonObj);
        }
        /// <summary>
        /// 订单提交
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool Submit(CDEKOrder order)
        {
            // Returns true only if the order was both added and confirmed.
            IsWaiting = true;
            var result = submit(order);
            IsWaiting = false;
            return result;
        }

        public bool Submit(CDEKOrder[] orders)
        {
            // Orders are processed in sequence, and each failure is recorded in that order's
            // ErrorMessage. The returned value reflects only the last order, and is false for an
            // empty array.
            var result = false;
            IsWaiting = true;
            foreach (var item in orders)
            {
                result = submit(item);
            }
            IsWaiting = false;
            return result;
        }

        private bool submit(CDEKOrder order)
        {
            // An order that was already submitted is skipped and returns false without touching
            // ErrorMessage, so a batch can be sent again without adding that order twice.
            if (order.IsSubmitted)
                return false;
            // Clearing first prevents a message from an earlier attempt from surviving.
            // order.Error holds the local validation text, which is empty when the order is valid.
            order.ErrorMessage = string.Empty;
            var error = order.Error; //判断订单是否合法
            if (string.IsNullOrWhiteSpace(error))
            {
                try
                {
                    // The first stored line is the account token, sent in both addOrder and
                    // confirmOrder.
                    var users = LogisticsClientHelper.Read(LogisticsCompany.CDEK_HaiWai);
                    var uploadString = CreateXmlData(order, users[0]);
                    using (var client = new WebClient())
                    {
                        // These headers mark the body as a UTF-8 SOAP request and select the
                        // addOrder operation.
                        client.Headers["User-Agent"] = "PHP-SOAP/5.6.11";
                        client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                        client.Headers["SOAPAction"] = "http://ws.ecpperp.com/ois_server.php/addOrder";
                        var upResult = Encoding.UTF8.GetString(client.UploadData(Helper.Create(), Encoding.UTF8.GetBytes(uploadString)));
                        XmlDocument upResultxml = new XmlDocument();

                        upResultxml.LoadXml(upResult);
                        // The reply wraps a JSON string in its first "return" element.
                        // DeserializeObject unwraps it, and JObject.Parse reads the text as an
                        // object with code, message and data.
                        var jData = JObject.Parse(JsonConvert.DeserializeObject(upResultxml.GetElementsByTagName("return")[0].InnerText).ToString());
                        // Only code "200" counts as success. Any other code is shown to the user
                        // together with its message.
                        if (jData["code"].Value<string>() == "200")
                        {
                            var orderSn = jData["data"].Value<string>("order_sn");
                            // The totals for the logistics result are rebuilt from the products.
                            // For example, one product with Amount 2.5, Weight 0.3 and Count 4
                            // gives 10 and 1.2.
                            double orderAmount = 0;
                            double weight = 0;
                            foreach (var item in order.ContainProduct)
                            {
                                orderAmount += item.Amount * item.Count;
                                weight += item.Weight * item.Count;
                            }
                            using (var client2 = new WebClient())
                            {
                                client2.Headers["User-Agent"] = "PHP-SOAP/5.6.11";
                                client2.Headers["Content-Type"] = "text/xml; charset=utf-8";
                                client2.Headers["SOAPAction"] = "http://ws.ecpperp.com/ois_server.php/confirmOrder";
                                // confirmOrder is sent with the order_sn returned by addOrder.
                                var orderString = SubmitOrder(orderSn, users[0]);
                                var result2 = Encoding.UTF8.GetString(client2.UploadData(Helper.Create(), Encoding.UTF8.GetBytes(orderString)));
                                XmlDocument upResultxml2 = new XmlDocument();
                                upResultxml2.LoadXml(result2);
                                // For confirmOrder, the whole response document's text is parsed
                                // as the JSON, instead of a "return" element.
                                var orderSubmit = JObject.Parse(JsonConvert.DeserializeObject(upResultxml2.InnerText).ToString());
                                string trankNo = string.Empty;
                                if (orderSubmit["code"].Value<string>() == "200")
                                {
                                    trankNo = orderSubmit["data"].Value<string>("track_no");

                                    // On success the tracking number, channel name and computed
                                    // totals are stored on the source order, and the order is
                                    // marked submitted so later submits skip it.
                                    order.Source.NewLogistics = new LogisticsResult2(trankNo, order.ShipChnlSeller.Name, orderAmount, weight);
                                    order.ErrorMessage = string.Empty;
                                    order.IsSubmitted = true;
                                    return true;
                                }
                                else
                                {
                                    var code = orderSubmit["code"].Value<string>();
                                    var message = orderSubmit["message"].Value<string>();
                                    order.ErrorMessage = string.Format("错误编码:{0} \r\n 错误消息:{1}", code, message);
                                }
                            }
                        }
                        else
                        {
                            var code = jData["code"].Value<string>();
                            var message = jData["message"].Value<string>();
                            order.ErrorMessage = string.Format("错误编码:{0} \r\n 错误消息:{1}", code, message);
                        }
                    }
                }
                catch (Exception err)
                {
                    // Network, XML and JSON failures, including replies of an unexpected shape,
                    // all end here. They only set ErrorMessage and are never rethrown.
                    order.ErrorMessage = err.Message;
                }
            }
            else if (!string.IsNullOrWhiteSpace(error))
            {
                order.ErrorMessage = error;
            }
            return false;
        }

        /// <summary>
        /// Builds the confirmOrder envelope from the order number returned by addOrder, using the
        /// same namespaces and escaping as CreateXmlData.
        /// </summary>
        public string SubmitOrder(string order_sn, string users)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            xml.Append(
                "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:ns2=\"http://ws.ecpperp.com/soap/ecpp_wsdl\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\"  SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">");
            xml.Append("<SOAP-ENV:Body>");
            xml.Append("<ns1:confirmOrder>");
            xml.Append(string.Format("<token xsi:type=\"xsd:string\">{0}</token>", XmlText(users)));
            xml.Append(string.Format("<order_sn xsi:type=\"xsd:string\">{0}</order_sn>", XmlText(order_sn)));
            xml.Append("</ns1:confirmOrder>");
            xml.Append("</SOAP-ENV:Body>");
            xml.Append("</SOAP-ENV:Envelope>");
            return xml.ToString();
        }

        /// <summary>
        /// 转换错误消息
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private string GetErrorMessage(XmlDocument document)
        {
            const string str = "ERROR";
            XmlNodeList nodeList = document.GetElementsByTagName(str);
            if (nodeList.Count > 0)
            {
                XmlNode errorNode = nodeList[0];
                string[] errorCode = errorNode.GetAttributeValue("code").Split(',');
                List<string> msgInfos = new List<string>();
                if (errorCode != null && errorCode.Length > 0)
                {
                    for (int i = 0; i < errorCode.Length; i++)
                    {
                        try
                        {
                            msgInfos.Add(ErrorSource.FirstOrDefault(e => e.ErrorCode == errorCode[i]).ErrorMessage);
                        }
                        catch
                        {
                            msgInfos.Add(errorNode.InnerText);
                        }
                    }
                }
                return String.Join(Environment.NewLine, msgInfos);
            }
            return string.Empty;
        }

        /// <summary>
        /// 自动映射货运方式
        /// </summary>
        internal void MappingWays()
        {
            // Old shipping ways are de-duplicated before they are passed along with the channel
            // names. The returned map is then looked up for each order by that order's old way.
            var maps = new LogisticsHelper().Mapping(this.Type, LogisticsCompany.CDEK_HaiWai, this.Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), this.ShipChnlSellerType.Select(c => c.Name).ToArray());
            if (maps != null)
            {
                foreach (var order in Orders)
                {
                    // First requires the mapped name to exist in ShipChnlSellerType, and it throws
                    // InvalidOperationException when none matches.
                    order.ShipChnlSeller = ShipChnlSellerType.First(p => p.Name == maps[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }
    }
}
