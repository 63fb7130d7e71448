/*
 * Serves as the view model of the order submission window. It wraps the incoming orders as SFOrder
 * items, keeps the chosen print type and the sender address in files between runs, and offers the
 * option lists the view binds to. To submit an order, it validates the order and the sender,
 * builds the request XML with CreateXmlData, sends it through Helper.Create and parses the nested
 * reply, storing the tracking number on the source order. IsWaiting and WaitMessage raise
 * PropertyChanged so the view can show progress, and submission errors are written to the order's
 * ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SFTHui
{
    class ViewModels : INotifyPropertyChanged
    {
        /// <summary>
        /// Each LogisticsOrder2 in datas is wrapped in its own SFOrder, in input order; a null
        /// datas throws in the foreach.
        /// </summary>
        public ViewModels(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.Type = type;

            var values = new List<SFOrder>();
            foreach (var i in datas)
            {
                values.Add(new SFOrder(i));
            }

            Orders = new ObservableCollection<SFOrder>(values);
     
            // The saved print type is one line holding a MyTypes Value. A missing file or any
            // other line count falls back to the entry whose Value is "0". Assigning MyType runs
            // its setter, which writes the selection back to the same file when it differs from
            // the current field.
            string[] sfCRuServerConfig = Helper.Read("SFCRuServerConfig");
            if (sfCRuServerConfig == null || sfCRuServerConfig.Length != 1)
            {
                this.MyType = this.MyTypes.FirstOrDefault(s => s.Value == "0");
            }
            else
            {
                // The line is parsed and formatted again before matching, so a stored "01" matches
                // the entry whose Value is "1".
                int lastIndex = int.Parse(sfCRuServerConfig[0]);
                this.MyType = this.MyTypes.FirstOrDefault(s => s.Value == lastIndex.ToString());
            }

            // Loaded last so that Sender is set before any submit, which reads Sender.Error.
            LoadPickupAddress();
        }

        public SendAddressInfo Sender { get; private set; }
        /// <summary>
        /// LoadPickupAddress and SavePickupAddress both use this path, so they read and write the
        /// same file in the program's data folder.
        /// </summary>
        public string GetSendFileName()
        {
            return Path.Combine(AppUtility.DataPath, "SFSendAddress.xml");
        }
        /// <summary>
        /// Any read or parse failure, including a missing file, leaves an empty SendAddressInfo
        /// instead of null, so Sender can be read without a null check after construction.
        /// </summary>
        public void LoadPickupAddress()
        {
            try
            {
                Sender = Utilities.SerializeHelper.Deserialize<SendAddressInfo>(GetSendFileName(), Utilities.SerializeType.Xml);
            }
            catch
            {
                Sender = new SendAddressInfo();
            }
        }
       
        /// <summary>
        /// Returns SFOrder's shared list, so every view model offers the same print type entries
        /// and matches against the same objects.
        /// </summary>
        public List<MyTypes> MyTypes
        {
            get
            {
                return SFOrder.MyTypes;
            }
        }
        
        private MyTypes myType;
        /// <summary>
        /// Besides raising the change event, the setter saves a new value at once, as the single
        /// line the constructor expects when it restores the selection.
        /// </summary>
        public MyTypes MyType
        {
            get { return myType; }
            set
            {
                if (myType != value)
                {
                    myType = value;
                    OnPropertyChanged("MyType");
                    Helper.Save("SFCRuServerConfig", value.Value);
                }
            }
        }
        /// <summary>
        /// Writes Sender to the path LoadPickupAddress reads, overwriting the previous address.
        /// </summary>
        public void SavePickupAddress()
        {
            Utilities.SerializeHelper.Serialize<SendAddressInfo>(Sender, GetSendFileName(), Utilities.SerializeType.Xml);
        }

        /// <summary>
        /// Subscribers are stored in this field, which the NonSerialized attribute excludes from
        /// serialization. The add and remove accessors combine and remove delegates on it directly.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
            }
            remove
            {
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
            }
        }
        /// <summary>
        /// Raises PropertyChanged with this object as sender; with no subscribers nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _isWaiting;
        /// <summary>
        /// Equal values are ignored, so bindings refresh only on a real change. Submit sets this
        /// true before its work and false after it.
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

        public ObservableCollection<SFOrder> Orders { get; private set; }
        public ShopType Type { get; private set; }

        private ExpressType[] _expressTypes;
        /// <summary>
        /// Built once from every value declared in ExpressType and cached, so repeated bindings get
        /// the same array.
        /// </summary>
        public ExpressType[] ExpressTypes
        {
            get
            {
                if (_expressTypes == null)
                    _expressTypes = Enum.GetValues(typeof(ExpressType)).Cast<ExpressType>().ToArray();
                return _expressTypes;
            }
        }

        private PayMethod[] _payMethods;
        /// <summary>
        /// Built once from every PayMethod value and cached, like ExpressTypes.
        /// </summary>
        public PayMethod[] PayMethods
        {
            get
            {
                if (_payMethods == null)
                    _payMethods = Enum.GetValues(typeof(PayMethod)).Cast<PayMethod>().ToArray();
                return _payMethods;
            }
        }

        private IEnumerable<CurrencyCode> _currencys;
        /// <summary>
        /// Built once from every CurrencyCode value; the same list can feed the customs control's
        /// Currencys property.
        /// </summary>
        public IEnumerable<CurrencyCode> Currencys
        {
            get
            {
                if (_currencys == null)
                    _currencys = Enum.GetValues(typeof(CurrencyCode)).Cast<CurrencyCode>().ToArray();
                return _currencys;
            }
        }

        private IEnumerable<UnitCode> _units;
        /// <summary>
        /// Built once from every UnitCode value and cached.
        /// </summary>
        public IEnumerable<UnitCode> Units
        {
            get
            {
                if (_units == null)
                    _units = Enum.GetValues(typeof(UnitCode)).Cast<UnitCode>().ToArray();
                return _units;
            }
        }

        private IEnumerable<KeyValuePair<string, string>> _needReturnTracking;
        /// <summary>
        /// Key is the localized label and Value is the code "Y" or "N"; the array is built on first
        /// read and then reused.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> NeedReturnTracking
        {
            get
            {
                if (_needReturnTracking == null)
                {
                    _needReturnTracking = new[] {
                    new KeyValuePair<string, string>(Properties.Resources.NeedTitle,"Y"),
                    new KeyValuePair<string, string>(Properties.Resources.NoNeedTitle,"N")
                     };
                }
                return _needReturnTracking;
            }
        }
        private IEnumerable<KeyValuePair<string, string>> _isBats;
        /// <summary>
        /// Pairs a localized yes or no label with its code value; built on first read and cached.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> IsBats
        {
            get
            {
                if (_isBats == null)
                {
                    _isBats = new[] {
                    new KeyValuePair<string, string>(Properties.Resources.Yes,"{{isbat}}"),
                    new KeyValuePair<string, string>(Properties.Resources.No,"1")
                     };
                }
                return _isBats;
            }
        }

        /// <summary>
        /// Builds an apiOrderService request: a Head, then a Body with one Order element whose
        /// attributes come from the order and the sender address. The Order holds one Cargo child
        /// per product and, when shopMsg is given, an Extra child. Attributes with null or blank
        /// values are left out by CreateArrtibuteString, so empty optional fields do not appear in
        /// the XML.
        /// </summary>
        private string CreateXmlData(SFOrder order, SendAddressInfo address, string[] shopMsg)
        {
            var header = LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
            MemoryStream stream = new MemoryStream();

            XmlWriterSettings setting = new XmlWriterSettings();
            // UTF8Encoding(false) writes no byte order mark, so the string decoded at the end does
            // not start with an invisible BOM character.
            setting.Encoding = new System.Text.UTF8Encoding(false);
            setting.Indent = true;

            using (var writer = XmlWriter.Create(stream, setting))
            {
                writer.WriteStartElement("Request");
                this.CreateArrtibuteString(writer, "service", "apiOrderService");
                this.CreateArrtibuteString(writer, "lang", "zh-CN");
                // Head carries the first credential line when two or three lines are stored, and
                // otherwise a bare comma.
                if (header != null && header.Length >= 2 && header.Length <= 3)
                {
                    writer.WriteElementString("Head", header[0]);
                }
                else
                {
                    writer.WriteElementString("Head", ",");
                }

                writer.WriteStartElement("Body");

                writer.WriteStartElement("Order");
                this.CreateArrtibuteString(writer, "reference_no1", order.OrderID);
                this.CreateArrtibuteString(writer, "express_type", ((int)order.ExpressType).ToString());
                this.CreateArrtibuteString(writer, "parcel_quantity", "1");
                this.CreateArrtibuteString(writer, "currency", order.DeclaredCurrency.ToString());
                this.CreateArrtibuteString(writer, "j_address", address.SendAddress);
                this.CreateArrtibuteString(writer, "j_city", address.SendCity);
                this.CreateArrtibuteString(writer, "j_company", address.SendCompany);
                this.CreateArrtibuteString(writer, "j_contact", address.SendContact);
                this.CreateArrtibuteString(writer, "j_country", address.SendCountry);
                this.CreateArrtibuteString(writer, "j_county", address.SendCounty);
                this.CreateArrtibuteString(writer, "j_mobile", address.SendMobile);
                this.CreateArrtibuteString(writer, "j_post_code", address.SendPostCode);
                this.CreateArrtibuteString(writer, "j_province", address.SendProvince);
                this.CreateArrtibuteString(writer, "j_tel", address.SendTel);
                this.CreateArrtibuteString(writer, "d_company", order.Company);
                this.CreateArrtibuteString(writer, "d_contact", order.Contact);
                this.CreateArrtibuteString(writer, "d_country", order.Country);
                // Line breaks are stripped so the receiver address stays on one line;
                // order.Address must not be null here.
                this.CreateArrtibuteString(writer, "d_address", order.Address.Replace("\n", "").Replace("\r", ""));
                this.CreateArrtibuteString(writer, "d_email", order.Email);
                this.CreateArrtibuteString(writer, "d_tel", order.Tel);
                this.CreateArrtibuteString(writer, "d_post_code", order.ReceiverPostCode);
                this.CreateArrtibuteString(writer, "d_city", order.City);
                this.CreateArrtibuteString(writer, "d_mobile", order.Mobile);
                this.CreateArrtibuteString(writer, "total_value", order.DeclaredValue.ToString());
                this.CreateArrtibuteString(writer, "pay_method", "1");
                this.CreateArrtibuteString(writer, "ddp_remark", order.Remark);
                this.CreateArrtibuteString(writer, "printSize", order.Type.Value);
                this.CreateArrtibuteString(writer, "is_gen_bill_no", "1");
                this.CreateArrtibuteString(writer, "tax_pay_type", ((int)order.PayMethod).ToString());
                // Shop types without a case get an empty platform_code, which
                // CreateArrtibuteString drops, so the attribute is left out.
                switch (this.Type)
                {
                    case ShopType.AliExpress:
                        this.CreateArrtibuteString(writer, "platform_code", "aliexpress");
                        break;
                    case ShopType.Wish:
                        this.CreateArrtibuteString(writer, "platform_code", "wish");
                        break;
                    case ShopType.Dhgate:
                        this.CreateArrtibuteString(writer, "platform_code", "DhGate");
                        break;
                    case ShopType.Ebay:
                        this.CreateArrtibuteString(writer, "platform_code", "ebay");
                        break;
                    default:
                        this.CreateArrtibuteString(writer, "platform_code", "");
                        break;
                }
                this.CreateArrtibuteString(writer, "d_province", order.Province);
                this.CreateArrtibuteString(writer, "cargo_total_weight", order.TotalWeight.ToString());
                this.CreateArrtibuteString(writer, "realweightqty", order.TotalWeight.ToString());
                // custid is added only when a third credential line is stored.
                if (header.Length == 3)
                    this.CreateArrtibuteString(writer, "custid", header[2]);
                // Each product becomes its own Cargo element. Its currency, unit display name,
                // weight and amount are those of the product, not of the order.
                foreach (var pd in order.ContainProduct)
                {
                    writer.WriteStartElement("Cargo");
                    this.CreateArrtibuteString(writer, "goods_code", "JAL01031");
                    this.CreateArrtibuteString(writer, "currency", pd.Currency.ToString());
                    this.CreateArrtibuteString(writer, "name", pd.Name);
                    this.CreateArrtibuteString(writer, "count", pd.Count.ToString());
                    this.CreateArrtibuteString(writer, "good_prepard_no", "33");
                    this.CreateArrtibuteString(writer, "source_area", pd.SourceArea);
                    this.CreateArrtibuteString(writer, "unit", JSON.GTA.DisplayHelper.GetDisplayName(pd.Unit).ToString());
                    this.CreateArrtibuteString(writer, "weight", pd.Weight.ToString());
                    this.CreateArrtibuteString(writer, "amount", pd.Amount.ToString());
                    writer.WriteEndElement();
                }
                // When shopMsg is given, index 0 is the shop name and index 1 the website. The
                // combined fragment is HTML-encoded before it is stored in the single e6
                // attribute.
                if (shopMsg != null)
                {
                    writer.WriteStartElement("Extra");
                    string d_email = System.Web.HttpUtility.HtmlEncode("<d_email>" + order.Email + "</d_email>"
                    + "<order_website>" + shopMsg[1] + "</order_website>"
                    + "<order_shopname>" + shopMsg[0] + "</order_shopname>"
                    );
                    this.CreateArrtibuteString(writer, "e6", d_email);
                    writer.WriteEndElement();
                }

                // These three calls close Order, Body and Request, in that order.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            // Read only after the using block, because disposing the writer flushes its buffered
            // output into the stream.
            var data = Encoding.UTF8.GetString(stream.ToArray());
            return data;
        }

        /// <summary>
        /// Null, empty and whitespace-only values produce no attribute at all, not an empty one.
        /// </summary>
        private void CreateArrtibuteString(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteAttributeString(name, value);
            }
        }

        /// <summary>
        /// Builds an OrderConfirmService request. Head joins the first two credential lines with a
        /// comma. OrderConfirm carries the order ID, tracking number and deal type, and the weight
        /// goes in a nested OrderConfirmOption element.
        /// </summary>
        private string CreateXmlConfirmData(string orderID, string tracking,string weight)
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Encoding = new System.Text.UTF8Encoding(false);
            setting.Indent = true;

            using (var writer = XmlWriter.Create(stream, setting))
            {
                writer.WriteStartElement("Request");
                this.CreateArrtibuteString(writer, "service", "OrderConfirmService");
                this.CreateArrtibuteString(writer, "lang", "zh-CN");
                var header = LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
                if (header != null && header.Length >= 2 && header.Length <= 3)
                {
                    writer.WriteElementString("Head", header[0] + "," + header[1]);
                }
                else
                {
                    writer.WriteElementString("Head", ",");
                }

                writer.WriteStartElement("Body");

                writer.WriteStartElement("OrderConfirm");
                this.CreateArrtibuteString(writer, "orderid", orderID);
                this.CreateArrtibuteString(writer, "mailno", tracking);
                this.CreateArrtibuteString(writer, "dealtype", "1");

                writer.WriteStartElement("OrderConfirmOption");
                this.CreateArrtibuteString(writer, "weight", weight);
                writer.WriteEndElement();

                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            var data = Encoding.UTF8.GetString(stream.ToArray());
            return data;
        }

        /// <summary>
        /// IsWaiting is set around the call so the view can show progress; the submission runs
        /// synchronously on the calling thread.
        /// </summary>
        public bool Submit(SFOrder order)
        {
            IsWaiting = true;
            var isSuccessed = submit(order);
            IsWaiting = false;
            return isSuccessed;
        }

        /// <summary>
        /// Orders are sent one after another, and only the last order's result is returned. Earlier
        /// outcomes are left in each order's ErrorMessage and IsSubmitted. An empty array returns
        /// false.
        /// </summary>
        public bool Submit(SFOrder[] orders)
        {
            var isSuccessed = false;
            IsWaiting = true;
            foreach (var it in orders)
            {
                isSuccessed = submit(it);
            }
            IsWaiting = false;
            return isSuccessed;
        }

        /// <summary>
        /// Gives the same result as Helper.Md5: the lowercase hex of the MD5 of the UTF-8 text.
        /// </summary>
        public static string Md5(string strText)
        {
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(strText));
            var it = new StringBuilder();
            for (int k = 0; k < hash.Length; k++)
            {
                it.Append(hash[k].ToString("x2"));
            }
            return it.ToString();
        }
        /// <summary>
        /// When mode is true, the text is Base64-encoded; when false, it is decoded. The exception
        /// message is returned on any error.
        /// </summary>
        public static string BAse64(string str, bool mode)
        {
            try
            {
                if (mode)
                    return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
                else return Encoding.UTF8.GetString(Convert.FromBase64String(str)); 
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Orders already marked submitted are skipped and reported as false, so submitting a batch
        /// again does not resend them.
        /// </summary>
        private bool submit(SFOrder order)
        {
            string[] shopMsg = null;
            if (!order.IsSubmitted)
            {
                string orderMsg = order.Error;
                string senderMsg = Sender.Error;
                // The request is sent only when neither the order nor the sender address reports a
                // validation error.
                if (string.IsNullOrWhiteSpace(orderMsg) && string.IsNullOrWhiteSpace(senderMsg))
                {
                    try
                    {
                        string str1 = Helper.Create(this.CreateXmlData(order, Sender, shopMsg));
                        XmlDocument doc = new XmlDocument();
                        // The SOAP reply's text content is itself an XML document. doc.InnerText
                        // unwraps it, and doc2 parses it so the result elements can be read.
                        doc.LoadXml(str1);
                        XmlDocument doc2 = new XmlDocument();
                        doc2.LoadXml(doc.InnerText);
                        // Success is detected by "OK" appearing anywhere in the reply's text.
                        if (doc2.InnerText.Contains("OK"))
                        {
                            string orderNo = string.Empty;
                            string tracking = string.Empty;
                            string nextTracking=string.Empty;
                            var nodes = doc2.GetElementsByTagName("OrderResponse");
                            if (nodes.Count > 0)
                            {
                                XmlNode node = nodes[0];
                                string val = string.Empty;
                                // The first mailNo child of the first OrderResponse supplies the
                                // value, which serves as both the order number and the tracking
                                // number. Without one, both stay empty.
                                foreach (XmlElement element in node.ChildNodes)
                                {
                                    if (element.Name == "mailNo")
                                    {
                                        val = element.InnerText;
                                        break;
                                    }
                                }
                                orderNo = val;
                                tracking = val;
                            }
                            double amount = 0;
                            double weight = 0;
                            // Totals multiply per-unit values by count. For two products with
                            // Amount 5 and Count 3, and Amount 2 and Count 1, the amount is 17.
                            foreach (var pd in order.ContainProduct)
                            {
                                amount += pd.Amount * pd.Count;
                                weight += pd.Weight * pd.Count;
                            }

                            // The result is stored on the wrapped source order, with nextTracking
                            // left empty.
                            order.Source.NewLogistics = new LogisticsResult2(tracking,order.ExpressType.ToString(), amount, weight, nextTracking, orderNo, null, null);
                            order.ErrorMessage = string.Empty;
                            order.IsSubmitted = true;
                            return true;
                        }
                        else
                        {
                            // On an error reply, the text of the reply's ERROR element becomes the
                            // order's message.
                            order.ErrorMessage = doc2.GetElementInnerText("ERROR");
                            order.IsSubmitted = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Network, parse and XML errors end up here; IsSubmitted keeps its
                        // previous value.
                        order.ErrorMessage = ex.Message;
                    }
                }
                else
                {
                    // When validation fails, both messages are joined with a newline if both
                    // exist; otherwise whichever is present is used.
                    bool isError1 = !string.IsNullOrWhiteSpace(orderMsg);
                    bool isError2 = !string.IsNullOrWhiteSpace(senderMsg);
                    if (isError1 && isError2)
                    {
                        order.ErrorMessage = String.Join(Environment.NewLine, new[] { orderMsg, senderMsg });
                    }
                    else if (isError1)
                    {
                        order.ErrorMessage = orderMsg;
                    }
                    else if (isError2)
                    {
                        order.ErrorMessage = senderMsg;
                    }
                }
            }


            // Reached for skipped orders, failed validation, an error reply or an exception.
            return false;
        }
    }
}
