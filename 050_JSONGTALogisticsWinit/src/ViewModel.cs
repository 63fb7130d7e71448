/*
 * Drives the outbound-order window. It wraps each incoming LogisticsOrder2 in a WinitOrder, then
 * waits for the owning window to load and the login check to pass before fetching the warehouse
 * list in the background and asking the user to pick one. Setting Warehouse to a new object starts
 * a second background fetch of delivery ways for that warehouse; its callback fills Channels and
 * preselects each order's channel by mapping the order's old shipping way. Submit then posts each
 * valid order as a signed JSON request built by GetPostDataJsonStr and GetSign, and stores the
 * returned outbound number on the source order. Warehouse and a channel must therefore be set
 * before submitting.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Winit.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Text;
using System.Windows;
using System.Net;
using System.Linq;

namespace JSON.GTA.Logistics.Winit
{
    public class ViewModel : INotifyPropertyChanged
    {
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this._propertyChanged += value;
            }
            remove
            {
                this._propertyChanged -= value;
            }
        }

        /// <summary>
        /// The window this model belongs to: its Loaded event starts the data loading, and it is
        /// passed as owner of the warehouse dialog.
        /// </summary>
        private CreateOrder _owner;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public ObservableCollection<WinitOrder> Orders { get; set; }

        /// <summary>
        /// The orders as received, kept so MappingWays can read their distinct old shipping ways.
        /// </summary>
        private ReadOnlyCollection<LogisticsOrder2> Source;

        private ShopType ShopType;


        #region 数据源
        private ReadOnlyCollection<MyTypes> _channels;
        private bool _isWaiting;
        private string _waitMessage;
        private ReadOnlyCollection<MyTypes> _wareHouses;

        private MyTypes _warehouse;
        #endregion


        /// <summary>
        /// Builds one WinitOrder per input order, in input order. All network work is deferred
        /// until the owning window raises Loaded.
        /// </summary>
        public ViewModel(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = createOrder;
            Source = datas;
            ShopType = type;
            var orders = new List<WinitOrder>();
            foreach (var logisticsOrder2 in datas)
            {
                orders.Add(new WinitOrder(logisticsOrder2));
            }

            Orders = new ObservableCollection<WinitOrder>(orders);

            _owner.Loaded += _owner_Loaded;
        }

        #region 事件聚合

        /// <summary>
        /// Does nothing when Helper.ValidationLogin returns false, which leaves the lists empty.
        /// Otherwise it shows the wait indicator and runs GetWarehouses through ThreadProxy, with
        /// GetWareHousesCallback as the completion handler.
        /// </summary>
        private void _owner_Loaded(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                IsWaiting = true;
                WaitMessage = "正在获取仓库列表……";
                ThreadProxy.Execute(GetWarehouses, GetWareHousesCallback);
            }
        }


        #region 获取仓库及派送方式

        /// <summary>
        /// Posts the queryWarehouse action with an empty data object; WebClient.UploadData without
        /// a method argument sends POST. When the reply's code is 0, each data item becomes a
        /// MyTypes with the warehouse name as Name and its ID as Value. A non-zero code throws with
        /// the reply's msg text and an empty reply throws a fixed message, so the caller receives
        /// either a list or an exception.
        /// </summary>
        private List<MyTypes> GetWarehouses()
        {
            using (WebClient wc = new WebClient())
            {
                wc.Headers["Content-Type"] = "application/json";
                List<MyTypes> resultWareHouses = new List<MyTypes>();
                try
                {
                    var postData = new { };
                    string postDataJsonStr = GetPostDataJsonStr(postData, "queryWarehouse");
                    string resultStr = Encoding.UTF8.GetString(wc.UploadData(Helper.GetUrl(), Encoding.UTF8.GetBytes(postDataJsonStr)));
                    if (!string.IsNullOrWhiteSpace(resultStr))
                    {
                        var json = JObject.Parse(resultStr);
                        if (json.Value<int>("code") == 0)
                        {
                            foreach (var jToken in json.Value<JArray>("data"))
                            {

                                MyTypes maps = new MyTypes();
                                maps.Name = jToken.Value<string>("warehouseName");
                                maps.Value = jToken.Value<string>("warehouseID");
                                resultWareHouses.Add(maps);
                            }
                            return resultWareHouses;

                        }
                        else
                        {
                            throw new Exception(json.Value<string>("msg"));
                        }
                    }
                    else
                    {
                        throw new Exception("获取仓库为空，请联系客服");
                    }
                }
                catch (Exception exception)
                {
                    throw new Exception(exception.Message);

                }
            }
        }

        /// <summary>
        /// Clears the wait flag first, so the indicator also disappears on failure; in that case
        /// the error text is shown and no warehouse dialog opens. On success the dialog's choice is
        /// assigned to Warehouse. A cancelled dialog returns null, which is the same reference as
        /// the still-null Warehouse, so no channel fetch starts.
        /// </summary>
        private void GetWareHousesCallback(ThreadProxyCallbackResult obj)
        {
            IsWaiting = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            var list = obj.Result as List<MyTypes>;
            Warehouses = new ReadOnlyCollection<MyTypes>(list);
            
            Warehouse = WareHouseMap.ShowDialog(Warehouses,_owner);
        }


        private void GetChannelMethod()
        {
            IsWaiting = true;
            WaitMessage = "正在获取物流渠道";
            ThreadProxy.Execute(GetChannels, GetChannelsCallback);

        }

        /// <summary>
        /// Handles request and reply the same way as GetWarehouses, but sends the queryDeliveryWay
        /// action with the selected warehouse's ID and maps deliveryWay to Name and deliveryID to
        /// Value. Warehouse must be non-null when this runs.
        /// </summary>
        private List<MyTypes> GetChannels()
        {
            using (WebClient wc = new WebClient())
            {
                wc.Headers["Content-Type"] = "application/json";
                List<MyTypes> resultWareHouses = new List<MyTypes>();
                try
                {
                    var postData = new { warehouseID = Warehouse.Value };
                    string postDataJsonStr = GetPostDataJsonStr(postData, "queryDeliveryWay");
                    string resultStr = Encoding.UTF8.GetString(wc.UploadData(Helper.GetUrl(), Encoding.UTF8.GetBytes(postDataJsonStr)));
                    if (!string.IsNullOrWhiteSpace(resultStr))
                    {
                        var json = JObject.Parse(resultStr);
                        if (json.Value<int>("code") == 0)
                        {
                            foreach (var jToken in json.Value<JArray>("data"))
                            {

                                MyTypes wayMap = new MyTypes();
                                wayMap.Name = jToken.Value<string>("deliveryWay");
                                wayMap.Value = jToken.Value<string>("deliveryID");
                                resultWareHouses.Add(wayMap);
                            }
                            return resultWareHouses;

                        }
                        else
                        {
                            throw new Exception(json.Value<string>("msg"));
                        }
                    }
                    else
                    {
                        throw new Exception("当前仓库的派送方式为空，请联系客服");
                    }
                }
                catch (Exception exception)
                {
                    throw new Exception(exception.Message);

                }
            }
        }

        /// <summary>
        /// On success, stores the delivery ways and immediately preselects channels for all orders.
        /// On error, shows the message and leaves Channels at its earlier value.
        /// </summary>
        private void GetChannelsCallback(ThreadProxyCallbackResult obj)
        {
            IsWaiting = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            var list = obj.Result as List<MyTypes>;
            Channels = new ReadOnlyCollection<MyTypes>(list);
            MappingWays();
        }

        /// <summary>
        /// Passes the distinct old shipping ways of the source orders and all channel names to
        /// LogisticsHelper.Mapping, then looks up each order's old way in the result. Each order
        /// gets the first channel whose name equals the mapped name, or null when none matches.
        /// When Mapping returns null, the orders keep their current channels.
        /// </summary>
        public void MappingWays()
        {
            var ways = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.WEST,
                    Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(),
                    Channels.Select(c => c.Name).ToArray(), true);
            if (ways != null)
            {
                foreach (var order in Orders)
                {
                    order.Channel = Channels.FirstOrDefault(p => p.Name == ways[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }
        #endregion

        /// <summary>
        /// The change checks here and on Warehouses and Warehouse compare references, so assigning
        /// a new collection holding the same items still notifies.
        /// </summary>
        public ReadOnlyCollection<MyTypes> Channels
        {
            get { return this._channels; }
            set
            {
                if (!System.Object.ReferenceEquals(this._channels, value))
                {
                    this._channels = value;
                    this.OnPropertyChanged("Channels");
                }
            }
        }

        public bool IsWaiting
        {
            get { return this._isWaiting; }
            set
            {
                if (this._isWaiting != value)
                {
                    this._isWaiting = value;
                    this.OnPropertyChanged("IsWaiting");
                }
            }
        }

        public string WaitMessage
        {
            get { return this._waitMessage; }
            set
            {
                if (this._waitMessage != value)
                {
                    this._waitMessage = value;
                    this.OnPropertyChanged("WaitMessage");
                }
            }
        }

        public ReadOnlyCollection<MyTypes> Warehouses
        {
            get { return this._wareHouses; }
            set
            {
                if (!System.Object.ReferenceEquals(this._wareHouses, value))
                {
                    this._wareHouses = value;
                    this.OnPropertyChanged("Warehouses");
                }
            }
        }

          /// <summary>
          /// Choosing a different warehouse object immediately reloads its delivery ways; this
          /// setter is the only place where that fetch starts.
          /// </summary>
          public MyTypes Warehouse
        {
            get { return this._warehouse; }
            set
            {
                if (!System.Object.ReferenceEquals(this._warehouse, value))
                {
                    this._warehouse = value;
                    this.OnPropertyChanged("Warehouse");
                    GetChannelMethod();
                }
            }
        }

        /// <summary>
        /// Runs the single-order submission synchronously on the calling thread, with IsWaiting set
        /// around it for the view.
        /// </summary>
        public bool Submit(WinitOrder order)
        {
            IsWaiting = true;
            var result = submit(order);
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// An order already marked IsSubmitted returns true without another request, so
        /// resubmitting skips finished orders. An order with non-blank Error text is not sent, and
        /// that text becomes its ErrorMessage. If the reply's code is 0, the outboundOrderNum and
        /// the selected channel name are stored as the source order's NewLogistics and the order is
        /// marked submitted. Any other code sets ErrorMessage; for example, code 1 with msg "x"
        /// gives "Code:1,Message:x".
        /// </summary>
        private bool submit(WinitOrder order)
        {
            if (order.IsSubmitted)
                return true;
            string error = order.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                var postData = GetPostDataJson(order);
                var postDataJsonStr = GetPostDataJsonStr(postData, "createOutboundOrder");
                string resultStr = string.Empty;
                using (WebClient wc = new WebClient())
                {
                    wc.Headers["Content-Type"] = "application/json";
                    try
                    {
                        resultStr = Encoding.UTF8.GetString(wc.UploadData(Helper.GetUrl(), "POST", Encoding.UTF8.GetBytes(postDataJsonStr)));
                        if (!string.IsNullOrWhiteSpace(resultStr))
                        {
                            var json = JObject.Parse(resultStr);
                            if (json.Value<int>("code") == 0)
                            {
                                var datas = json.Value<JObject>("data");
                                var postId = datas.Value<string>("outboundOrderNum");
                                order.Source.NewLogistics = new LogisticsResult2(postId, order.Channel.Name);
                                order.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                order.ErrorMessage = string.Format("Code:{0},Message:{1}", json.Value<int>("code"), json.Value<string>("msg"));
                                return false;
                            }
                        }
                    }
                    catch
                    {
                        // Request and parsing failures land here. The order's message becomes
                        // whatever reply text had been read, which is empty when the upload itself
                        // failed.
                        order.ErrorMessage = resultStr;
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
        /// Wraps the action's data in the common request envelope, with auths[0] sent as app_key.
        /// The timestamp is taken once and used both for the signature and in the body, so the
        /// signed text and the sent field carry the same second.
        /// </summary>
        private string GetPostDataJsonStr(object data, string method)
        {
            var auths = Helper.GetAccount();
            string datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string sign = GetSign(data, method, datetime, auths);
            var post = new
            {
                action = method,
                app_key = auths[0],
                data = data,
                format = "json",
                language = "zh_CN",
                platform = "SELLERERP",
                sign = sign,
                sign_method = "md5",
                timestamp = datetime,
                version = "1.0"
            };
            return JsonConvert.SerializeObject(post);
        }
        /// <summary>
        /// Concatenates the envelope fields as name followed by value with no separators, in
        /// alphabetical name order, leaving out language and sign. The result is wrapped at both
        /// ends with the third account value, and its MD5 is returned as a hex string. For
        /// queryWarehouse the data part reads "data{}". The data is serialized with the same
        /// JsonConvert defaults as the envelope, so the hashed text matches what is sent. Any
        /// change to the envelope's constant fields must be repeated here.
        /// </summary>
        private string GetSign(object data, string method, string timestamp, string[] auths)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(auths[2]);
            sb.AppendFormat("action{0}", method);
            sb.AppendFormat("app_key{0}", auths[0]);
            sb.AppendFormat("data{0}", JsonConvert.SerializeObject(data));
            sb.Append("formatjson");
            sb.Append("platformSELLERERPsign_methodmd5");
            sb.AppendFormat("timestamp{0}", timestamp);
            sb.Append("version1.0");
            sb.Append(auths[2]);
            return FormsAuthentication.HashPasswordForStoringInConfigFile(sb.ToString(), "MD5");
        }


        /// <summary>
        /// Builds the createOutboundOrder payload; the anonymous property names become the JSON
        /// keys, so renaming one changes the request. Each product carries its SKU code, declared
        /// quantity and specification. The recipient's country code is sent as state and the
        /// province as region. deliveryWayID and warehouseID come from the order's Channel and the
        /// selected Warehouse, so both must be set.
        /// </summary>
        private Object GetPostDataJson(WinitOrder order)
        {
            ArrayList listProducts = new ArrayList();
            foreach (var t in order.OrderProducts)
            {

                var product = new { productCode = t.SkuCode, productNum = t.DeclareQuantity, specification = t.Specification };
                listProducts.Add(product);
            }
            return new
            {
                address1 = order.Recipient_address1,
                address2 = order.Recipient_address2,
                doorplateNumbers = order.DoorNo,
                city = order.Recipient_city,
                deliveryWayID = order.Channel.Value,
                eBayOrderID = "",
                emailAddress = order.Email,
                insuranceTypeID = "1000000",
                phoneNum = order.Tel,
                productList = listProducts,
                recipientName = order.ShippName,
                region = order.Recipient_province,
                state = order.Country.Code,
                isShareOrder = "N",
                sellerOrderNo = order.RefNo,
                warehouseID = Warehouse.Value,
                zipCode = order.Recipient_postcode,
                isRepeat = "N"
            };


        }
        #endregion

        /// <summary>
        /// Submits the given orders one after another on the calling thread, inside a single
        /// IsWaiting span.
        /// </summary>
        public bool Submit(WinitOrder[] orders)
        {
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
