/*
 * Drives a dialog that creates shipping orders through a remote logistics API. It wraps each
 * source order in a WinitOrder, and once the owner window has loaded and the login check passes,
 * it fetches the product list on a background worker. The user picks one product in a dialog.
 * Setting Product starts a second background fetch, which loads pickup addresses for each order
 * and then the warehouse list for that product. The warehouse callback maps each order's old
 * shipping way to a warehouse by name. Submit posts orders one at a time. Every request goes
 * through GetPostDataJsonStr, which wraps the payload with account fields and an MD5 signature.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Winit;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Security;

namespace JSON.GTA.Logistics.WinitMinPacket
{
    public class ViewModel : INotifyPropertyChanged
    {
        #region Property

        [NonSerialized]
        PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The window that hosts this model; its Loaded event starts the request chain, and it is
        /// the parent of the product dialog.
        /// </summary>
        private CreateOrder _owner;
        /// <summary>
        /// The original orders, kept so MappingWays can read each old shipping way.
        /// </summary>
        ReadOnlyCollection<LogisticsOrder2> Source;
        ShopType ShopType;
        public ObservableCollection<WinitOrder> Orders { get; set; }
        #endregion
        /// <summary>
        /// The constructor only prepares local state; no network call happens until the owner
        /// raises Loaded.
        /// </summary>
        public ViewModel(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = createOrder;
            Source = datas;
            ShopType = type;
            // Fixed pickup options; each Value is the code sent as pickupWay in the address lookup
            // and in order creation.
            var deliveryWays = new List<MyTypes> { 
                    new MyTypes{Name="winit揽收", Value="P" },
                    new MyTypes{Name="自发快递", Value="S" },
                    new MyTypes{Name="卖家自送", Value="T" },
                    new MyTypes{ Name="中邮揽收",Value="C"},
                    new MyTypes{Name="DHL揽收",Value="D"}
                };
            DeliveryWays = new ReadOnlyCollection<MyTypes>(deliveryWays);
            var os = new List<WinitOrder>();
            foreach (var o in datas)
            {
                // Each order starts on the first delivery way, so every order has a pickup code
                // before the address lookup runs.
                os.Add(new WinitOrder(o, ShopType.ToString())
                {
                    DeliveryWay = DeliveryWays[0]
                });
            }
            Orders = new ObservableCollection<WinitOrder>(os);
            // Deferring the fetch to Loaded means the product dialog opens over a visible owner
            // window.
            _owner.Loaded += _owner_Loaded;
        }
        #region SellerIds
        private ObservableCollection<MyTypes> _sellerIds;

        public ObservableCollection<MyTypes> SellerIds
        {
            get { return _sellerIds; }
            set
            {
                if (_sellerIds != value)
                {
                    _sellerIds = value;
                    OnPropertyChanged("SellerIds");
                }
            }
        }

        private void _owner_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // If the login check fails, nothing is fetched, Products stays null and no product can
            // be chosen.
            if (Helper.ValidationLogin())
            {
                IsWaiting = true;
                WaitMessage = "正在获取渠道列表……";
                // GetWarehouses runs on the worker; its result or exception comes back through
                // GetWareHousesCallback.
                ThreadProxy.Execute<List<MyTypes>>(GetWarehouses, GetWareHousesCallback);
            }
        }
        #endregion

        #region Warehouses
        /// <summary>
        /// Requests the product list and turns each entry into a MyTypes with the product name and
        /// code; any failure is rethrown with only its message so the callback can show it.
        /// </summary>
        private List<MyTypes> GetWarehouses()
        {
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "application/json";
                var returnResult = new List<MyTypes>();
                try
                {
                    var postData = GetPostDataJsonStr(new
                    {
                        productType = "NORMAL"
                    }, "winitProduct.list");
                    var responseBytes = client.UploadData(Helper.GetUrl(), Encoding.UTF8.GetBytes(postData));
                    var responseString = Encoding.UTF8.GetString(responseBytes);
                    if (!string.IsNullOrWhiteSpace(responseString))
                    {
                        var response = JObject.Parse(responseString);
                        // A response code of 0 means success; any other code throws with the
                        // response's msg text.
                        if (response.Value<int>("code") == 0)
                        {
                            var data = response.Value<JArray>("data");
                            foreach (var item in data)
                            {
                                MyTypes type = new MyTypes();
                                type.Name = item.Value<string>("productName");
                                string code = item.Value<string>("productCode");
                                // Products whose code matches this list get ",order" appended to
                                // Value, for example "ISP0255" becomes "ISP0255,order". Every
                                // other use splits on the comma and sends only the first part, and
                                // submit reads the suffix.
                                switch (code)
                                {
                                    case "ISP0255":
                                    case "ISP0305":
                                    case "ISP0314":
                                    case "ISP0339":
                                    case "ISP041243":
                                    case "ISP1014":
                                    case "ISP031279":
                                    case "ISP031040":
                                    case "WP-CNP004":
                                    case "WP-CNP006":
                                    case "WP-DEP102":
                                    case "WP-DEP103":
                                    case "WP-HKP001":
                                    case "WP-HKP101":
                                    case "WP-MYP001":
                                    case "WP-MYP101":
                                    case "WP-NLP002":
                                    case "WP-NLP012":
                                    case "WP-SGP004":
                                        code += ",order";
                                        break;
                                }
                                type.Value = code;
                                returnResult.Add(type);
                            }
                            return returnResult;
                        }
                        else
                        {
                            // Exceptions thrown inside this try, including the two below, are
                            // caught by the handler at the end and rethrown with the same message.
                            throw new Exception(response.Value<string>("msg"));
                        }
                    }
                    else
                    {
                        throw new Exception("获取产品为空，请联系客服");
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }
        /// <summary>
        /// Runs when the product fetch finishes; it clears the wait state before either showing the
        /// error or continuing.
        /// </summary>
        void GetWareHousesCallback(ThreadProxyCallbackResult obj)
        {
            IsWaiting = false;
            WaitMessage = string.Empty;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            var warehouseResult = obj.Result as List<MyTypes>;
            Products = new ReadOnlyCollection<MyTypes>(warehouseResult);
            // The dialog's return value is assigned through the Product setter, which immediately
            // starts the warehouse fetch.
            Product = WareHouseMap.ShowDialog(Products, _owner);
        }
        #endregion

        #region GetChannelMethod

        /// <summary>
        /// Runs on the background worker started by the Product setter. For each order it loads the
        /// pickup addresses, then returns the warehouse list for the selected product.
        /// </summary>
        public List<MyTypes> GetChannelMethod()
        {
            foreach (var order in Orders)
            {
                // Fills in a missing delivery way with the first option, because its Value is
                // needed for the lookup.
                if (order.DeliveryWay == null)
                    order.DeliveryWay = DeliveryWays[0];
                // Only the product code before any ",order" suffix is sent.
                GetAddess(order, Product.Value.Split(',')[0], order.DeliveryWay.Value);
            }
            return GetChannels();
        }
        /// <summary>
        /// Looks up the warehouses for the current product code. Each result carries the warehouse
        /// name, its id as Value and its code as Code; Code is later sent as warehouseCode.
        /// </summary>
        List<MyTypes> GetChannels()
        {
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "application/json";
                var returnResult = new List<MyTypes>();
                try
                {
                    var postData = new
                    {
                        productCode = Product.Value.Split(',')[0]
                    };
                    // A blank product code returns null without sending a request.
                    if (string.IsNullOrWhiteSpace(Product.Value.Split(',')[0]))
                    {
                        return null;
                    }
                    var strPostData = GetPostDataJsonStr(postData, "baseData.getISPWarehouseList");
                    var responseBytes = client.UploadData(Helper.GetUrl(), Encoding.UTF8.GetBytes(strPostData));
                    var responseString = Encoding.UTF8.GetString(responseBytes);
                    if (!string.IsNullOrWhiteSpace(responseString))
                    {
                        var response = JObject.Parse(responseString);
                        if (response.Value<int>("code") == 0)
                        {
                            var data = response.Value<JArray>("data");
                            foreach (var item in data)
                            {
                                MyTypes type = new MyTypes();
                                type.Name = item.Value<string>("warehouseName");
                                type.Value = item.Value<string>("warehouseID");
                                type.Code = item.Value<string>("warehouseCode");
                                returnResult.Add(type);
                            }
                            return returnResult;
                        }
                        else
                        {
                            throw new Exception(response.Value<string>("msg"));
                        }
                    }else
                    {
                        throw new Exception("当前产品的派送方式为空，请联系客服");
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Receives the warehouse list. On success it publishes the list and then runs the name
        /// mapping, so Warehouses must be set before MappingWays reads it.
        /// </summary>
        public void GetChannelsCallback(ThreadProxyCallbackResult obj)
        {
            IsWaiting = false;
            WaitMessage = string.Empty;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            var warehouseResult = obj.Result as List<MyTypes>;
            Warehouses = new ReadOnlyCollection<MyTypes>(warehouseResult);
            MappingWays();
        }

        /// <summary>
        /// Assigns a warehouse to each order from a name mapping between old shipping ways and the
        /// fetched warehouse names.
        /// </summary>
        public void MappingWays()
        {
            // The mapping receives the distinct old shipping ways of all source orders and all
            // warehouse names for this shop type and carrier; the result is looked up by an
            // order's old shipping way.
            var maps = new LogisticsHelper().Mapping(
                ShopType,
                LogisticsCompany.WinitMin,
                Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(),
                Warehouses.Select(c => c.Name).ToArray(),
                true);
            // When the mapping returns null, the orders keep whatever warehouse they already had.
            if (maps != null)
            {
                foreach (var order in Orders)
                {
                    // The warehouse is chosen by exact name match with the mapped value; if no
                    // warehouse has that name, the order's Warehouse becomes null.
                    order.Warehouse = Warehouses.FirstOrDefault(p => p.Name == maps[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }
        #region Warehouses
        private ReadOnlyCollection<MyTypes> _warehouses;

        public ReadOnlyCollection<MyTypes> Warehouses
        {
            get { return _warehouses; }
            set
            {
                if (_warehouses != value)
                {
                    _warehouses = value;
                    OnPropertyChanged("Warehouses");
                }
            }
        }
        #endregion

        #region IsWaiting
        private bool _isWaiting;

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
        #endregion

        #region WaitMessage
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
        #endregion

        #region Products
        private ReadOnlyCollection<MyTypes> _products;

        public ReadOnlyCollection<MyTypes> Products
        {
            get { return _products; }
            set
            {
                if (_products != value)
                {
                    _products = value;
                    OnPropertyChanged("Products");
                }
            }
        }
        #endregion

        #region Product
        private MyTypes _product;
        /// <summary>
        /// The currently chosen product. Value may carry the ",order" suffix, so callers split on
        /// the comma.
        /// </summary>
        public MyTypes Product
        {
            get { return _product; }
            set
            {
                if (_product != value)
                {
                    _product = value;
                    OnPropertyChanged("Product");
                    // Every real change of product shows the wait state and reloads addresses and
                    // warehouses in the background.
                    IsWaiting = true;
                    WaitMessage = "正在获取物流仓库....";
                    ThreadProxy.Execute<List<MyTypes>>(GetChannelMethod, GetChannelsCallback);
                }
            }
        }
        #endregion

        #region DeliveryWays
        private ReadOnlyCollection<MyTypes> _deliveryWays;

        public ReadOnlyCollection<MyTypes> DeliveryWays
        {
            get { return _deliveryWays; }
            set
            {
                if (_deliveryWays != value)
                {
                    _deliveryWays = value;
                    OnPropertyChanged("DeliveryWays");
                }
            }
        }
        #endregion
        #endregion
        #region Submit
        /// <summary>
        /// Submits one order after the seller-id check, and returns false if that check fails.
        /// </summary>
        public bool Submit(WinitOrder order)
        {

            if (!isConfit())
            {
                return false;
            }
            IsWaiting = true;
            // submit makes a blocking web call on the calling thread, so IsWaiting is true only
            // while that call runs.
            var result = submit(order);
            IsWaiting = false;
            return result;
        }

        #region GetAddess
        /// <summary>
        /// Same address refresh as the first loop in GetChannelMethod, but on the calling thread
        /// with the wait flag around it.
        /// </summary>
        public void GetAddess()
        {
            IsWaiting = true;
            foreach (var order in Orders)
            {
                if (order.DeliveryWay == null)
                    order.DeliveryWay = DeliveryWays[0];
                GetAddess(order, Product.Value.Split(',')[0], order.DeliveryWay.Value);
            }
            IsWaiting = false;
        }

        /// <summary>
        /// Fetches the pickup addresses for one product and pickup way and stores them on the
        /// order. Each address uses its code as Name and its numeric id as a string Value.
        /// </summary>
        public void GetAddess(WinitOrder order, string productCode, string pickupWay)
        {
            var postData = GetPostDataJson(productCode, pickupWay);
            var strPostData = GetPostDataJsonStr(postData, "ums.address.getByPickupService");
            var poststring = string.Empty;
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "application/json";
                try
                {
                    var responseBytes = client.UploadData(Helper.GetUrl(), "POST", Encoding.UTF8.GetBytes(strPostData));
                    poststring = Encoding.UTF8.GetString(responseBytes);
                    if (!string.IsNullOrWhiteSpace(poststring))
                    {
                        var responseObj = JObject.Parse(poststring);
                        if (responseObj.Value<int>("code") == 0)
                        {
                            // A successful response holds the addresses under data.list.
                            var datalist = responseObj.Value<JObject>("data").Value<JArray>("list");
                            var arryTypes = new List<MyTypes>();
                            foreach (var item in datalist)
                            {
                                MyTypes type = new MyTypes();
                                type.Name = item.Value<string>("code");
                                type.Value = item.Value<long>("id").ToString();
                                arryTypes.Add(type);
                            }
                            // Replaces the order's address list only on success; on error or a
                            // blank response the old list stays.
                            order.AddessList = new ObservableCollection<MyTypes>(arryTypes);
                        }
                        else
                        {
                            // Errors are shown to the user and not rethrown, so the loop over
                            // orders goes on with the next one.
                            MessageBoxHelper.ShowMessage(string.Format("Code:{0},Message:{1}", responseObj.Value<int>("code"), responseObj.Value<string>("msg")));

                        }

                    }
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowMessage(ex.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// Payload for the address lookup: the pickup way code under the key "type" and the product
        /// code.
        /// </summary>
        object GetPostDataJson(string productCode,string type)
        {
           return new
            {
                type = type,
                productCode = productCode
            };
        }

        /// <summary>
        /// Creates one order remotely. On success it records the tracking and order numbers on the
        /// source order and marks it submitted; on any failure it stores a message in ErrorMessage
        /// and returns false.
        /// </summary>
        bool submit(WinitOrder order)
        {
            // Orders already submitted are skipped and count as success, so a batch can be sent
            // again without creating duplicates.
            if (order.IsSubmitted)
                return true;
            // The order's own validation text; any non-blank text blocks the request and becomes
            // the ErrorMessage.
            var errorMessage = order.Error;
            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                var postData = GetPostDataJson(order);
                var strPostData = GetPostDataJsonStr(postData, "isp.order.createOrder");
                var poststring = string.Empty;
                using (WebClient client = new WebClient())
                {
                    client.Headers["Content-Type"] = "application/json";
                    try
                    {
                        var responseBytes = client.UploadData(Helper.GetUrl(), "POST", Encoding.UTF8.GetBytes(strPostData));
                        poststring = Encoding.UTF8.GetString(responseBytes);
                        if (!string.IsNullOrWhiteSpace(poststring))
                        {
                            var responseObj = JObject.Parse(poststring);
                            if (responseObj.Value<int>("code") == 0)
                            {
                                // Both numbers are read from the data object of a success
                                // response.
                                var data = responseObj.Value<JObject>("data").Value<string>("trackingNo");
                                var orderno = responseObj.Value<JObject>("data").Value<string>("orderNo");
                                if (order.StoreType == "Ebay")
                                {
                                    // For an Ebay order on a product with the ",order" suffix, the
                                    // order number goes in the first argument and the tracking
                                    // number in the last; all other cases use the reverse order.
                                    if (Product.Value.Split(',').Length == 2 && Product.Value.Split(',')[1] == "order")
                                    {
                                        order.Source.NewLogistics = new LogisticsResult2(orderno, order.Warehouse.Name, 0, 0, data);
                                    }
                                    else
                                    {
                                        order.Source.NewLogistics = new LogisticsResult2(data, order.Warehouse.Name, 0, 0, orderno);
                                    }
                                }
                                else
                                {
                                    order.Source.NewLogistics = new LogisticsResult2(data, order.Warehouse.Name, 0, 0, orderno);
                                }
                                // Set only after NewLogistics is filled, so a submitted order
                                // always carries its result.
                                order.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                order.ErrorMessage = string.Format("Code:{0},Message:{1}", responseObj.Value<int>("code"), responseObj.Value<string>("msg"));
                                return false;
                            }

                        }
                    }
                    catch
                    {
                        // On an exception the raw response text is kept as the message; it stays
                        // empty if the failure happened before a response arrived.
                        order.ErrorMessage = poststring;
                        return false;
                    }
                }
            }
            else
            {
                order.ErrorMessage = errorMessage;
            }
            // Also reached when the response is blank, in which case ErrorMessage is not set.
            return false;
        }

        /// <summary>
        /// Wraps a method name and payload into the request body: the first account entry is sent
        /// as app_key, and one timestamp is shared with GetSign so the signature matches the posted
        /// fields.
        /// </summary>
        string GetPostDataJsonStr(Object data, string method)
        {
            var auth = Helper.GetAccount();
            // Local time, down to the second, in a fixed format; the same string goes into both
            // the body and the hashed text.
            var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var sign = GetSign(data, method, timestamp, auth);
            var postData = new
            {
                method = method,
                app_key = auth[0],
                data = data,
                format = "json",
                language = "zh_CN",
                platform = "YOUR_PLATFORM_ID",
                sign = sign,
                sign_method = "md5",
                timestamp = timestamp,
                version = "1.0"
            };
            return JsonConvert.SerializeObject(postData);
        }

        /// <summary>
        /// Builds the signature text by placing the third account entry before and after a fixed
        /// sequence of key/value pairs, then hashes it with MD5 and returns hex.
        /// </summary>
        string GetSign(Object data, string method, string timestamp, string[] auths)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(auths[2]);
            // The method name goes into the hash under the key "action", although the body sends
            // it as "method".
            sb.AppendFormat("action{0}", method);
            sb.AppendFormat("app_key{0}", auths[0]);
            // The payload is serialized here separately from the body, so the two serializations
            // must come out the same for the signature to describe what is sent.
            sb.AppendFormat("data{0}", JsonConvert.SerializeObject(data));
            sb.Append("formatjson");
            sb.Append("platformYOUR_PLATFORM_IDsign_methodmd5");
            sb.AppendFormat("timestamp{0}", timestamp);
            sb.Append("version1.0");
            sb.Append(auths[2]);
            // This helper returns the MD5 digest as uppercase hexadecimal.
            var md5encry = FormsAuthentication.HashPasswordForStoringInConfigFile(sb.ToString(), "MD5");
            return md5encry;
        }

        /// <summary>
        /// Builds the order-creation payload from an order: recipient fields, pickup way, address,
        /// warehouse and product codes, and a single package listing each product line.
        /// </summary>
        object GetPostDataJson(WinitOrder order)
        {
            var data = new
            {
                address1 = string.IsNullOrWhiteSpace(order.Recipient_address1) ? order.Recipient_address2 : order.Recipient_address1,
                address2 = string.IsNullOrWhiteSpace(order.Recipient_address2) ? order.Recipient_address1 : order.Recipient_address2,
                city = order.Recipient_city,
                tel = order.Tel,
                country = order.Country.Code,
                email = order.Email == null ? "" : order.Email,
                building = order.DoorNo == null ? "" : order.DoorNo,
                enName = order.ShippName,
                state = order.Recipient_province,
                postCode = order.Recipient_postcode,
                pickupWay = order.DeliveryWay.Value,
                channelId = order.EbaySellerId == null ? "" : order.EbaySellerId,
                packageList = new System.Collections.ArrayList() { },
                reference = order.RefNo,
                addressCode = order.Addess.Name,
                warehouseCode= order.Warehouse.Code,
                productCode= this.Product.Value.Split(',')[0]
            };
            // The package's merchandise list is an ArrayList, so items can be added to this
            // anonymous object after it has been created.
            var package = new
            {
                cnName = "1.23",
                enName = "1.23",
                merchandiseList = new System.Collections.ArrayList { },
                weight = order.DeclareWeight,
                remark = "1.23"
            };
            // The package is added before it is filled; it is the same object, so the items added
            // below still reach the serialized payload.
            data.packageList.Add(package);
            foreach (var p in order.OrderProducts)
            {
                // A null item id or transaction id is sent as an empty string; the transaction id
                // goes in remark.
                var item = new
                {
                    cnName = p.DeclaredNameCn,
                    enName = p.DeclaredNameEn,
                    price = p.DeclaredValue,
                    productsLocation = p.ItemID == null ? "" : p.ItemID,
                    quantity = p.DeclareQuantity,
                    remark = p.TransactionID == null ? "" : p.TransactionID
                };
                package.merchandiseList.Add(item);
            }
            return data;
        }
        #endregion

        /// <summary>
        /// Submits orders one at a time after a single seller-id check. Each call overwrites
        /// result, so the return value is the last order's outcome, and an empty array returns
        /// false.
        /// </summary>
        public bool Submit(WinitOrder[] orders)
        {
            if (!isConfit())
            {
                return false;
            }
            var result = false;
            IsWaiting = true;
            foreach (var order in orders)
            {
                // A failed order does not stop the loop; its message stays on that order.
                result = submit(order);
            }
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// Checks the seller-id configuration, but only for a current shop of type Ebay; every
        /// other shop type passes.
        /// </summary>
        public bool isConfit()
        {
            // The shop type is read from the global current shop here, not from the ShopType
            // passed to the constructor.
            if (AppContext.CurrentShop.ShopType == ShopType.Ebay)
            {
                // The config file must exist and hold a non-empty seller id; a missing file and an
                // empty id show the same message and return false.
                if (File.Exists(Helper.FileUri))
                {
                    var sellerId = Helper.GetSellerId();
                    if (sellerId == null || sellerId.Length == 0)
                    {
                        MessageBoxHelper.ShowMessage("当前Ebay店铺尚未配置卖家ID,请进行配置");
                        return false;
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage("当前Ebay店铺尚未配置卖家ID,请进行配置");
                    return false;
                }
            }
            return true;
        }
    }
}
