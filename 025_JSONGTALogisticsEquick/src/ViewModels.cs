/*
 * Backs the order-creation window by wrapping each incoming LogisticsOrder2 in an EquickOrder.
 * Once the window loads, it picks a shipping channel for every order. MappingWays asks
 * LogisticsHelper to map the distinct original shipping ways onto the channel names, then gives
 * each order the channel whose Cn_name matches its mapped way. Submit fills a generated request
 * from an order and stored credentials and calls the service. On success it writes the returned
 * waybill number onto the source order; on failure it stores the error text. IsWaiting is switched
 * on around the work so the view can show it is busy.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Equick.EquickService;
using JSON.GTA.Logistics.Equick.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;

namespace JSON.GTA.Logistics.Equick
{
    class ViewModels : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isWaiting;
        /// <summary>
        /// The window this model serves; its Loaded event starts the channel mapping.
        /// </summary>
        private CreateOrder createOrder;
        /// <summary>
        /// Original orders as passed in; used to collect their distinct shipping ways for mapping.
        /// </summary>
        private ReadOnlyCollection<LogisticsOrder2> Source;
        private ShopType ShopType;
        private string _waitMessage;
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
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Orders keeps the input order, with one EquickOrder per LogisticsOrder2.
        /// </summary>
        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.createOrder = createOrder;
            this.Source = datas;
            this.ShopType = type;
            List<EquickOrder> sources = new List<EquickOrder>();
            foreach (LogisticsOrder2 data in datas)
            {
                sources.Add(new EquickOrder(data));
            }

            Orders = new ObservableCollection<EquickOrder>(sources);

            // Mapping runs when the window raises Loaded rather than in the constructor, and it
            // runs again each time Loaded is raised.
            this.createOrder.Loaded += createOrder_Loaded;
        }

        private void createOrder_Loaded(object sender, RoutedEventArgs e)
        {
            MappingWays();
        }

        public void MappingWays()
        {
            // Each distinct original shipping way is sent once, with the Cn_name of every channel
            // as the possible targets.
            Dictionary<string, string> wayMappings = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.EquickPacket, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.Cn_name).ToArray(), true);
            // A null mapping leaves every order's Shipping_method unchanged.
            if (wayMappings != null)
            {
                foreach (EquickOrder item in Orders)
                {
                    // Every order's shipping way must be a key in the mapping, and its value must
                    // match a channel's Cn_name; otherwise the dictionary lookup or First throws.
                    item.Shipping_method = Channels.First(p => p.Cn_name == wayMappings[item.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        /// <summary>
        /// Two built-in channels; MappingWays matches on their Cn_name, and SetValue sends their
        /// Code as QuickType.
        /// </summary>
        private ObservableCollection<EquickChannel> channels = new ObservableCollection<EquickChannel>()
        {
            new EquickChannel("EXPRESS", "Equick专线"),
            new EquickChannel("PACKET","Equick小包")
        };
        public ObservableCollection<EquickChannel> Channels
        {
            get { return channels; }
            set
            {
                if (channels != value)
                {
                    channels = value;
                    OnPropertyChanged("Channels");
                }
            }
        }


        /// <summary>
        /// submit catches its own exceptions, so IsWaiting is always set back to false before this
        /// returns.
        /// </summary>
        internal bool Submit(EquickOrder order)
        {
            IsWaiting = true;
            var flag = submit(order);
            IsWaiting = false;
            return flag;
        }

        private bool submit(EquickOrder order)
        {
            try
            {

                // Credentials are read as customer number at index 0 and password at index 1, the
                // order SetValue reads them in.
                var auths = Helper.GetCusPas();
                // The client is disposed when the using block ends, on both the success path and
                // the failure path.
                using (var client = Helper.Create())
                {
                    var EOC = new EOCShipmentRequest();
                    SetValue(EOC, order, auths);
                    var result = client.RequestEOCShipment(EOC);
                    var msg = result.ShipmentCompleted.ReturnMessage;

                    // Only the exact text "Success" counts as success; any other reply, including
                    // a different casing, is stored as the error and the order stays unsubmitted.
                    if (msg == "Success")
                    {
                        var mailNo = result.ShipmentCompleted.EquickWBNo;
                        // The new logistics result holds the waybill number, the channel's
                        // Cn_name, and the order value and weight as doubles; the last four
                        // arguments are null.
                        order.Source.NewLogistics = new LogisticsResult2(mailNo, order.Shipping_method.Cn_name, (double)order.OrderValue, (double)order.Weight, null, null, null, null);
                        order.IsSubmitted = true;
                        return true;
                    }
                    else
                    {
                        order.ErrorMessage = msg;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from reading credentials through the service call, becomes the
                // order's error message, and the method returns false below.
                order.ErrorMessage = ex.Message;
            }
            return false;
        }

        private void SetValue(EOCShipmentRequest EOCSReq, EquickOrder order, string[] auths)
        {
            EOCSReq.Authentication = new Authentication();
            EOCSReq.Authentication.CustomNo = auths[0];
            EOCSReq.Authentication.Password = auths[1];

            EOCSReq.BookingShipment = new EOCBookingShipment();
            EOCSReq.BookingShipment.BookingCustRefNo = order.Reference_no;
            EOCSReq.BookingShipment.QuickType = order.Shipping_method.Code;
            EOCSReq.BookingShipment.ToCustLinkman = order.Consignee_name;
            EOCSReq.BookingShipment.ToCompanyName = order.Consignee_company;
            // GetStreet reshapes the street into exactly four newline-separated parts.
            var street = GetStreet(order.Consignee_street);
            EOCSReq.BookingShipment.ToCustAddress = street;
            EOCSReq.BookingShipment.ToCustCountry = order.Consignee_countrycode;
            EOCSReq.BookingShipment.ToCustCanton = order.Consignee_province;
            EOCSReq.BookingShipment.ToCustCity = order.Consignee_city;
            EOCSReq.BookingShipment.ToCustZipCode = order.Consignee_postcode;
            EOCSReq.BookingShipment.ToCustTel = order.Consignee_telephone;
            EOCSReq.BookingShipment.ToCustMail = order.Consignee_email;
            EOCSReq.BookingShipment.WHTFactWHT = order.Weight;
            // Parcel dimensions are fixed at 13, 14 and 16 for every order; only the actual weight
            // comes from the order.
            EOCSReq.BookingShipment.WHTLength = (float)13;
            EOCSReq.BookingShipment.WHTWidth = (float)14;
            EOCSReq.BookingShipment.WHTHeight = (float)16;
            EOCSReq.BookingShipment.GoodsNameCHS = order.NameCn;
            EOCSReq.BookingShipment.GoodsNameENG = order.NameEn;
            // The order value is narrowed to float to fit the request field.
            EOCSReq.BookingShipment.GoodsValue = (float)order.OrderValue;
            EOCSReq.BookingShipment.GoodsSKU = order.GoodSku;
            EOCSReq.BookingShipment.GoodsPieceNum = order.Quantity;

        }
        /// <summary>
        /// Splits on CRLF, dropping empty lines, then pads the result to four parts with "##" and
        /// joins them with \n. Example: "1 Main St\r\nApt 2" becomes "1 Main St\nApt 2\n##\n##".
        /// Lines separated only by \n are not split and stay together in one part.
        /// </summary>
        private string GetStreet(string consignee_street)
        {
            var source = consignee_street.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            // A street that is empty or made only of CRLFs produces an empty string.
            if (source == null || source.Length < 1)
                return string.Empty;
            if (source.Length == 1)
                return string.Format("{0}\n{1}\n{2}\n{3}", source[0], "##", "##", "##");
            if (source.Length == 2)
                return string.Format("{0}\n{1}\n{2}\n{3}", source[0], source[1], "##", "##");
            if (source.Length == 3)
                return string.Format("{0}\n{1}\n{2}\n{3}", source[0], source[1], source[2], "##");
            if (source.Length == 4)
                return string.Format("{0}\n{1}\n{2}\n{3}", source[0], source[1], source[2], source[3]);
            // With five or more lines, the whole street is flattened into the first part, with
            // CRLFs replaced by spaces, followed by three "##". Example: "a\r\nb\r\nc\r\nd\r\ne"
            // gives "a b c d e\n##\n##\n##".
            return string.Format("{0}\n{1}\n{2}\n{3}", consignee_street.Replace("\r\n", " "), "##", "##", "##");
        }

        private string BuildDataForCreateOrder(EquickOrder order, string[] auths)
        {
            using (MemoryStream mem = new MemoryStream())
            {
                var settings = new XmlWriterSettings();
                settings.Encoding = new UTF8Encoding(true);
                settings.Indent = false;
                settings.NewLineOnAttributes = false;
                using (XmlWriter xw = XmlWriter.Create(mem, settings))
                {
                    var writer = XmlWriter.Create(xw);
                    writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                    writer.WriteStartElement("s", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                    writer.WriteStartElement("s", "Body", null);
                    writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    writer.WriteStartElement("RequestEOCShipment", "http://tempuri.org/");
                    writer.WriteStartElement("EOCShipment");
                    writer.WriteStartElement("Authentication");
                    WriteElement(writer, "CustomNo", auths[0]);
                    WriteElement(writer, "Password", auths[1]);
                    writer.WriteEndElement();//END Authentication
                    writer.WriteStartElement("BookingShipment");
                    WriteElement(writer, "BookingCustDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                    WriteElement(writer, "BookingCustRefNo", order.Reference_no);
                    WriteElement(writer, "QuickType", order.Shipping_method.Code);
                    WriteElement(writer, "ToCustLinkman", order.Consignee_name);
                    WriteElement(writer, "ToCompanyName", order.Consignee_company);
                    WriteElement(writer, "ToCustAddress", order.Consignee_street.Replace("&", " and ").Replace("\r\n", "\n"));
                    WriteElement(writer, "ToCustCountry", order.Consignee_countrycode);
                    WriteElement(writer, "ToCustCanton", order.Consignee_province);
                    WriteElement(writer, "ToCustCity", order.Consignee_city);
                    WriteElement(writer, "ToCustZipCode", order.Consignee_postcode);
                    WriteElement(writer, "ToCustTel", order.Consignee_telephone);
                    WriteElement(writer, "ToCustMail", order.Consignee_email);
                    WriteElement(writer, "GoodsNameCHS", order.NameCn.Replace("&", " and "));
                    WriteElement(writer, "GoodsNameENG", order.NameEn.Replace("&", " and "));
                    WriteElement(writer, "GoodsSKU", order.GoodSku);
                    WriteElement(writer, "GoodsValue", order.Weight.ToString("0.00"));
                    WriteElement(writer, "GoodsPieceNum", order.Quantity.ToString());

                    WriteElement(writer, "WHTLength", "13");
                    WriteElement(writer, "WHTWidth", "14");
                    WriteElement(writer, "WHTHeight", "13");
                    WriteElement(writer, "WHTFactWHT", order.Weight.ToString("0.000"));
                    writer.WriteEndElement();//End BookingShipment
                    writer.WriteEndElement();//End EOCShipment


                    writer.WriteEndElement();//End RequestEOCShipment
                    writer.WriteEndElement();//End Body
                    writer.WriteEndElement();//End Envelope
                    writer.Flush();
                    writer.Close();
                    var xmlStr = Encoding.UTF8.GetString(mem.ToArray());
                    return xmlStr.Substring(xmlStr.IndexOf("<"));
                }
            }
        }

        private void WriteElement(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
                writer.WriteElementString(name, value);
        }

        /// <summary>
        /// Orders are submitted one after another, and a failure does not stop the loop. The
        /// returned flag is the result of the last order only, and an empty array returns false.
        /// </summary>
        internal bool Submit(EquickOrder[] orders)
        {
            bool flag = false;
            IsWaiting = true;
            foreach (var item in orders)
            {
                flag = submit(item);
            }
            IsWaiting = false;
            return flag;
        }

        /// <summary>
        /// Set once in the constructor and private to set afterward, so the collection instance
        /// stays the same while its items are edited through bindings.
        /// </summary>
        public ObservableCollection<EquickOrder> Orders
        {
            get;
            private set;
        }

    }
}
