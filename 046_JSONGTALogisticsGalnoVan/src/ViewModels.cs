/*
 * Backs the order-creation window. It wraps each incoming LogisticsOrder2 in a GalnoVanOrder and
 * fills the shipping-channel choices for Helper._company. When the owner window loads, it fetches
 * the warehouse list through ThreadProxy; the callback lets the user pick a warehouse and then
 * maps the old shipping ways onto channel names. Submit turns each order and the chosen warehouse
 * into JSON, posts it to the service, and records the returned order id or an error message on the
 * order. IsWaiting and WaitMessage report progress to the view through PropertyChanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Xml;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace JSON.GTA.Logistics.GalnoVan
{
    public class ViewModels : INotifyPropertyChanged
    {
        /// <summary>
        /// This list is static, so every instance shares it, and replacing it through the
        /// SellModels setter affects all view models.
        /// </summary>
        public static ObservableCollection<MyType> _sellModels = new ObservableCollection<MyType>()
        {
            new MyType("零售","1"),
            new MyType("代发","2"),
            new MyType("批发","3"),
            new MyType("自提","4"),
        };
        private ReadOnlyCollection<ExpressType> _goalWarehouse;
        private ExpressType _expressType;
        private CreateOrder _owner { get; set; }

        /// <summary>
        /// Backing delegate for the explicit PropertyChanged event accessors below.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        private bool _isWaiting;
        private string _waitMessage;
        private ExpressType _warehouse;
        private ReadOnlyCollection<ShipChnlSellerType> _shipChnlSellerType;

        /// <summary>
        /// Source orders are wrapped one to one, in the same order, into Orders. The channel list
        /// is filled at once, while the warehouse request waits for the owner's Loaded event.
        /// </summary>
        public ViewModels(CreateOrder createorder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this._owner = createorder;
            this.Type = type;
            this.Source = datas;
            List<GalnoVanOrder> orders = new List<GalnoVanOrder>();
            foreach (var item in datas)
            {
                orders.Add(new GalnoVanOrder(item));
            }
            Orders = new ObservableCollection<GalnoVanOrder>(orders);
            GetShipChnlSellerType();
            _owner.Loaded += _owner_Load;
        }

        public ObservableCollection<MyType> SellModels
        {
            get
            {
                return _sellModels;
            }
            set
            {
                if (_sellModels != value)
                {
                    _sellModels = value;
                    OnPropertyChanged("SellModels");
                }
            }
        }

        public ReadOnlyCollection<ExpressType> GoalWarehouse 
        { 
            get
            {
                return this._goalWarehouse;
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
        public ExpressType ExpressType
        {
            get
            {
                return this._expressType;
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

        /// <summary>
        /// The same pair of work method and callback is passed to ThreadProxy again for every retry
        /// in the callback.
        /// </summary>
        private void _owner_Load(object sender, RoutedEventArgs e)
        {
            ThreadProxy.Execute(GetWarehouseList, GetLogisticsWayCallback);
        }

        /// <summary>
        /// Returns null when the credential check fails or the login dialog is cancelled; the
        /// callback treats that like an empty list. Otherwise the stored code (entry 0) and token
        /// (entry 1) go both into the JSON body and into the query string.
        /// </summary>
        private ExpressType[] GetWarehouseList()
        {
            IsWaiting = true;
            this.WaitMessage = "正在获取仓库信息...";
            try
            {
                if (Helper.ValidationLogin())
                {
                    using (var client = new WebClient())
                    {
                        var Data = LogisticsClientHelper.Read(Helper._company);
                        var data = GetWareHouseData("searchWarehouseInfo", Data);
                        client.Headers["Content-Type"] = "application/json";
                        var b = Encoding.UTF8.GetBytes(data);
                        var val = client.UploadData(Helper.Create() + string.Format("basic/searchWarehouseInfo?format=json&token={0}&customerId={1}&language=zh_CN", Data[1], Data[0]), b);
                        var val1 = System.Text.Encoding.UTF8.GetString(val);
                        // A reply that contains an XML declaration is treated as an error
                        // document; its errorCode and errorMsg elements are rethrown as one
                        // message, so the error reaches the callback as an exception.
                        if (val1.Contains("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"))
                        {
                            XmlDocument x = new XmlDocument();
                            x.LoadXml(val1);
                            var errorCode = x.GetElementInnerText("errorCode");
                            var errorMsg = x.GetElementInnerText("errorMsg");
                            throw new Exception("编号:" + errorCode + "\r\n错误消息:" + errorMsg);
                        }
                        var result = JObject.Parse(val1);
                        // Success is signalled by an errorCode of "0"; any other code is thrown
                        // together with its errorMsg.
                        if (result["errorCode"].Value<string>() == "0")
                        {
                            var okObject = result["data"].Value<JArray>();
                            List<ExpressType> list = new List<ExpressType>();
                            // Each element becomes an ExpressType with warehouseName as its Name
                            // and warehouseId as its Value; for example, {warehouseId:"W1",
                            // warehouseName:"A"} gives Name "A" and Value "W1".
                            foreach (var item in okObject)
                            {
                                var warehouseId = item.Value<string>("warehouseId");
                                var warehouseName = item.Value<string>("warehouseName");
                                list.Add(new ExpressType(warehouseName, warehouseId));
                            }
                            return list.ToArray();
                        }
                        else
                        {
                            var errorCode = result["errorCode"].Value<string>(); var errorMsg = result["errorMsg"].Value<string>();
                            throw new Exception("编号:" + errorCode + "\r\n错误消息:" + errorMsg);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Reached only when ValidationLogin returned false.
            return null;
        }
        /// <summary>
        /// datas must hold at least two entries, the code first and the token second, or the
        /// indexing throws.
        /// </summary>
        string GetWareHouseData(string service, string[] datas)
        {
            var x = JsonConvert.SerializeObject(new { service = service, customerId = datas[0], token = datas[1], format = "json" });            
            return x;
        }


        /// <summary>
        /// Clears the wait state first. A non-empty list opens WareHouseMap, and the choice is
        /// stored in ExpressType; MappingWays runs only when a warehouse was actually chosen. An
        /// empty or null result asks whether to re-enter credentials: a successful login retries
        /// the fetch, while declining or cancelling closes the owner with DialogResult false if it
        /// is still open.
        /// </summary>
        private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            IsWaiting = false;
            WaitMessage = string.Empty;

            if (!obj.HasError)
            {
                ExpressType[] result = obj.Result as ExpressType[];
                if (result != null && result.Length != 0)
                {
                    GoalWarehouse = new ReadOnlyCollection<ExpressType>(result);
                    ExpressType = WareHouseMap.ShowDialog(GoalWarehouse, null);
                    if (ExpressType != null)
                    {
                        MappingWays();
                    }
                }
                else if (MessageBoxHelper.Confirm("你输入的账号或密钥不正确，是否重新输入？"))
                {
                    bool? loginResult = new LoginWindow().ShowDialog();
                    if (loginResult != null && true == loginResult)
                    {
                        ThreadProxy.Execute(GetWarehouseList, GetLogisticsWayCallback);
                    }
                    else
                    {
                      if (this._owner.IsOpen())
                      {
                          this._owner.DialogResult = false;
                      }
                    }

                }
                else
                {
                    if (this._owner.IsOpen())
                    {
                        this._owner.DialogResult = false;
                    }
                }
            }
            else
            {
                // Only an error whose message contains this specific text offers a retry; any
                // other error is shown as it is, and the window stays open with no warehouse list.
                if (obj.Error.Message.Contains("未能解析此远程名称"))
                {
                    if (MessageBoxHelper.Confirm("无法连接到服务器，请检查网络。是否重试？"))
                    {
                        ThreadProxy.Execute(GetWarehouseList, GetLogisticsWayCallback);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage(obj.Error.Message);
                }
            }
        }

        public SendAddressInfo Sender { get; private set; }
        public string GetSendFileName()
        {
            return Path.Combine(AppUtility.DataPath, "SFSendAddress.xml");
        }

        /// <summary>
        /// When deserialisation throws for any reason, such as a missing or unreadable file, Sender
        /// becomes a new empty SendAddressInfo, so Sender is not null after this method runs.
        /// </summary>
        public void LoadPickupAddress()
        {

            try
            {
                this.Sender = SerializeHelper.Deserialize<SendAddressInfo>(this.GetSendFileName());
            }
            catch
            {
                this.Sender = new SendAddressInfo();
            }
        }

        /// <summary>
        /// Writes Sender as it is; Sender stays null until LoadPickupAddress has run.
        /// </summary>
        public void SavePickupAddress()
        {
            SerializeHelper.Serialize(this.Sender, this.GetSendFileName());
        }

        #region INotifyPropertyChanged implication
        /// <summary>
        /// 属性改变事件，当属性的值发生改变时激发
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// 激发属性值改变事件
        /// </summary>
        /// <param name="propertyName">改变了值的属性名</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        /// <summary>
        /// Like the other setters here, it raises PropertyChanged only on a real change. Strings
        /// and bools are compared by value, collections and ExpressType by reference.
        /// </summary>
        public bool IsWaiting
        {
            get
            {
                return this._isWaiting;
            }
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
            get
            {
                return this._waitMessage;
            }
            set
            {
                if (this._waitMessage != value)
                {
                    this._waitMessage = value;
                    this.OnPropertyChanged("WaitMessage");
                }
            }
        }

        public ReadOnlyCollection<LogisticsOrder2> Source { get;private set;}
        public ObservableCollection<GalnoVanOrder> Orders { get; private set; }

        public ShopType Type
        {
            get;
            private set;
        }

        public ExpressType Warehouse
        {
            get
            {
                return this._warehouse;
            }
            set
            {
                if (_warehouse != value)
                {
                    _warehouse = value;
                    OnPropertyChanged("Warehouse");
                }
            }
        }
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

        /// <summary>
        /// The channel list depends on the company: three entries for one supported company, two
        /// for the other, and an empty list for any other value. Channel Names are what MappingWays
        /// matches; Values are what gets submitted.
        /// </summary>
        private void GetShipChnlSellerType()
        {
            List<ShipChnlSellerType> types = new List<ShipChnlSellerType>();
            switch (Helper._company )
            {
                case LogisticsCompany.俄罗斯邮政:
                    types.Add(new ShipChnlSellerType("俄罗斯邮政","RUPOST"));
                    types.Add(new ShipChnlSellerType("俄罗斯SPSR","RUSPSR"));
                    types.Add(new ShipChnlSellerType("其他","OTHER"));
                    break;
                case LogisticsCompany.西邮寄:
                    types.Add(new ShipChnlSellerType("自定义","ZDY"));
                    types.Add(new ShipChnlSellerType("其他", "OTHER"));
                    break;
                default:
                    break;
            }
            this.ShipChnlSellerType = new ReadOnlyCollection<ShipChnlSellerType>(types);
        }

        /// <summary>
        /// Throws unless a warehouse was chosen in the dialog. The receiver address line joins the
        /// English country name, province and city with no separator; for example "Russia",
        /// "Moscow" and "Moscow" give "RussiaMoscowMoscow". The sale time is formatted as
        /// yyyy-MM-dd HH:mm:ss, and each contained product adds one item.
        /// </summary>
        private string CreateJsonData(GalnoVanOrder order)
        {
            if (this.ExpressType == null)
            {
                throw new Exception("请选择仓库,若没有仓库选择,则是授权错误,请联系物流商！");
            }
            JsonDataClass3 jsd = new JsonDataClass3(order.OrderID, order.SellModel.Value, order.Storenumber, order.Contact,
                order.Contact, order.Mobile, order.ReceiverPostCode,
                    order.CountryEN + order.Province + order.City, order.Address, order.Country, order.Province, order.City, "", order.Freight,
                order.SalesTiem.ToString("yyyy-MM-dd HH:mm:ss"), "", this.ExpressType.Value, this.ExpressType.Name, "16", "04", order.ShipChnlSeller.Value, order.Mailno);
            foreach (var pro in order.ContainProduct)
            {
                JsonDataClass4 jd = new JsonDataClass4(pro.DiPickName, pro.Amount, pro.Count, pro.Category.Value, pro.RecordItem);
                jsd.items.Add(jd);
            }
            var data = JsonConvert.SerializeObject(jsd);
            return data;
        }
        /// <summary>
        /// IsWaiting is raised around the call; the result says whether this order was newly
        /// accepted.
        /// </summary>
        public bool Submit(GalnoVanOrder order)
        {
           IsWaiting = true;
           bool bResult = submit(order);
           IsWaiting = false;
           return bResult;
        }
        /// <summary>
        /// The returned value is the outcome of the last order only, and false for an empty array;
        /// the result for each order is left in its IsSubmitted and ErrorMessage.
        /// </summary>
        public bool Submit(GalnoVanOrder[] orders)
        {
            bool bResult = false;
            IsWaiting = true;
            foreach (var order in orders)
            {
                 bResult = submit(order);
            }
            IsWaiting = false;
            return bResult;

        }
        /// <summary>
        /// Orders already submitted are skipped and return false. If the order's own Error text is
        /// not blank, the order is not sent and that text becomes its ErrorMessage. Every failure
        /// after sending ends in ErrorMessage with false returned instead of an exception: an XML
        /// error reply, a non-zero errorCode, or any other exception.
        /// </summary>
        private bool submit(GalnoVanOrder order)
        {
            if (!order.IsSubmitted)
            {
                order.ErrorMessage = string.Empty;
                string result = order.Error;
                if (string.IsNullOrWhiteSpace(result))
                {
                    try
                    {
                        var Data = LogisticsClientHelper.Read((Helper._company));
                        var data = CreateJsonData(order);
                        using (var client = new WebClient())
                        {
                            client.Headers["Content-Type"] = "application/json";
                            var val = System.Text.Encoding.UTF8.GetString(client.UploadData(Helper.Create() + string.Format("order/addSmSalerOrder?customerId={0}&token={1}&language=zh_CN", Data[0], Data[1]), System.Text.Encoding.UTF8.GetBytes(data)));
                            if (val.Contains("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"))
                            {
                                XmlDocument x = new XmlDocument();
                                x.LoadXml(val);
                                var errorCode = x.GetElementInnerText("errorCode");var errorMsg = x.GetElementInnerText("errorMsg");
                                throw new Exception("编号:" + errorCode + "\r\n错误消息:" + errorMsg);
                            }
                            var result1 = JObject.Parse(val);
                            if (result1["errorCode"].Value<string>() == "0")
                            {
                                // On success the recorded price is the sum of Amount times Count
                                // over the products; for example, 3.5 x 2 plus 10 x 1 gives 17.
                                // The returned salesOrderId and the channel name are stored in a
                                // new LogisticsResult2 on the source order.
                                var okObject = JObject.Parse(result1["data"].ToString());
                                var id = okObject.Value<string>("salesOrderId");
                                double price = 0;
                                foreach(var item in order.ContainProduct){
                                    price += item.Amount * item.Count;
                                }
                                order.Source.NewLogistics = new LogisticsResult2("", order.ShipChnlSeller.Name, price, null, id);
                                order.ErrorMessage = string.Empty;
                                order.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                var errorCode = result1["errorCode"].Value<string>(); var errorMsg = result1["errorMsg"].Value<string>();
                                order.ErrorMessage = "编号:" + errorCode + "\r\n错误消息:" + errorMsg;
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        order.ErrorMessage = error.Message;
                    }
                }
                else if(!string.IsNullOrWhiteSpace(result))
                {
                    order.ErrorMessage = result;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks LogisticsHelper to map each distinct old shipping way of the source orders to one
        /// of the channel names. Each order then gets the channel whose Name equals its mapped
        /// value. A null result leaves all orders unchanged. Every mapped name must be one of the
        /// channel names, because First throws when none matches.
        /// </summary>
        internal void MappingWays()
        {
            var result = new LogisticsHelper().Mapping(Type,Helper._company, Source.Select((s) =>
            {
                return s.OldLogistics.ShippingWay;
            }).Distinct().ToArray(), this.ShipChnlSellerType.Select((c) =>
            {
                return c.Name;
            }).ToArray(), true);
            if (result != null)
            {
                foreach (var item in this.Orders)
                {
                    item.ShipChnlSeller = this.ShipChnlSellerType.First((p) =>
                    {
                        return p.Name == result[item.Source.OldLogistics.ShippingWay];
                    });
                }
            }
        }
    }
}
