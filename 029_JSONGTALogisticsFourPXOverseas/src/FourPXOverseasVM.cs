/*
 * Drives a WPF window that turns a batch of marketplace orders into overseas-warehouse delivery
 * orders through a service that takes JSON over HTTP POST. ViewModel wraps each LogisticsOrder2 in
 * an editable OrderInfo, and each OrderInfo holds OrderProduct lines that carry the declared SKUs.
 * When the owner window loads, the user picks a warehouse. Setting WareHouseCode then fetches that
 * warehouse's carriers on a background thread and pre-selects a channel for each order by mapping
 * its original shipping way to a carrier name. Submit posts one order at a time and writes either
 * a LogisticsResult2 into the source order or an error text onto the OrderInfo, while OrderInfo
 * and OrderProduct report their field rules to the binding layer through IDataErrorInfo.
 */
using JSON.GTA.ComponentModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using System.Net;
using Newtonsoft.Json.Linq;
using JSON.GTA.Commands;
using System.Text;

namespace JSON.GTA.Logistics.FourPXOverseas
{
    /// <summary>
    /// Holds the batch being shipped and makes every service call; Items is what the view edits,
    /// while Source keeps the orders exactly as they were passed in.
    /// </summary>
    class ViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The window that hosts this model; only its Loaded event is used, and it starts warehouse
        /// selection.
        /// </summary>
        private LogisticsOrders _owner;
        public ViewModel(LogisticsOrders owner,
            ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            this._owner = owner;
            ShopType = type;
            // PlatformCode is fixed here from the shop type and is sent unchanged as the platform
            // field of every order this instance submits.
            PlatformCode = GetPlatformCode(ShopType);
            this.Source = datas;
            List<OrderInfo> orderItems = new List<OrderInfo>();
            foreach (var data in datas)
            {
                // InsurItems and _remoteAreas are already filled at this point because field
                // initializers run before the constructor body, so each OrderInfo can take their
                // first keys as its defaults.
                orderItems.Add(new OrderInfo(InsurItems, _remoteAreas, data));
            }
            this.Items = new ObservableCollection<OrderInfo>(orderItems);
            this.Remove = new RelayCommand<OrderInfo>(RemoveExecuted);
            this.Reset = new RelayCommand<OrderInfo>(ResetExecuted);
            // Warehouse selection, and with it the channel fetch, starts only when the owner
            // raises Loaded; each Loaded it raises opens the dialog again.
            this._owner.Loaded += _owner_Loaded;
        }
        /// <summary>
        /// Maps the shop type to the one-letter code sent as platform: Ebay gives E, Wish gives W
        /// and Amazon gives M. Every other type, including any that is not listed, falls back to S.
        /// </summary>
        private string GetPlatformCode(API.Contract.ShopType shopType)
        {
            switch (shopType)
            {
                case API.Contract.ShopType.CDiscount:
                    return "S";//未支持
                case API.Contract.ShopType.Ebay:
                    return "E";
                case API.Contract.ShopType.Wish:
                    return "W";
                case API.Contract.ShopType.ManoMano:
                    return "S";//未支持
                case API.Contract.ShopType.Amazon:
                    return "M";
                case API.Contract.ShopType.Aliexpress:
                    return "S";
            }
            return "S";
        }
        /// <summary>
        /// A non-empty code goes through the WareHouseCode setter, which fetches channels only if
        /// the code changed. Choosing nothing leaves the code as it was and shows a prompt instead.
        /// </summary>
        void _owner_Loaded(object sender, RoutedEventArgs e)
        {
            var warehousecode = WareHouseMap.ShowDialog(WareHouses);
            if (!string.IsNullOrEmpty(warehousecode))
            {
                this.WareHouseCode = warehousecode;
                return;
            }
            MessageBoxHelper.ShowDialogMessage("请选择海外分仓");
        }
        /// <summary>
        /// Does nothing when Helper.Verification() fails. Otherwise it raises the busy flag, which
        /// GetChannelCallback lowers, and runs GetChannelsBy off the UI thread with
        /// GetChannelCallback receiving the outcome.
        /// </summary>
        private void GetChannels()
        {
            if (Helper.Verification())
            {
                this.IsWaitting = true;
                this.WaitMessage = "正在根据仓库代码获取物流渠道……";
                ThreadProxy.Execute<List<FourPXOverseasChannel>>(GetChannelsBy, GetChannelCallback);
            }
        }
        /// <summary>
        /// Runs on the worker thread. It posts the warehouse code to the getOrderCarrier method and
        /// turns every entry of the reply's data array into a FourPXOverseasChannel.
        /// </summary>
        private List<FourPXOverseasChannel> GetChannelsBy()
        {
            var items = new List<FourPXOverseasChannel>();
            using (var client = new WebClient())
            {
                string data = null;
                // Builds the body by hand; for the code USLA the text is {"warehouseCode":
                // "USLA"}.
                string jsondata = string.Concat("{",
                    "\"warehouseCode\": " + "\"" + WareHouseCode + "\"",
                    "}");
                try
                {
                    // The service address is Helper.FourPXSeasUri, with the method name and the
                    // first two entries read for LogisticsCompany.FourPXEms filled into its
                    // placeholders. Every call in this class uses the same pair.
                    var strs = LogisticsClientHelper.Read(LogisticsCompany.FourPXEms);
                    client.Headers["Content-Type"] = "application/json";
                    data = Encoding.UTF8.GetString(
                        client.UploadData(string.Format(Helper.FourPXSeasUri, "getOrderCarrier", strs[0], strs[1]), "POST", Encoding.UTF8.GetBytes(jsondata)));
                }
                catch (Exception)
                {
                    // Any failure inside the try, including the read of those two entries, is
                    // replaced by NotFoundServiceException, so the original exception's message is
                    // not passed on.
                    throw new NotFoundServiceException();
                }
                if (data != null)
                {
                    var jobj = JObject.Parse(data);
                    // A reply is rejected when errorCode is non-zero or when errorMsg has text;
                    // either one alone is enough. The thrown message carries both values.
                    if (jobj.Value<int>("errorCode") != 0
                        || !string.IsNullOrWhiteSpace(jobj.Value<string>("errorMsg")))
                    {
                        throw new Exception(string.Format("errorCode={0},errorMsg={1}",
                           jobj.Value<int>("errorCode"), jobj.Value<string>("errorMsg")));
                    }
                    // A well-formed reply with no channels also counts as a failure, and the whole
                    // raw body becomes the message shown to the user.
                    var arry = jobj.Value<JArray>("data");
                    if (arry == null || arry.Count < 1)
                    {
                        throw new Exception(data);
                    }
                    foreach (JToken jtoken in arry)
                    {
                        items.Add(GetChannel(jtoken));
                    }
                }
                return items;
            }
        }
        /// <summary>
        /// Copies five text fields of one data entry into a channel. MappingWays matches on
        /// carrierName, and carrierCode is the value sent when an order is submitted.
        /// </summary>
        private FourPXOverseasChannel GetChannel(JToken item)
        {
            var warehouseCode = item.Value<string>("warehouseCode");
            var carrierCode = item.Value<string>("carrierCode");
            var carrierName = item.Value<string>("carrierName");
            var carrierEName = item.Value<string>("carrierEName");
            var productCode = item.Value<string>("productCode");
            return new FourPXOverseasChannel(warehouseCode, carrierCode, carrierName, carrierEName, productCode);
        }
        /// <summary>
        /// Runs after the worker finishes. It clears the busy state first, so the state is cleared
        /// on error too, then either shows the error or stores the channels and maps them onto the
        /// orders.
        /// </summary>
        void GetChannelCallback(ThreadProxyCallbackResult obj)
        {
            this.IsWaitting = false;
            this.WaitMessage = string.Empty;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            var items = obj.Result as List<FourPXOverseasChannel>;
            // An empty or null list keeps the previous channels and mappings; the
            // LogisticsChannels setter would also ignore an empty list.
            if (items != null && items.Count > 0)
            {
                this.LogisticsChannels = items;
                this.MappingWays();
            }
        }
        /// <summary>
        /// 重置操作。
        /// </summary>
        public RelayCommand<OrderInfo> Reset { get; private set; }
        /// <summary>
        /// After confirmation, reloads the order's address, number, tracking number and product
        /// lines from its source. Channel, insurance, remote area, note, error text and the
        /// submitted flag stay as they are.
        /// </summary>
        protected void ResetExecuted(OrderInfo info)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                info.Reset();
            }
        }
        /// <summary>
        /// Orders still in the batch. Remove takes orders out of this collection only, so Source
        /// can hold more orders than Items.
        /// </summary>
        public ObservableCollection<OrderInfo> Items
        {
            get;
            private set;
        }
        public API.Contract.ShopType ShopType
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
        /// 寻找最吻合匹配物流渠道。
        /// </summary>
        public void MappingWays()
        {
            // Mapping gets each distinct original shipping way once, together with every fetched
            // carrier name. For example, three orders with ways A, A and B send [A, B]. The
            // trailing true is passed through as given.
            var items = new LogisticsHelper().Mapping(this.ShopType, LogisticsCompany.FourPXOverseas,
                (from s in this.Source select s.OldLogistics.ShippingWay).Distinct().ToArray(),
                (from c in this.LogisticsChannels select c.CarrierName).ToArray(), true);

            if (items != null)
            {
                foreach (var order in Items)
                {
                    // Each order in Items gets the channel whose carrier name equals the name
                    // mapped for its original shipping way, and First throws when no fetched
                    // channel has that name. A null result from Mapping leaves every channel
                    // unchanged.
                    order.Channel = this.LogisticsChannels.First(p => p.CarrierName == items[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }
        /// <summary>
        /// Submits the given orders one after another on the calling thread and updates WaitMessage
        /// for each; with three orders the text reads 1/3, 2/3, then 3/3. It returns true when at
        /// least one order succeeded, so a true result can still come with failed orders.
        /// </summary>
        public bool Submit(OrderInfo[] orders)
        {
            this.IsWaitting = true;
            bool success = false;
            string message = "正在提交订单{0}/{1}……";
            int total = orders.Length;
            int current = 1;
            foreach (var order in orders)
            {
                this.WaitMessage = string.Format(message, current++, total);

                if (SubmitSingle(order))
                {
                    success = true;
                }
            }
            return success;
        }
        //下单转换
        public bool SubmitSingle(OrderInfo order)
        {
            // Posts one order to createDeliveryOrder. On an accepted reply it stores the result in
            // order.Source.NewLogistics and marks the order submitted. It returns false without
            // touching the order when Helper.Verification() fails.
            if (order == null)
            {
                throw new System.ArgumentNullException("order");
            }
            if (Helper.Verification())
            {
                try
                {
                    // Clearing first means the appends below only collect this attempt's messages.
                    order.ErrorMessage = string.Empty;
                    string response = null;
                    var strs = LogisticsClientHelper.Read(LogisticsCompany.FourPXEms);
                    // The body is built inside the outer try, so an order with no channel or no
                    // country ends with an error text on the order rather than an exception from
                    // this method.
                    var jsondata = GetOrderJsonStr(order);
                    using (var client = new WebClient())
                    {
                        try
                        {
                            client.Headers["Content-Type"] = "application/json";
                            response = Encoding.UTF8.GetString(
                                client.UploadData(string.Format(Helper.FourPXSeasUri, "createDeliveryOrder", strs[0], strs[1]), "POST", Encoding.UTF8.GetBytes(jsondata)));
                        }
                        catch (Exception e)
                        {
                            // A transport failure keeps response null, so parsing is skipped and
                            // the method returns false with this message.
                            order.ErrorMessage = e.Message;
                        }

                        if (response != null)
                        {
                            var jobj = JObject.Parse(response);
                            var errorCode = jobj.Value<int>("errorCode");
                            var errorMsg = jobj.Value<string>("errorMsg");
                            // Here both parts are required. A non-zero code with an empty message
                            // records nothing, and the reply is then judged by data.ack alone.
                            if (errorCode != 0 && !string.IsNullOrWhiteSpace(errorMsg))
                            {
                                order.ErrorMessage = string.Format("{0}:{1}", errorCode, errorMsg);
                            }
                            //成功
                            if (string.IsNullOrWhiteSpace(order.ErrorMessage))
                            {
                                // This block runs only when no error text was recorded. A missing
                                // data object or ack value throws here, and the outer catch
                                // appends that exception's message.
                                var notes = jobj.Value<JObject>("data");
                                //成功判定
                                if (notes.Value<string>("ack").CompareTo("Y") == 0)
                                {
                                    // Only an ack of exactly Y counts as accepted, and the reply's
                                    // documentCode is kept in the result.
                                    var documentCode = notes.Value<string>("documentCode");
                                    // Sums the declared values of all product lines; for example,
                                    // 2.5 and 4 give 6.5, and an empty collection leaves 0.0.
                                    double? items = 0.0;
                                    foreach (OrderProduct invoice in order.DeclareInvoices)
                                        items = items + invoice.DeclareValue;

                                    // The tracking number is looked up by OrderNo, the same value
                                    // sent as referenceNo. It can come back null, and the order is
                                    // still stored as submitted.
                                    var tracknum = GetTrackingNum(order.OrderNo, strs);
                                    // Writing NewLogistics into the shared LogisticsOrder2 is how
                                    // the result leaves this window; the carrier name it records
                                    // is the channel's CarrierName.
                                    order.Source.NewLogistics = new LogisticsResult2(tracknum, order.Channel.CarrierName, items, null, documentCode);
                                    order.IsSubmitted = true;
                                    return true;
                                }
                                // When ack is not Y, the reply's errors array decides the message.
                                var ja = notes.Value<JArray>("errors");
                                //还有错误
                                if (!IsValid(ja) && string.IsNullOrWhiteSpace(order.ErrorMessage))
                                {
                                    // An ack other than Y with no errors listed throws the raw
                                    // reply, and the outer catch appends that reply to
                                    // ErrorMessage.
                                    throw new Exception(response);
                                }
                                // Only the first listed error is used, and only when it has both a
                                // non-zero code and a note. Otherwise nothing is appended, and the
                                // order ends unsubmitted with no message.
                                order.ErrorMessage += GetItemsError(ja);

                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Appends rather than replaces, so a message set earlier in this attempt stays
                    // in front of the exception text.
                    order.ErrorMessage += exc.Message;
                }
            }
            return false;
        }
        /// <summary>
        /// Asks getDeliveryOrder for the order with this reference and returns data.shippingNumber.
        /// It returns null when the request fails or when the reply lacks that path.
        /// </summary>
        private string GetTrackingNum(string orderId, string[] datas)
        {
            using (var client = new WebClient())
            {
                string data = null;
                string jsondata = string.Concat("{",
                    "\"referenceCode\": " + "\"" + orderId + "\"",
                    "}");
                try
                {
                    client.Headers["Content-Type"] = "application/json";
                    data = Encoding.UTF8.GetString(
                        client.UploadData(string.Format(Helper.FourPXSeasUri, "getDeliveryOrder", datas[0], datas[1]), "POST", Encoding.UTF8.GetBytes(jsondata)));
                }
                catch (Exception)
                {
                    // A request failure only shows a prompt and leaves data null, so the caller
                    // gets null while the submission itself still counts as successful.
                    MessageBoxHelper.ShowDialogMessage("获取追踪单号链接失败，请稍后获取！");
                }
                if (data != null)
                {
                    var jobj = JObject.Parse(data);
                    return (string)jobj.SelectToken("data.shippingNumber");
                }
                return null;
            }
        }
        /// <summary>
        /// True only for an array with at least one entry.
        /// </summary>
        private bool IsValid(JArray ja)
        {
            return !(ja == null || ja.Count < 1);
        }
        /// <summary>
        /// Reads only ja[0], so it expects at least one entry; any later entries are ignored.
        /// </summary>
        private string GetItemsError(JArray ja)
        {
            var code = ja[0].Value<int>("code");
            var codeNote = ja[0].Value<string>("codeNote");
            if (code != 0 && !string.IsNullOrWhiteSpace(codeNote))
            {
                return string.Format("{0}:{1}", code, codeNote);
            }
            return string.Empty;
        }
        /// <summary>
        /// True when the order has a purely alphanumeric tracking number and its chosen channel's
        /// carrier name contains the fixed fragment; LP00123 passes the first test but LP-00123
        /// does not. The channel is read only after both tracking checks pass.
        /// </summary>
        private bool IsSmtOnline(OrderInfo order)
        {
            return (!string.IsNullOrEmpty(order.TrackNum)
                && System.Text.RegularExpressions.Regex.IsMatch(order.TrackNum, @"^[A-Za-z0-9]+$")
                && order.Channel.CarrierName.Contains(@"无忧物流派送"));
        }
        /// <summary>
        /// Serializes the order as the createDeliveryOrder body. The anonymous objects' member
        /// names become the JSON keys, so renaming a member changes the request.
        /// </summary>
        private string GetOrderJsonStr(OrderInfo order)
        {
            var orderno = order.OrderNo;
            //速卖通无忧物流处理
            if (IsSmtOnline(order))
            {
                // For matching orders the tracking number is sent as orderNo, while referenceNo
                // below keeps the real order number that GetTrackingNum later searches by.
                orderno = order.TrackNum;
            }
            var jsonobj = new
            {
                warehouseCode = this.WareHouseCode,
                orderNo = orderno,
                carrierCode = order.Channel.CarrierCode,
                insuranceType = order.InsurType,
                insuranceValue = order.InsurValue,
                referenceNo = order.OrderNo,
                remoteAreaSurcharge = order.RemoteArea,
                platform = this.PlatformCode,
                remark = order.OrderNote,
                recipients = new
                {
                    province = order.State,
                    name = order.FullName,
                    email = order.Email,
                    country = order.Country.Code,
                    street = order.Street,
                    city = order.City,
                    postcode = order.PostalCode,
                    phone = order.Phone,
                    company = order.Company,
                    bldgNo = order.Doorplate
                },
                items = new System.Collections.ArrayList()
            };
            // Each product line becomes one sku-and-quantity pair, kept in collection order;
            // declared values are not sent.
            foreach (var p in order.DeclareInvoices)
            {
                var skuJson = new
                {
                    sku = p.SkuCode,
                    quantity = p.DeclarePieces,
                };
                jsonobj.items.Add(skuJson);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(jsonobj);
        }
        /// <summary>
        /// 移除操作。
        /// </summary>
        public RelayCommand<OrderInfo> Remove { get; private set; }
        /// <summary>
        /// Removes the order from Items after confirmation and leaves Source unchanged.
        /// </summary>
        protected void RemoveExecuted(OrderInfo info)
        {
            if (MessageBoxHelper.Confirm("确定移除该包裹"))
            {
                this.Items.Remove(info);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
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

        private bool _isWaitting;
        /// <summary>
        /// Busy flag for the view. Submit and GetChannels raise it, and only GetChannelCallback
        /// lowers it.
        /// </summary>
        public bool IsWaitting
        {
            get
            {
                return this._isWaitting;
            }
            set
            {
                if (this._isWaitting != value)
                {
                    this._isWaitting = value;
                    this.OnPropertyChanged("IsWaitting");
                }
            }
        }

        IEnumerable<FourPXOverseasChannel> _logisticsChannels;
        public IEnumerable<FourPXOverseasChannel> LogisticsChannels
        {
            get
            {
                return _logisticsChannels;
            }
            set
            {
                // Ignores null, an empty sequence and the same reference, so a later empty fetch
                // cannot wipe channels already loaded.
                if (_logisticsChannels != value && value != null && value.Count() > 0)
                {
                    _logisticsChannels = value;
                    OnPropertyChanged("LogisticsChannels");
                }
            }
        }
        /// <summary>
        /// Keys are the insurance codes sent as insuranceType, and the values are display labels.
        /// The first pair is the default each OrderInfo takes, and the 6P key is the one the
        /// InsurValue rule checks.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> _insurItems = new Dictionary<string, string>(){
            {"NI","不买保险(无)(所有仓)"},
            {"LI","低值保险(海外仓)"},
            {"HI","高值保险(海外仓)"},
            {"5Y","挂号-快递保价(国内仓)"},
            {"8Y","平邮保价(国内仓)"},
            {"6P","0.6保费(国内仓)"}
        };
        /// <summary>
        /// Keys are sent as remoteAreaSurcharge, and the first pair is each order's default.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> _remoteAreas = new Dictionary<string, string>(){
            {"Y","偏远地区附加费"},
            {"N","无附加费"}
        };

        /// <summary>
        /// Keys are the warehouse codes offered in the selection dialog and sent as warehouseCode;
        /// the values are only labels.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> _wareHouses = new Dictionary<string, string>(){
            {"BBBC","东莞BBC保税仓"},
            {"USLA","美国洛杉矶库"},
            {"USNY","美国纽约库"},
            {"SZZW","深圳钟屋库"},
            {"UKLH","英国库"},
            {"DGST","东莞 B61 保税仓"},
            {"AUSY","澳大利亚库"},
            {"SGP1","新加坡仓"},
            {"SHHQ","上海虹桥仓库"},
            {"DEWH","德国库"},
            {"DGBS","东莞保税仓"},
            {"HK03","香港转运仓"},
            {"4PHK","香港库"},
            {"ESMAD","西班牙新仓"},
            {"DEFR","法兰福克"},
            {"CZBO","捷克保尔仓"},
            {"CZPT1","捷克布拉格仓"}
        };
        public IEnumerable<KeyValuePair<string, string>> InsurItems
        {
            get
            {
                return _insurItems;
            }
        }
        public IEnumerable<KeyValuePair<string, string>> RemoteAreas
        {
            get
            {
                return _remoteAreas;
            }
        }

        public IEnumerable<KeyValuePair<string, string>> WareHouses
        {
            get
            {
                return _wareHouses;
            }
        }

        string _wareHouseCode;
        public string WareHouseCode
        {
            get
            {
                return _wareHouseCode;
            }
            set
            {
                if (_wareHouseCode != value)
                {
                    this._wareHouseCode = value;
                    OnPropertyChanged("WareHouseCode");
                    // Changing the code refetches channels at once, and the new list then remaps
                    // every order; setting the same code again does nothing.
                    GetChannels();
                }
            }
        }
        /// <summary>
        /// Set once in the constructor from ShopType.
        /// </summary>
        public string PlatformCode
        {
            get;
            private set;
        }
    }
    /// <summary>
    /// Editable copy of one LogisticsOrder2. Reset fills the fields from Source, the view edits
    /// them, and SubmitSingle reads them to build the request and writes back ErrorMessage,
    /// IsSubmitted and Source.NewLogistics.
    /// </summary>
    public class OrderInfo : System.ComponentModel.IDataErrorInfo, INotifyPropertyChanged
    {


        private string _trackNum;
        public string TrackNum
        {
            get
            {
                return _trackNum;
            }
            set
            {
                if (_trackNum != value)
                {
                    this._trackNum = value;
                    OnPropertyChanged("TrackNum");
                }
            }
        }

        private string _orderNo;
        public string OrderNo
        {
            get
            {
                return _orderNo;
            }
            set
            {
                if (_orderNo != value)
                {
                    _orderNo = value;
                    OnPropertyChanged("OrderNo");
                }
            }
        }
        /// <summary>
        /// Reset sets this to true for order numbers longer than 20 characters; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool _readOnly;
        public bool ReadOnly
        {
            get
            {
                return this._readOnly;
            }
            set
            {
                if (this._readOnly != value)
                {
                    this._readOnly = value;
                    this.OnPropertyChanged("ReadOnly");
                }
            }
        }
        public LogisticsOrder2 Source
        {
            get;
            private set;
        }

        private FourPXOverseasChannel _channel;
        public FourPXOverseasChannel Channel
        {
            get
            {
                return _channel;
            }
            set
            {
                if (_channel != value)
                {
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }

        private string _fullName;
        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                if (_fullName != value)
                {
                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        Country2 _country;
        public Country2 Country
        {
            get
            {
                return _country;
            }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    OnPropertyChanged("Country");
                }
            }
        }

        private string _street;
        public string Street
        {
            get
            {
                return _street;
            }
            set
            {
                if (_street != value)
                {
                    _street = value;
                    OnPropertyChanged("Street");
                }
            }
        }

        private string _city;
        public string City
        {
            get
            {
                return _city;
            }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }

        private string _state;
        public string State
        {
            get
            {
                return _state;
            }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        private string _postalCode;
        public string PostalCode
        {
            get
            {
                return _postalCode;
            }
            set
            {
                if (_postalCode != value)
                {
                    _postalCode = value;
                    OnPropertyChanged("PostalCode");
                }
            }
        }

        private string _company;
        public string Company
        {
            get
            {
                return _company;
            }
            set
            {
                if (_company != value)
                {
                    _company = value;
                    OnPropertyChanged("Company");
                }
            }
        }

        private string _doorplate;
        public string Doorplate
        {
            get
            {
                return _doorplate;
            }
            set
            {
                if (_doorplate != value)
                {
                    _doorplate = value;
                    OnPropertyChanged("Doorplate");
                }
            }
        }

        private string _phone;
        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                if (_phone != value)
                {
                    _phone = value;
                    OnPropertyChanged("Phone");
                }
            }
        }

        private string _email;
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        /// <summary>
        /// 申报包裹集合。
        /// </summary>
        ObservableCollection<OrderProduct> declareInvoices;
        public ObservableCollection<OrderProduct> DeclareInvoices
        {
            get
            {
                return declareInvoices;
            }
            set
            {
                if (declareInvoices != value)
                {
                    declareInvoices = value;
                    this.OnPropertyChanged(@"DeclareInvoices");
                }
            }
        }

        private string _errorMessage; public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage is computed from this value, so its change is announced here
                    // as well.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        public bool HasErrorMessage
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }
        private bool _isSubmitted;
        public bool IsSubmitted
        {
            get
            {
                return _isSubmitted;
            }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    OnPropertyChanged("IsSubmitted");
                }
            }
        }
        private string _insurType;
        public string InsurType
        {
            get
            {
                return _insurType;
            }
            set
            {
                // Neither InsurType nor InsurValue checks for an unchanged value, and each
                // announces both names, so the binding re-runs the cross-field InsurValue rule
                // whichever of the two is edited.
                _insurType = value;
                OnPropertyChanged("InsurType");
                OnPropertyChanged("InsurValue");
            }
        }
        private string _remoteArea;
        public string RemoteArea
        {
            get
            {
                return _remoteArea;
            }
            set
            {
                if (_remoteArea != value)
                {
                    _remoteArea = value;
                    OnPropertyChanged("RemoteArea");
                }
            }
        }
        private double? insureValue;
        public double? InsurValue
        {
            get
            {
                return insureValue;
            }
            set
            {
                insureValue = value;
                OnPropertyChanged("InsurValue");
                OnPropertyChanged("InsurType");
            }
        }

        private string _orderNote;
        public string OrderNote
        {
            get
            {
                return _orderNote;
            }
            set
            {
                if (_orderNote != value)
                {
                    _orderNote = value;
                    OnPropertyChanged("OrderNote");
                }
            }
        }



        /// <summary>
        /// Joins the messages of the checked fields with line breaks and skips empty ones. With
        /// City and State both blank the result has two lines, and a valid order gives an empty
        /// string.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new List<string>();
                errors.Add(this["Country"]);
                errors.Add(this["FullName"]);
                errors.Add(this["Street"]);
                errors.Add(this["City"]);
                errors.Add(this["State"]);
                errors.Add(this["PostalCode"]);
                errors.Add(this["InsurValue"]);
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns the message for one field, or an empty string when the field is valid or its
        /// name is not listed.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case @"Country":
                        if (this.Country == null || string.IsNullOrWhiteSpace(this.Country.Code))
                        {
                            return @"收件国家不能为空";
                        }
                        break;
                    case @"FullName":
                        if (string.IsNullOrWhiteSpace(this.FullName))
                        {
                            return @"收件人不能为空";
                        }
                        break;
                    case @"Street":
                        if (string.IsNullOrWhiteSpace(this.Street))
                        {
                            return @"收件街道不能为空";
                        }
                        break;
                    case @"City":
                        if (string.IsNullOrWhiteSpace(this.City))
                        {
                            return @"收件城市不能为空";
                        }
                        break;
                    case @"State":
                        if (string.IsNullOrWhiteSpace(this.State))
                        {
                            return @"收件省州不能为空";
                        }
                        break;
                    case @"PostalCode":
                        if (string.IsNullOrWhiteSpace(this.PostalCode))
                        {
                            return @"收件邮编不能为空";
                        }
                        break;
                    case @"InsurValue":
                        // A value is required only for type 6P. A null value counts as missing
                        // because null > 0 is false, which makes !(null > 0) true, and 0 or a
                        // negative value fails as well.
                        if (this.InsurType == "6P" && !(this.InsurValue > 0)) { return @"当保险类型为6%保费时，保险金额必须填写"; };
                        break;
                }
                return string.Empty;
            }
        }

        /// <summary> 属性更改事件处理程序。 </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary> 引发 <see cref="N:PropertyChanged" />事件。 </summary>
        /// <param name="propertyName"> 字段名。 </param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
        }


        /// <summary>
        /// Throws on a null order. The first keys of the two lists become InsurType and RemoteArea,
        /// because Reset leaves both null on a new instance.
        /// </summary>
        public OrderInfo(IEnumerable<KeyValuePair<string, string>> insurItems,
            IEnumerable<KeyValuePair<string, string>> remoteAreas, LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException(@"Order");
            }
            this.Source = order;
            this.Reset();
            if (InsurType == null && insurItems != null && insurItems.Count() > 0)
            {
                InsurType = insurItems.FirstOrDefault().Key;
            }
            if (RemoteArea == null && remoteAreas != null && remoteAreas.Count() > 0)
            {
                RemoteArea = remoteAreas.FirstOrDefault().Key;
            }

        }
        public void Reset()
        {
            this.OrderNo = this.Source.Number;
            // Length is read without a null check, so Source.Number must not be null here.
            if (this.OrderNo.Length > 20)
            {
                ReadOnly = true;
            }
            this.Country = this.Source.Receiver.Country;
            this.FullName = this.Source.Receiver.Name;
            this.Street = this.Source.Receiver.Street;
            this.City = this.Source.Receiver.City;
            this.State = this.Source.Receiver.Province;
            this.PostalCode = this.Source.Receiver.Postcode;
            // Uses Mobile when it has text and falls back to Tel otherwise.
            this.Phone = string.IsNullOrWhiteSpace(this.Source.Receiver.Mobile) ? this.Source.Receiver.Tel : this.Source.Receiver.Mobile;
            this.Email = this.Source.Receiver.Email;
            this.TrackNum = this.Source.OldLogistics.TrackingNumber;
            // With no products, DeclareInvoices keeps its previous value, which is null on a new
            // instance.
            if (this.Source.Products != null && this.Source.Products.Count > 0)
            {
                this.DeclareInvoices = new ObservableCollection<OrderProduct>(this.Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }
    }
    /// <summary>
    /// One declared product line of an order. SubmitSingle sends SkuCode and DeclarePieces and adds
    /// up DeclareValue.
    /// </summary>
    public class OrderProduct : IDataErrorInfo, INotifyPropertyChanged
    {
        public OrderProduct()
        {

        }
        public OrderProduct(LogisticsProduct2 product)
        {
            this.Owner = product;
            this.DeclarePieces = (uint)product.Quantity;
            // A value whose text form is empty becomes 2. Any other value is converted to double
            // and rounded to two places; for example, 3.456 becomes 3.46.
            this.DeclareValue = string.IsNullOrEmpty(product.DeclareValue.ToString()) ? 2 : Math.Round(Convert.ToDouble(product.DeclareValue), 2);
            this.SkuCode = product.SkuCode;
        }
        public LogisticsProduct2 Owner
        {
            get;
            private set;
        }

        private string _skuCode;
        public string SkuCode
        {
            get
            {
                return _skuCode;
            }
            set
            {
                if (_skuCode != value)
                {
                    _skuCode = value;
                    OnPropertyChanged("SkuCode");
                }
            }
        }

        /// <summary>
        /// Starts at 1, so a line made with the parameterless constructor passes the DeclarePieces
        /// rule.
        /// </summary>
        private uint declarePieces = 1;
        public uint DeclarePieces
        {
            get
            {
                return declarePieces;
            }
            set
            {
                declarePieces = value;
                this.OnPropertyChanged("DeclarePieces");
            }
        }

        private double _declareValue;
        public double DeclareValue
        {
            get
            {
                return _declareValue;
            }
            set
            {
                if (_declareValue != value)
                {
                    _declareValue = value;
                    OnPropertyChanged("DeclareValue");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Combines the SkuCode and DeclarePieces messages with line breaks and skips empty ones,
        /// in the same way as OrderInfo.Error.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new List<string>();
                errors.Add(this["SkuCode"]);
                errors.Add(this["DeclarePieces"]);
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case @"SkuCode":
                        if (string.IsNullOrWhiteSpace(SkuCode))
                        {
                            return @"sku不能为空";
                        };
                        break;
                    case @"DeclarePieces":
                        // Because the value is a uint, this rule fails only at 0.
                        if (DeclarePieces < 1)
                        {
                            return @"申报数量不能小于1";
                        };
                        break;
                }
                return string.Empty;
            }
        }
    }
}
