/*
 * Drives the order-creation window: it wraps each incoming LogisticsOrder2 in a OneWorldOrder and
 * loads lookup data from the web API before submission. When the owning window loads, it fetches
 * warehouses on a background thread. Their callback stores them, maps each order's receiver
 * country to a warehouse, and only then starts the channel fetch, whose callback maps each order's
 * old shipping way to a channel. IsWaiting and WaitMessage track these steps for the UI.
 * Submission builds a JSON parcel per order, posts it, and records the tracking result on the
 * source order or an error message on the OneWorldOrder.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;

namespace JSON.GTA.Logistics.OneWorld
{
    public class ViewModel : INotifyPropertyChanged
    {

        #region NotifyProperty
        /// <summary>
        /// Keeps the subscribers out of serialization, so UI handlers attached to this view model
        /// are never written out with it.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// The window whose Loaded event starts the data fetch chain.
        /// </summary>
        private CreateOrder _owner;
        /// <summary>
        /// The original orders, kept so the mapping steps can read receiver countries and old
        /// shipping ways directly.
        /// </summary>
        private ReadOnlyCollection<LogisticsOrder2> Source;
        private JSON.GTA.API.Contract.ShopType ShopType;
        private List<MyTypes> _batteryTypes;
        #endregion
        #region Public Properties

        public ObservableCollection<OneWorldOrder> Orders { get; set; }

        /// <summary>
        /// Orders are wrapped in the same order as the input, and each OneWorldOrder keeps its
        /// LogisticsOrder2 as Source for later mapping and result writing.
        /// </summary>
        public ViewModel(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas,
            JSON.GTA.API.Contract.ShopType type)
        {
            _owner = createOrder;
            Source = datas;
            ShopType = type;
            List<OneWorldOrder> tmps = new List<OneWorldOrder>();
            foreach (var item in datas)
            {
                tmps.Add(new OneWorldOrder(item));
            }
            this.Orders = new ObservableCollection<OneWorldOrder>(tmps);
            // Network calls are deferred until the window has loaded, so nothing is fetched while
            // the view model is merely being built.
            _owner.Loaded += _owner_Loaded;
        }

        private void _owner_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a valid login, neither warehouses nor channels are fetched, so both lists
            // stay null.
            if (Helper.ValidationLogin())
            {
                IsWaiting = true;
                WaitMessage = "真该获取仓库列表……";
                // GetWarehouses runs off the UI thread, and GetWareHousesCallback receives its
                // list or exception.
                ThreadProxy.Execute(this.GetWarehouses, this.GetWareHousesCallback);
            }
        }
        #region 仓库
        private List<MyTypes> GetWarehouses()
        {
            return GetAPIService("warehouses");
        }

        /// <summary>
        /// Performs an authorized GET on the base URL plus the method name and turns the response's
        /// Data array into Name/Value pairs. It throws when the body is blank or Succeeded is
        /// false.
        /// </summary>
        private List<MyTypes> GetAPIService(string method)
        {
            using (WebClient client = new WebClient())
            {
                var account = Helper.GetAccount();
                client.Headers["Content-Type"] = "application/json";
                var result = new List<MyTypes>();
                client.Headers["Authorization"] = Helper.GetAuthorization();
                try
                {
                    var json = UTF8Encoding.UTF8.GetString(client.DownloadData(Helper.GetUrl() + method));
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        var obj = JObject.Parse(json);
                        if (obj.Value<bool>("Succeeded"))
                        {
                            // Chooses which array under Data to read: "warehouses" reads
                            // Warehouses, while any other method, such as "services", reads
                            // ShippingMethods.
                            var node = "ShippingMethods";
                            if (method == "warehouses")
                            {
                                node = "Warehouses";
                            }
                            foreach (var item in obj.Value<JObject>("Data").Value<JArray>(node))
                            {
                                MyTypes t = new MyTypes();
                                // Each entry's Name becomes the display name that the mappings
                                // match against, and its Code becomes Value, which GetPostDataJson
                                // sends to the API.
                                t.Name = item.Value<string>("Name");
                                t.Value = item.Value<string>("Code");
                                result.Add(t);
                            }
                            return result;
                        }
                        else
                        {
                            throw new Exception(obj.Value<string>("Error"));
                        }
                    }
                    else
                    {
                        throw new Exception("获取仓库为空，请联系客服");
                    }
                }
                catch (Exception ex)
                {
                    // Every failure, including the ones thrown above, is rethrown as a plain
                    // Exception with only the message, which the callbacks then display.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Ends the first fetch step; on error it stops here, so the channel request is only made
        /// after the warehouses have loaded.
        /// </summary>
        private void GetWareHousesCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult obj)
        {
            this.IsWaiting = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            var result2 = obj.Result as List<MyTypes>;
            this.Warehouses = new ReadOnlyCollection<MyTypes>(result2);
            // Warehouses must be assigned before mapping, because MappingWareHouseWays reads this
            // property.
            MappingWareHouseWays();
            IsWaiting = true;
            WaitMessage = "正在获取物流渠道";
            // The second step reuses GetAPIService through GetChannels with the "services" method.
            ThreadProxy.Execute(this.GetChannels, this.GetChannelsCallback);
        }
        #endregion
        #region 物流渠道
        private List<MyTypes> GetChannels()
        {
            return GetAPIService("services");
        }

        /// <summary>
        /// Clears the waiting state, then on success stores the channels and maps them onto the
        /// orders.
        /// </summary>
        private void GetChannelsCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult obj)
        {
            this.IsWaiting = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            var result = obj.Result as List<MyTypes>;
            this.Channels = new ReadOnlyCollection<MyTypes>(result);
            MappingWays();
        }
        #endregion

        #endregion

        /// <summary>
        /// Asks LogisticsHelper for a lookup from each distinct receiver country name in Chinese to
        /// a warehouse name, then assigns each order the warehouse whose Name matches. When the
        /// lookup is null, orders keep their current warehouse; when a mapped name matches no
        /// warehouse, FirstOrDefault leaves it null.
        /// </summary>
        public void MappingWareHouseWays()
        {
            var Target = new LogisticsHelper();
            var data = Target.Mapping(ShopType, LogisticsCompany.OneWorld, this.Source.Select(s => s.Receiver.Country.NameCN).Distinct().ToArray(), this.Warehouses.Select(c => c.Name).ToArray(), true);
            if (data != null)
            {
                foreach (var order in this.Orders)
                {
                    order.Warehouse = Warehouses.FirstOrDefault(p => p.Name == data[order.Source.Receiver.Country.NameCN]);
                }
            }
        }

        /// <summary>
        /// Works like the warehouse mapping but is keyed by the old shipping way and matched
        /// against channel names, setting each order's Channel.
        /// </summary>
        public void MappingWays()
        {
            var Target = new LogisticsHelper();
            var data = Target.Mapping(ShopType, LogisticsCompany.OneWorld, this.Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), this.Channels.Select(c => c.Name).ToArray(), true);
            if (data != null)
            {
                foreach (var order in this.Orders)
                {
                    order.Channel = Channels.FirstOrDefault(p => p.Name == data[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        /// <summary>
        /// Read once from OneWorldOrder.BatteryTypes on first access and reused on later reads.
        /// </summary>
        public List<MyTypes> BatteryTypes
        {
            get
            {
                if (_batteryTypes == null)
                {
                    _batteryTypes = OneWorldOrder.BatteryTypes;
                }
                return _batteryTypes;
            }
        }
        private ReadOnlyCollection<MyTypes> _channels;
        public ReadOnlyCollection<MyTypes> Channels
        {
            get
            {
                return _channels;
            }
            set
            {
                if (_channels != value)
                {
                    _channels = value;
                    OnPropertyChanged("Channels");
                }
            }
        }

        private bool _isWaiting;
        public bool IsWaiting { get => _isWaiting; set { if (_isWaiting != value) { _isWaiting = value; OnPropertyChanged("IsWaiting"); } } }


        private string _waitMessage;
        public string WaitMessage { get => _waitMessage; set { if (_waitMessage != value) { _waitMessage = value; OnPropertyChanged("WaitMessage"); } } }

        private ReadOnlyCollection<MyTypes> _wareHouses;
        public ReadOnlyCollection<MyTypes> Warehouses
        {
            get { return _wareHouses; }
            set
            {
                if (_wareHouses != value)
                {
                    _wareHouses = value;
                    OnPropertyChanged("Warehouses");
                }
            }
        }

        /// <summary>
        /// Public entry for a single order; it wraps the synchronous submit with the waiting flag,
        /// so the call blocks its caller until the HTTP round trip completes.
        /// </summary>
        public bool Submit(OneWorldOrder order)
        {
            IsWaiting = true;
            var result = submit(order);
            IsWaiting = false;
            return result;
        }
        /// <summary>
        /// Returns true for an order already marked submitted without sending anything, so
        /// re-running a batch does not post it again. An order whose Error is non-blank is not
        /// sent; its message is copied to ErrorMessage instead.
        /// </summary>
        private bool submit(OneWorldOrder order)
        {
            if (order.IsSubmitted)
            {
                return true;
            }
            var error = order.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                double price = 0, weight = 0;
                // The parcel totals come back through the out parameters so they can be stored in
                // the LogisticsResult2 after a successful post.
                var data = GetPostDataJson(order, out price, out weight);
                var str = string.Empty;
                using (WebClient client = new WebClient())
                {
                    client.Headers["Content-Type"] = "application/json";
                    client.Headers["Authorization"] = Helper.GetAuthorization();
                    try
                    {
                        str = UTF8Encoding.UTF8.GetString(client.UploadData(Helper.GetUrl() + "parcels", "POST", UTF8Encoding.UTF8.GetBytes(data)));
                        if (!string.IsNullOrWhiteSpace(str))
                        {
                            var obj = JObject.Parse(str);
                            if (obj.Value<bool>("Succeeded"))
                            {
                                var TrackingNumber = obj.Value<JObject>("Data").Value<string>("TrackingNumber");
                                var processCode = obj.Value<JObject>("Data").Value<string>("ProcessCode");
                                // Some successful replies carry no TrackingNumber, so a follow-up
                                // lookup by ProcessCode is made; that lookup yields an empty
                                // string if it fails.
                                if (string.IsNullOrWhiteSpace(TrackingNumber))
                                {
                                    TrackingNumber = GetTrackNum(order, processCode, client);
                                }
                                // Records the tracking number, channel name, total price, total
                                // weight and process code on the original order, then marks the
                                // wrapper submitted so later calls skip it.
                                order.Source.NewLogistics = new LogisticsResult2(TrackingNumber, order.Channel.Name, price, weight, processCode);
                                order.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                var code = obj.Value<JObject>("Error").Value<string>("Code");
                                var message = obj.Value<JObject>("Error").Value<string>("Message");
                                // Failure details go to the order's ErrorMessage in
                                // "Code:...,Message:..." form, matching the format used by the
                                // label window.
                                order.ErrorMessage = string.Format("Code:{0},Message:{1}", code, message);
                                return false;
                            }
                        }
                        else
                        {
                            // A blank response body counts as failure but leaves ErrorMessage
                            // unchanged.
                            return false;
                        }
                    }
                    catch
                    {
                        // str is still empty if the upload itself threw, or holds the raw response
                        // if parsing failed, so ErrorMessage shows whichever was received.
                        order.ErrorMessage = str;
                        return false;
                    }
                }
            }
            else
            {
                order.ErrorMessage = error;
            }
            return false;
        }

        /// <summary>
        /// Fetches the parcel by process code and returns its FinalTrackingNumber. Any exception or
        /// unsuccessful reply is swallowed and yields an empty string.
        /// </summary>
        private string GetTrackNum(OneWorldOrder order, string processCode, WebClient client)
        {
            try
            {
                var url = string.Format("{0}parcels/{1}", Helper.GetUrl(), processCode);
                var json = UTF8Encoding.UTF8.GetString(client.DownloadData(url));
                if (!string.IsNullOrWhiteSpace(json))
                {
                    var obj = JObject.Parse(json);
                    if (obj.Value<bool>("Succeeded"))
                    {
                        return obj.Value<JObject>("Data").Value<string>("FinalTrackingNumber");
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Builds the parcel JSON and totals in one pass over the products: each line adds weight ×
        /// quantity and price × quantity. For example, 0.3 × 2 plus 0.5 × 1 gives a weight of 1.1.
        /// </summary>
        private string GetPostDataJson(OneWorldOrder order, out double price, out double weight)
        {
            #region API对象模型
            var OrderProduces = new ArrayList();
            try
            {
                var account = Helper.GetAccount()[2];
            }
            catch { }
            price = 0;
            weight = 0;
            foreach (OrderProduct item in order.OrderProducts)
            {
                weight += item.DeclareWeight * item.DeclareQuantity;
                price += item.DeclarePrice * item.DeclareQuantity;
                // Each product's own unit and unit price are sent here, while the parcel-level
                // Value further down uses the totals.
                var products = new
                {
                    Code = item.SkuCode,
                    ProductTitle = item.Title,
                    TradeNameEn = item.DeclareNameEn,
                    TradeNameCn = item.DeclareNameCn,
                    Value = new
                    {
                        Code = item.Unit,
                        Value = item.DeclarePrice
                    },
                    Weight = item.DeclareWeight,
                    Quantity = item.DeclareQuantity,
                    SkuUrl = item.ProductUrl
                };
                OrderProduces.Add(products);
            }
            #endregion
            // The parcel-level currency is taken from the first product, so First throws if an
            // order has no products. Dimensions are fixed at 1×1×1 CM. Warehouse, Channel and
            // BatteryType must all be set, because their Value members are read directly.
            return JsonConvert.SerializeObject(new
            {
                RefNo = order.RefNo,
                Recipient = new
                {
                    Company = order.Company,
                    ContactAddress = order.Recipient_address1,
                    Doorplate = order.Recipient_address2,
                    City = order.Recipient_city,
                    Province = order.Recipient_province,
                    CountryEn = order.Country.NameEN,
                    CountryCode = order.Country.Code,
                    Postcode = order.Recipient_postcode,
                    Name = order.ShippName,
                    Phone = order.Tel,
                    Email = order.Email
                },
                Weight = weight,
                ListedProducts = OrderProduces,
                Value = new
                {
                    Code = order.OrderProducts.First().Unit,
                    Value = price
                },
                Volumes = new
                {
                    Length = 1D,
                    Width = 1D,
                    Height = 1D,
                    Unit = "CM"
                },
                Battery = order.BatteryType.Value,
                ClientNotes = order.Remark,
                WarehouseCode = order.Warehouse.Value,
                ShippingCode = order.Channel.Value,
                ShippingProductCode = "SPX",
                ReferenceNo = order.TrackNo,
                IsPreferredAssemble = true,
                IsSendWarehouse = true,
                Consignee = new
                {
                    TaxNumbers = order.Eori
                }
            });
        }

        /// <summary>
        /// 多个提交
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        public bool Submit(OneWorldOrder[] orders)
        {
            // The loop continues past failures, so result ends up as the outcome of the last order
            // only; earlier failures show up just in each order's ErrorMessage.
            bool result = false;
            IsWaiting = true;
            foreach (var order in orders)
            {
                result = submit(order);
            }
            IsWaiting = false;
            return result;
        }
    }
}
