/*
 * View model behind the CreateOrder dialog. It wraps each LogisticsOrder2 in a VeldevexOrder,
 * loads the shipping channels from a SOAP service and submits orders to that service as JSON. When
 * the dialog's Loaded event fires, the channel list is fetched through ThreadProxy; the callback
 * stores it in Channels and maps each order's old shipping way to a channel by Chinese name. A
 * submit validates the order and its products, builds the request from the order and
 * SenderAddress, and on success writes the returned number into the source order's NewLogistics.
 * IsWaiting and WaitMessage report progress to the view through PropertyChanged.
 */
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Veldevex.QServiceReference;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;


namespace JSON.GTA.Logistics.Veldevex
{
    class ViewModels : INotifyPropertyChanged
    {
        #region -- MVVM --
        // Events
        public event PropertyChangedEventHandler PropertyChanged;

        // Methods
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raising with no subscribers is skipped; every property setter below calls this only
            // when its value actually changes.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// 是否正在等待
        /// </summary>
        bool _isWaiting = false;
        /// <summary>
        /// Set true around service calls so the view can show a busy state.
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
        /// <summary>
        /// 等待消息
        /// </summary>
        string _waitMessage;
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
        /// The dialog itself: its Loaded event starts channel loading, and its DialogResult is set
        /// false when no channel list comes back.
        /// </summary>
        private CreateOrder createOrder;
        /// <summary>
        /// Original orders, read for the shipping-way names used in mapping and written with
        /// NewLogistics after a successful submit.
        /// </summary>
        readonly ReadOnlyCollection<LogisticsOrder2> Source;
        /// <summary>
        /// Passed to the mapping helper together with the carrier when old shipping ways are
        /// matched to channels.
        /// </summary>
        readonly JSON.GTA.API.Contract.ShopType ShopType;
        public ViewModels(CreateOrder createOrder,
            ReadOnlyCollection<LogisticsOrder2> datas,
            JSON.GTA.API.Contract.ShopType type)
        {
            this.createOrder = createOrder;
            this.Source = datas;
            this.ShopType = type;
            // One wrapper per source order, kept in the same order as datas.
            List<VeldevexOrder> orders = new List<VeldevexOrder>();
            foreach (LogisticsOrder2 order in datas)
            {
                orders.Add(new VeldevexOrder(order));
            }
            this.Orders = new ObservableCollection<VeldevexOrder>(orders);
            // 是否上传商品图片链接：以保存的选择为准，未保存过时上传
            Helper.IsUpload = !System.IO.File.Exists(Helper.path) || bool.Parse(Helper.GetReadLine());
            // Subscribing here means the channel request starts only once the dialog has loaded,
            // not at construction.
            createOrder.Loaded += new RoutedEventHandler(createOrder_Loaded);
        }

        void createOrder_Loaded(object sender, RoutedEventArgs e)
        {
            // GetLogisticsWays is handed to ThreadProxy.Execute together with
            // GetLogisticsWayCallback, which then reads either its array or its error.
            ThreadProxy.Execute<MyTypes[]>(GetLogisticsWays, GetLogisticsWayCallback, null);
        }

        /// <summary>
        /// Returns the channel array, or null when login validation fails or the service answers
        /// with blank text. A reply whose success is not 1, or whose cnmessage is not blank,
        /// becomes an exception whose text is cnmessage followed by the success code in
        /// parentheses, e.g. "message(0)".
        /// </summary>
        MyTypes[] GetLogisticsWays()
        {
            IsWaiting = true;
            WaitMessage = Lang.LoadingShippingWays;
            try
            {
                if (Helper.ValidationLogin())
                {
                    string[] account = Helper.GetAccount();
                    using (PublicServiceSoapClient st = Helper.Create())
                    {

                        // The last argument is empty because this command sends no payload;
                        // account[0] and account[1] are passed as the credentials.
                        string data = st.ServiceEntrance(account[0], account[1], "getshippingmethod", string.Empty);

                        if (!string.IsNullOrWhiteSpace(data))
                        {
                            List<MyTypes> result = new List<MyTypes>();
                            JObject paesData = JObject.Parse(data);
                            int success = paesData.Value<int>("success");
                            if (success == 1 && string.IsNullOrWhiteSpace(paesData.Value<string>("cnmessage")))
                            {
                                // Each data element becomes a MyTypes of code, Chinese name and
                                // English name; the Chinese name is what MappingWays matches on.
                                foreach (var item in paesData.Value<JArray>("data"))
                                {
                                    var code = item.Value<string>("code");
                                    var cnName = item.Value<string>("cnname");
                                    var enName = item.Value<string>("enname");
                                    result.Add(new MyTypes(code, cnName, enName));
                                }
                                return result.ToArray();
                            }
                            else
                            {
                                throw new Exception(string.Format("{0}({1})",
                                       paesData.Value<string>("cnmessage"), paesData.Value<int>("success")));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is carried over, so the callback sees a plain Exception without
                // the original type or stack.
                throw new Exception(ex.Message);

            }
            finally
            {
                // Runs on every exit path, so the busy state clears whether the call returned an
                // array, returned null or threw.
                IsWaiting = false;
                WaitMessage = string.Empty;
            }
            // Reached when login validation fails or the reply is blank.
            return null;
        }

        /// <summary>
        /// There are three outcomes. An error is shown in a message box and the dialog stays open.
        /// A null result closes the dialog with DialogResult false. Otherwise the channels are
        /// published and the orders are mapped automatically.
        /// </summary>
        void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                JSON.GTA.ControlLibrary.MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
                return;
            }
            // The as cast yields null for a missing result as well as for one of another type;
            // both close the dialog.
            MyTypes[] result = obj.Result as MyTypes[];
            if (result == null)
            {
                createOrder.DialogResult = false;
                return;
            }
            // Channels must be set before MappingWays, which reads it.
            Channels = new ReadOnlyCollection<MyTypes>(result);
            MappingWays();
        }
        /// <summary>
        /// 映射物流方式
        /// </summary>
        public void MappingWays()
        {
            LogisticsHelper helper = new LogisticsHelper();
            // The distinct old shipping-way names of the source orders are matched against the
            // channel Chinese names; the result is indexed by shipping way and compared with
            // CnName below.
            var mapping = helper.Mapping(ShopType, LogisticsCompany.Veldevex,
                 Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(),
                 Channels.Select(c => c.CnName).ToArray(), true);
            // A null mapping leaves each order's TypeCode as it was.
            if (mapping != null)
            {
                foreach (VeldevexOrder order in Orders)
                {
                    // The indexer needs an entry for this order's shipping way, and First throws
                    // unless some channel's CnName equals the mapped name.
                    order.TypeCode = Channels.First(p => p.CnName == mapping[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        /// <summary>
        /// 要货单
        /// </summary>
        public ObservableCollection<VeldevexOrder> Orders { get; private set; }

        /// <summary>
        /// Wraps one submit in the busy flag; the result is true only when the service accepted
        /// this order.
        /// </summary>
        internal bool Submit(VeldevexOrder order)
        {
            IsWaiting = true;
            bool result = submit(order);
            IsWaiting = false;
            return result;

        }
        /// <summary>
        /// Returns false without calling the service when the order is already submitted or has a
        /// validation error; failures are reported through order.ErrorMessage rather than thrown.
        /// </summary>
        bool submit(VeldevexOrder order)
        {
            string[] userInfo = Helper.GetAccount();
            if (!order.IsSubmitted)
            {
                string error = order.Error;

                // The order's own error is replaced by the first product error found, and later
                // products are not checked; e.g. if the second of three products has an error, its
                // text is used.
                foreach (var item in order.ContainProduct)
                {
                    if (!string.IsNullOrWhiteSpace(item.Error))
                    {
                        error = item.Error;
                        break;
                    }
                }
                try
                {
                    // Any nonblank error from the order or a product blocks the request, and only
                    // the generic required-fields message is shown, not the specific text.
                    if (string.IsNullOrWhiteSpace(error))
                    {
                        string jsondata = GetJsonDataStr(order);

                        using (PublicServiceSoapClient st = Helper.Create())
                        {
                            string data = st.ServiceEntrance(userInfo[0], userInfo[1], "createorder",
                               jsondata);


                            // A blank reply leaves ErrorMessage unchanged and falls through to
                            // return false.
                            if (!string.IsNullOrWhiteSpace(data))
                            {
                                JObject paesData = JObject.Parse(data);
                                int success = paesData.Value<int>("success");
                                if (success == 1)
                                {
                                    // The tracking number is read from data.shipping_method_no in
                                    // the reply.
                                    string shipping_method_no = paesData.Value<JObject>("data").Value<string>("shipping_method_no");
                                    // Sums each product's Amount as sent in the invoice lines,
                                    // e.g. 2.5 and 3 give 5.5; Count does not multiply it.
                                    double totalAmount = 0;
                                    foreach (var item in order.ContainProduct)
                                    {
                                        totalAmount += item.Amount;
                                    }
                                    // Writing NewLogistics on the source order is how the result
                                    // leaves this dialog; the channel is recorded by its Chinese
                                    // name.
                                    order.Source.NewLogistics = new JSON.GTA.Logistics.LogisticsResult2(shipping_method_no, order.TypeCode.CnName,totalAmount, order.Weight);
                                    order.IsSubmitted = true;
                                    order.ErrorMessage = string.Empty;
                                    return true;
                                }
                                else
                                {
                                    // Same text format as in GetLogisticsWays: cnmessage, then the
                                    // success code in parentheses.
                                    order.ErrorMessage = string.Format("{0}({1})", paesData.Value<string>("cnmessage"), paesData.Value<int>("success"));
                                    order.IsSubmitted = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
                    }
                }
                catch (Exception ex)
                {
                    // Parse errors and service faults are caught per order, so one bad order does
                    // not stop a batch submit.
                    order.ErrorMessage = ex.Message;
                }
            }
            return false;
        }


        /// <summary>
        /// GetAddress must already have run, because the sender fields are read from SenderAddress
        /// here.
        /// </summary>
        private string GetJsonDataStr(VeldevexOrder order)
        {
            // The member names of the anonymous object become the JSON keys; @return allows the
            // keyword as a name, so the key is "return". total_pieces is always 1.
            var data = new
            {
                sale_order_code = order.SaleNo,
                channel_code = order.TypeCode.Code,
                weight = order.Weight,
                total_pieces = 1,
                hscode_type = order.LogisticsTypeValue,
                @return = order.ReturnValue,
                mark = order.Memo,
                sender_info = new
                {
                    name = SenderAddress.SendContact,
                    country = SenderAddress.SendCountry,
                    state = SenderAddress.SendProvince,
                    city = SenderAddress.SendCity,
                    address_1 = SenderAddress.SendAddress,
                    zip = SenderAddress.SendPostCode,
                    tel = SenderAddress.SendTel,
                    mobile = SenderAddress.SendMobile
                },
                receiver_info = new
                {
                    full_name = order.FullName,
                    country = order.Country.Code,
                    state = order.State,
                    city = order.City,
                    address_1 = order.Addr,
                    zip = order.Zip,
                    tel = order.Tel,
                    mobile = order.Phone,
                    email = order.Email
                },
                invoice = new ArrayList()
            };
            // The invoice property of the anonymous type cannot be reassigned, but the ArrayList
            // it holds can still be filled, one entry per product in ContainProduct order.
            foreach (OrderProduct product in order.ContainProduct)
            {
                // image_url is sent as an empty string when Helper.IsUpload is false.
                var invoices = new
                {
                    sku = product.SKU,
                    en_name = product.EnName,
                    cn_name = product.CnName,
                    quantity = product.Count,
                    amount = product.Amount,
                    hs_code = product.HsCode,
                    image_url = Helper.IsUpload ? product.ImageUrl : string.Empty
                };
                data.invoice.Add(invoices);
            }
            // Serialized with Json.NET's default settings, so null strings appear as JSON null.
            return JsonConvert.SerializeObject(data);
        }
        public SendAddressInfo SenderAddress { get; private set; }
        /// <summary>
        /// Reads the shop's default sender address. When there is none, SenderAddress is still
        /// created so later reads of its fields do not fail, but every field stays null.
        /// </summary>
        public void GetAddress()
        {
            Addresser address = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
            SenderAddress = new SendAddressInfo();
            if (address != null)
            {
                SenderAddress.SendCity = address.City;
                SenderAddress.SendAddress = address.Address;
                SenderAddress.SendContact = address.Name;
                // The sender country is fixed to CN rather than taken from the address.
                SenderAddress.SendCountry = "CN";
                SenderAddress.SendPostCode = address.Zip;
                SenderAddress.SendProvince = address.Province;
                SenderAddress.SendTel = address.Tel;
                SenderAddress.SendMobile = address.Mobile;
            }
        }


        /// <summary>
        /// 物流渠道集合
        /// </summary>
        private ReadOnlyCollection<MyTypes> _channels;
        /// <summary>
        /// Set by GetLogisticsWayCallback and null until channels have loaded, so MappingWays
        /// cannot run before then.
        /// </summary>
        public ReadOnlyCollection<MyTypes> Channels
        {
            get { return _channels; }
            set
            {
                if (_channels != value)
                {
                    _channels = value;
                    OnPropertyChanged("Channels");
                }
            }
        }

        /// <summary>
        /// 可确定是否退回
        /// </summary>
        Dictionary<string, string> _returnDic = new Dictionary<string, string> { { "退回", "Y" }, { "不退回", "N" } };
        /// <summary>
        /// Maps display text to the code sent; the two codes are Y and N.
        /// </summary>
        public Dictionary<string, string> ReturnDic
        {
            get { return _returnDic; }
            set
            {
                if (_returnDic != value)
                {
                    _returnDic = value;
                    OnPropertyChanged("ReturnDic");
                }
            }
        }
        /// <summary>
        /// 物流类型
        /// </summary>

        Dictionary<string, string> _logisticsType = new Dictionary<string, string>
        { { "礼品", "1" }
        , { "商品货样", "2" }
        , { "文件", "3" }
        ,{ "其他", "4" }};
        /// <summary>
        /// Maps display text to a code, with codes 1 through 4.
        /// </summary>
        public Dictionary<string, string> LogisticsType
        {
            get { return _logisticsType; }
            set
            {
                if (_logisticsType != value)
                {
                    _logisticsType = value;
                    OnPropertyChanged("LogisticsType");
                }
            }
        }

        IList<Country2> countrys;
        /// <summary>
        /// 国家集合。
        /// </summary>
        public IList<Country2> Countrys
        {
            get
            {
                // Loaded from Country2Collection.Current on the first read and cached afterwards.
                return countrys ?? (countrys = Country2Collection.Current);
            }
        }
        /// <summary>
        /// 提交发送
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        internal bool Submit(VeldevexOrder[] orders)
        {
            // Every order is tried even after one fails; the value returned is only the last
            // order's result, and it is false for an empty array.
            bool result = false;
            IsWaiting = true;
            foreach (var item in orders)
            {
                result = submit(item);
            }
            IsWaiting = false;
            return result;
        }
    }
}
