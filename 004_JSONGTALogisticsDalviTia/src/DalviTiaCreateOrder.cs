/*
 * Builds the data context for the window that books carrier waybills. Each incoming
 * LogisticsOrder2 is wrapped in an editable DalviTiaOrder, and when the window fires Loaded the
 * shop's shipping ways are mapped onto the five fixed carrier channels. Submitting an order first
 * checks its validation errors. It then writes the order and the sender address into a requestData
 * XML document, URL-encodes it, signs it with Helper.Getmd5 over the data and two account fields,
 * and posts it to createOrderService. A success code stores the returned tracking number on the
 * source order, and any other outcome leaves a message in the order's ErrorMessage.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows;
using System.Xml;
namespace JSON.GTA.Logistics.DalviTia
{
    /// <summary>
    /// DalviTia类型
    /// </summary>
    public class DalviTiaType
    {
        /// <summary>
        /// DalviTia渠道编号
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 中文描述
        /// </summary>
        public string NameCn { get; set; }
        /// <summary>
        /// 英文描述
        /// </summary>
        public string NameEn { get; set; }
    }

    /// <summary>
    /// 表示创建DalviTia运单的DataContext
    /// </summary>
    class ViewModels : INotifyPropertyChanged
    {
        #region 构造函数
        /// <summary>
        /// The owning window; only its Loaded event is used, to start the channel mapping.
        /// </summary>
        private CreateOrder createOrder;
        /// <summary>
        /// The original orders. MappingWays reads their old shipping ways from here, while user
        /// edits go to the wrappers in Orders.
        /// </summary>
        private ReadOnlyCollection<LogisticsOrder2> Source;
        private ShopType ShopType;
        /// <summary>
        /// Wraps every order in a DalviTiaOrder, keeping input order. Channel mapping waits until
        /// the window has loaded, so Orders already exists when the mapping writes to it.
        /// </summary>
        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.createOrder = createOrder;
            Source = datas;
            ShopType = type;

            var infos = new List<DalviTiaOrder>();
            foreach (var order in datas)
            {
                infos.Add(new DalviTiaOrder(order));
            }
            Orders = new ObservableCollection<DalviTiaOrder>(infos);

            this.createOrder.Loaded += createOrder_Loaded;
        }

        void createOrder_Loaded(object sender, RoutedEventArgs e)
        {
            MappingWays();
        }
        #endregion

        #region INotifyPropertyChanged实现

        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }

            remove
            {
                _propertyChanged -= value;
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; every setter below calls it only
        /// after a real change of value.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region 属性
        /// <summary>
        /// Bound to the window to make inputs read-only; both Submit overloads set it true before
        /// the requests and false after them.
        /// </summary>
        private bool _isWaiting;
        /// <summary>
        /// 取得或设置当前是否处于等待状态,如果处于等待状态则文本框不能输入文字(只读)
        /// </summary>
        public bool IsWaiting
        {
            get { return _isWaiting; }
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
        /// 等待时要显示的文本
        /// </summary>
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


        #region DalviTia渠道
        /// <summary>
        /// DalviTia渠道
        /// </summary>
        public List<DalviTiaType> channels = new List<DalviTiaType>()
        {
            new DalviTiaType(){Value="AC1",NameCn="中国小包挂号" ,NameEn="CNXBGH"},
            new DalviTiaType(){Value="AC2",NameCn="欧洲专线" ,NameEn="EUPACK"},
            new DalviTiaType(){Value="AC3",NameCn="瑞士邮政挂号小包" ,NameEn="CHPOST REGISTERED"},
            new DalviTiaType(){Value="AC4",NameCn="港俄航空专线" ,NameEn="HONGKONG POST REGISTERED"},
            new DalviTiaType(){Value="AC5",NameCn="南美专线普货价" ,NameEn="CACESASA"}
        };
        /// <summary>
        /// Returns the list held in channels. MappingWays matches mapping results against NameCn,
        /// while the request XML sends Value as pk_code and NameEn as pkName.
        /// </summary>
        public List<DalviTiaType> Channels
        {
            get
            {
                return channels;
            }
        }

        /// <summary>
        /// Sales订单渠道匹配物流商渠道
        /// </summary>
        public void MappingWays()
        {
            // Asks LogisticsHelper for a map from each distinct old shipping way of the source
            // orders to one of the channels' Chinese names. A null result leaves every order's
            // Channel as it was. For example, two orders with the same shipping way produce a
            // single key, and both wrappers get the same channel.
            var result = new LogisticsHelper().Mapping(ShopType, Helper.Company, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.NameCn).ToArray(), true);
            if (result != null)
            {
                foreach (var order in Orders)
                {
                    // Looks up this wrapper's own source shipping way in the map and picks the
                    // channel with that Chinese name. First throws InvalidOperationException if
                    // the returned name is not one of the listed channels.
                    order.Channel = Channels.First(p => p.NameCn == result[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        #endregion

        /// <summary>
        /// Pairs display text with a return-option code. The codes Y and N are what ReturnValue
        /// holds and what the request sends as returnsign, and N is the order default.
        /// </summary>
        private Dictionary<string, string> _returnDic=new Dictionary<string, string>()
        {
            {"退回","Y" },
            {"不退回","N" }
        };

        /// <summary>
        /// 取得说要创建DalviTia的订单
        /// </summary>
        public ObservableCollection<DalviTiaOrder> Orders { get; private set; }
        #endregion

        #region 方法

        /// <summary>
        /// 提交
        /// </summary>
        /// <returns></returns>
        internal bool Submit(DalviTiaOrder order)
        {
            // Submits one order with the waiting flag raised, so the UI blocks input during the
            // call.
            IsWaiting = true;
            var result = submit(order);
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// Returns true only when the carrier answers with the success code. An order already
        /// marked IsSubmitted returns false without any request, so a booked order is not posted
        /// twice.
        /// </summary>
        private bool submit(DalviTiaOrder order)
        {
            // Account fields by position: index 0 is sent as loginName, index 1 is sent as token
            // and goes into the signature, and index 2 goes only into the signature.
            var data = Helper.GetAccount();
            if (!order.IsSubmitted)
            {
                // Starts with the order's own validation text, but the first product with a
                // non-empty Error replaces it. Any non-blank result blocks the request.
                var s = order.Error;
                foreach (var product in order.ContainProduct)
                {
                    if (!string.IsNullOrWhiteSpace(product.Error))
                    {
                        s = product.Error;
                        break;
                    }
                }
                try
                {
                    if (string.IsNullOrWhiteSpace(s))
                    {
                        // The XML is URL-encoded once, and that same encoded text is both posted
                        // as data and hashed, so the signature covers exactly what is sent.
                        var dataStr = HttpUtility.UrlEncode(GetXmlDataStr(order));
                        // The signature input is the encoded data followed by data[1] and then
                        // data[2]. A different order or encoding of these parts gives a different
                        // digest.
                        var ciphertext = Helper.Getmd5(dataStr + data[1] + data[2]);
                        using (System.Net.WebClient webClient = new System.Net.WebClient())
                        {
                            webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
                            string postString = $"data={ dataStr}&token={data[1]}&loginName={data[0]}&ciphertext={ciphertext}";
                            // Posts the form body as UTF-8 bytes to Helper.GetUrl plus
                            // createOrderService and decodes the reply as UTF-8. A blank reply
                            // returns false and leaves ErrorMessage unchanged.
                            string result = System.Text.Encoding.UTF8.GetString(webClient.UploadData(Helper.GetUrl()+ "createOrderService", System.Text.Encoding.UTF8.GetBytes(postString)));
                            if (!string.IsNullOrWhiteSpace(result))
                            {
                                var xml = new XmlDocument();
                                xml.LoadXml(result);
                                string code = xml.GetElementInnerText("code");
                                // This is the only code treated as success. Any other code is
                                // reported in ErrorMessage together with the text from
                                // Helper.GetErrorStr and the errors element.
                                if (code == "9092400")
                                {
                                    // The tracking number, the channel's Chinese name and the
                                    // weight become the source order's new logistics result. The
                                    // wrapper is then flagged, so later submits skip it.
                                    string trackingNumber = xml.GetElementInnerText("trackingNumber");
                                    //订单标记物流跟踪号
                                    order.Source.NewLogistics = new LogisticsResult2(trackingNumber, order.Channel.NameCn, null, order.Weight);
                                    order.IsSubmitted = true;
                                    return true;
                                }
                                else
                                {
                                    order.ErrorMessage = $"code={code},message={Helper.GetErrorStr(code)},errors={xml.GetElementInnerText("errors")}"; //错误说明
                                    order.IsSubmitted = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when validation text was found; the detailed messages stay
                        // available through the order's Error and the products' errors.
                        order.ErrorMessage="有必填字段未输入，请输入后再提交！";
                    }
                }
                catch (Exception e)
                {
                    // Network, XML-parsing and signing failures inside the try end here. The
                    // exception message becomes the order's ErrorMessage, and the method returns
                    // false.
                    order.ErrorMessage = e.Message;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the request XML into memory. A requestData root holds one order element with
        /// consignee, shipper, channel, country and weight fields, then an lstDeclareInvoiceDto
        /// list with one declareInvoice per product.
        /// </summary>
        private string GetXmlDataStr(DalviTiaOrder order)
        {
             MemoryStream memStream =new MemoryStream();
            var xmlSetting = new XmlWriterSettings();
            xmlSetting.Encoding=new UTF8Encoding(true);
            xmlSetting.Indent = true;
            using(XmlWriter writer =XmlWriter.Create(memStream, xmlSetting) )
            {
                writer.WriteStartElement("requestData");
                writer.WriteStartElement("order");
                // Every field goes through CreateXmlElement, so a blank value produces no element
                // at all; buyerId is always empty and so is never written.
                CreateXmlElement(writer, "orderNo", order.SaleNo);
                CreateXmlElement(writer, "pk_code", order.Channel.Value);
                CreateXmlElement(writer, "ct_code_destination", order.Country.Code);
                CreateXmlElement(writer, "buyerId", "");
                CreateXmlElement(writer, "consigneeCompanyName", order.Company);
                CreateXmlElement(writer, "consigneeName", order.FullName);
                CreateXmlElement(writer, "consigneeTel", order.TelAndMobile);
                CreateXmlElement(writer, "consigneePostCode", order.Zip);
                // The shipper fields come from SenderAddress, which GetAddress fills. If
                // GetAddress was never called, this throws NullReferenceException, and submit's
                // catch turns it into the ErrorMessage.
                CreateXmlElement(writer, "shipperCompanyName", SenderAddress.SendCompany);
                CreateXmlElement(writer, "shipperName", SenderAddress.SendContact);
                CreateXmlElement(writer, "shipperAddress", SenderAddress.SendAddress);
                CreateXmlElement(writer, "shipperTel", SenderAddress.TelAndMobile);
                CreateXmlElement(writer, "shipperProvince", SenderAddress.SendProvince);
                CreateXmlElement(writer, "shipperCity", SenderAddress.SendCity);
                CreateXmlElement(writer, "pkName", order.Channel.NameEn);
                CreateXmlElement(writer, "ctName", order.Country.NameEN);
                CreateXmlElement(writer, "consigneeAddress_state", order.State);
                CreateXmlElement(writer, "consigneeAddress_city", order.City);
                CreateXmlElement(writer, "consigneeAddress_info", order.Addr);
                CreateXmlElement(writer, "returnsign", order.ReturnValue);
                // Weight is written with two decimals and a dot; example 1.5 becomes "1.50".
                CreateXmlElement(writer, "customer_weight", order.Weight.ToString("0.00", CultureInfo.InvariantCulture));
                CreateXmlElement(writer, "cm_id_platform", "0");
                writer.WriteStartElement("lstDeclareInvoiceDto");
                foreach (var product in order.ContainProduct)
                {
                    writer.WriteStartElement("declareInvoice");
                    CreateXmlElement(writer, "di_Name", product.CnName);
                    CreateXmlElement(writer, "di_EName", product.EnName);
                    CreateXmlElement(writer, "du_Code", product.Unit);
                    CreateXmlElement(writer, "di_pcs", product.Count.ToString());
                    // The unit price uses the invariant culture, so the decimal separator is
                    // always a dot.
                    CreateXmlElement(writer, "di_unitprice", product.Amount.ToString(CultureInfo.InvariantCulture));
                    CreateXmlElement(writer, "di_note", product.Remark);
                    CreateXmlElement(writer, "di_hscode", product.HScode);
                    writer.WriteEndElement();
                }
                // Closes lstDeclareInvoiceDto, order and requestData in that order, before the
                // writer is disposed and flushed into memStream.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            // Because of UTF8Encoding(true), the bytes begin with a byte-order mark, and GetString
            // keeps it as a leading character. Cutting at the first '<' removes it, so the text
            // that gets encoded starts with markup.
            var str = Encoding.UTF8.GetString(memStream.ToArray());
            var index=str.IndexOf('<');
            return str.Substring(index);
        }

        /// <summary>
        /// Writes the element only for a non-blank value, so null, empty and whitespace-only fields
        /// are all left out of the request.
        /// </summary>
        private void CreateXmlElement(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteElementString(name, value); 
            }
        }

        /// <summary>
        /// 取得发件人地址等信息
        /// </summary>
        public SendAddressInfo SenderAddress { get; private set; }
        /// <summary>
        /// Replaces SenderAddress with a new instance on each call. When the current shop has no
        /// default address, every field stays empty except SendCountry, which starts as CN.
        /// </summary>
        public void GetAddress()
        {
            var users = AddresserBLL.EnsureInstance().GetShopDefaultAddress(JSON.GTA.AppContext.CurrentShop);//地址
            SenderAddress = new SendAddressInfo();
            if (users != null)
            {
                SenderAddress.SendCity = users.City;
                SenderAddress.SendAddress = users.Address;
                SenderAddress.SendContact = users.Name;
                // Company and contact both take the address's Name.
                SenderAddress.SendCompany = users.Name;
                SenderAddress.SendCountry = "CN";
                SenderAddress.SendPostCode = users.Zip;
                SenderAddress.SendProvince = users.Province;
                SenderAddress.SendTel = users.Tel;
                SenderAddress.SendMobile = users.Mobile;
            }
        }

        /// <summary>
        /// Assigning a different dictionary raises ReturnDic so bound controls reload; changing the
        /// existing dictionary in place raises nothing.
        /// </summary>
        public Dictionary<string, string> ReturnDic {
            get { return _returnDic; }
            set {
                if (_returnDic != value)
                {
                    _returnDic = value;
                    OnPropertyChanged("ReturnDic");
                }
            }
        }

        private IList<Country2> countrys;
        /// <summary>
        /// Reads Country2Collection.Current on first access and returns that same reference on
        /// later reads.
        /// </summary>
        public IList<Country2> Countrys
        {
            get
            {
                if (countrys == null)
                {
                    countrys = Country2Collection.Current;
                }
                return countrys;
            }
        }
        #endregion

        /// <summary>
        /// Submits the orders one after another within a single waiting period. The return value
        /// reflects only the last order, so each order's outcome must be read from its IsSubmitted
        /// and ErrorMessage. An empty array returns false.
        /// </summary>
        internal bool Submit(DalviTiaOrder[] orders)
        {
            bool result = false;
            IsWaiting = true; 
            foreach (var order in orders)
            {
                result= submit(order);
            }
            IsWaiting = false;
            return result;
        }
    }
}
