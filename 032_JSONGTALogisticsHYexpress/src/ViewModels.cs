/*
 * Backs the HY_express order dialog, adding a busy state that IsWaiting and WaitMessage report. On
 * the window's Loaded event GetLogisticsWays fetches channels through Helper.ExecMethod; the
 * callback stores them as Channels and runs MappingWays. GetAddress must run before submitting,
 * because GetOrderInfo reads Address for the shipper. submit validates each order, sends
 * createorder and writes a LogisticsResult2 with the tracking number and declared total back to
 * the source order.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace JSON.GTA.Logistics.HY_express
{
    /// <summary>
    /// Backs the CreateOrder dialog: wraps each shop order, loads the carrier's channels through
    /// ServiceEntrance, maps the shop's shipping ways to them and submits the orders.
    /// </summary>
    class ViewModels : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        bool _isWaiting;
        public bool IsWaiting
        {
            get { return _isWaiting; }
            set
            {
                // Notifies only on a real change, so setting the same value twice raises one
                // event.
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    OnPropertyChanged("IsWaiting");
                }
            }
        }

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

        private CreateOrder createOrder;
        readonly ReadOnlyCollection<LogisticsOrder2> Source;
        readonly ShopType ShopType;

        /// <summary>
        /// Source and ShopType are fixed here and read only by MappingWays; Address is not set, so
        /// GetAddress has to be called separately.
        /// </summary>
        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.createOrder = createOrder;
            this.Source = datas;
            this.ShopType = type;
            this.Orders = new ObservableCollection<HYOrder>(datas.Select(d => new HYOrder(d)));
            createOrder.Loaded += createOrder_Loaded;
        }

        void createOrder_Loaded(object sender, RoutedEventArgs e)
        {
            ThreadProxy.Execute<MyType[]>(GetLogisticsWays, GetLogisticsWayCallback, null);
        }

        /// <summary>
        /// The finally block clears IsWaiting and WaitMessage whether this returns channels,
        /// returns null after failed login validation, or throws. The first two entries of
        /// GetCusPas are passed as ExecMethod's first two arguments, with an empty parameter
        /// string.
        /// </summary>
        MyType[] GetLogisticsWays()
        {
            IsWaiting = true;
            WaitMessage = Lang.LoadingShippingWays;
            try
            {
                if (Helper.ValidationLogin())
                {
                    string[] cusPas = Helper.GetCusPas();
                    JObject data = JObject.Parse(Helper.ExecMethod(cusPas[0], cusPas[1], "getshippingmethod", string.Empty));
                    // Value<string> yields null for a missing key, so a reply without success also
                    // counts as failure and throws with cnmessage.
                    if (data.Value<string>("success") != "1")
                        throw new Exception(data.Value<string>("cnmessage"));
                    // Each channel keeps cnname as Name, which the mapping matches, and code as
                    // Value, which createorder sends.
                    return data.Value<JArray>("data").Select(w => new MyType { Name = w.Value<string>("cnname"), Value = w.Value<string>("code") }).ToArray();
                }
                return null;
            }
            finally
            {
                IsWaiting = false;
                WaitMessage = string.Empty;
            }
        }

        /// <summary>
        /// The error message box is shown without an owner window. Only a null result closes the
        /// dialog; an empty array still becomes Channels and goes through MappingWays.
        /// </summary>
        void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            // The as cast also yields null for a result of another type, which closes the dialog
            // too.
            MyType[] result = obj.Result as MyType[];
            if (result == null)
            {
                createOrder.DialogResult = false;
                return;
            }
            Channels = new ReadOnlyCollection<MyType>(result);
            MappingWays();
        }

        private ReadOnlyCollection<MyType> _channels;
        public ReadOnlyCollection<MyType> Channels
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

        public Dictionary<int, string> Mail_cargo_types
        {
            get { return HYOrder.Mail_cargo_types; }
        }

        public ObservableCollection<HYOrder> Orders { get; private set; }

        /// <summary>
        /// 映射物流方式
        /// </summary>
        public void MappingWays()
        {
            // Distinct old shipping ways and the channel Names go to LogisticsHelper.Mapping; the
            // result is then looked up by each order's old way.
            var mapping = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.HY_express,
                Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(),
                Channels.Select(c => c.Name).ToArray(), true);
            if (mapping != null)
            {
                foreach (HYOrder order in Orders)
                {
                    // First takes the earliest channel with the mapped Name and throws when none
                    // matches.
                    order.Shipping_method = Channels.First(p => p.Name == mapping[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        /// <summary>
        /// Only IsWaiting is reset afterwards; WaitMessage keeps the submitting text until it is
        /// set again.
        /// </summary>
        internal bool Submit(HYOrder order)
        {
            IsWaiting = true;
            WaitMessage = Formats.SubmittingOrder;
            bool result = submit(order);
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// Returns the last order's result, so earlier failures show only in each order's
        /// ErrorMessage; an empty array returns false.
        /// </summary>
        internal bool Submit(HYOrder[] orders)
        {
            bool result = false;
            IsWaiting = true;
            WaitMessage = Formats.SubmittingOrder;
            foreach (var order in orders)
            {
                result = submit(order);
            }
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// An already submitted order returns false and is not sent again, so a batch ending with
        /// one reports false. Any validation error, from the order or its first failing product, is
        /// replaced by one fixed message asking for the required fields.
        /// </summary>
        bool submit(HYOrder order)
        {
            if (order.IsSubmitted)
                return false;
            string error = order.Error;
            if (string.IsNullOrWhiteSpace(error))
                error = order.ContainProduct.Select(p => p.Error).FirstOrDefault(e => !string.IsNullOrWhiteSpace(e));
            if (!string.IsNullOrWhiteSpace(error))
            {
                order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
                return false;
            }
            try
            {
                string[] cusPas = Helper.GetCusPas();
                // The OrderInfo is serialized with Helper.ObjectToJson and sent as the createorder
                // parameters.
                JObject data = JObject.Parse(Helper.ExecMethod(cusPas[0], cusPas[1], "createorder", Helper.ObjectToJson(GetOrderInfo(order))));
                if (data.Value<string>("success") == "1")
                {
                    // Unlike the channel list, the tracking number sits inside the reply's data
                    // object.
                    string trackingNumber = data["data"].Value<string>("shipping_method_no");
                    // Declared total is the sum of UnitPrice times Quantity: products at 3.5 × 2
                    // and 10 × 1 give 17.
                    double totalPrice = order.ContainProduct.Sum(p => p.UnitPrice * p.Quantity);
                    order.Source.NewLogistics = new LogisticsResult2(trackingNumber, order.Shipping_method.Name, totalPrice, order.Order_weight);
                    order.ErrorMessage = string.Empty;
                    order.IsSubmitted = true;
                    return true;
                }
                // On a reply without success 1, cnmessage becomes the error, replacing any earlier
                // one.
                order.ErrorMessage = data.Value<string>("cnmessage");
            }
            catch (Exception ex)
            {
                order.ErrorMessage = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// createorder 的参数：订单、发件人（GetAddress 读出的地址）、收件人和申报物品
        /// </summary>
        private OrderInfo GetOrderInfo(HYOrder order)
        {
            // Numbers are sent as strings made by ToString, which formats with the current
            // culture. shipping_method carries the channel's Value, shipping_method_no the order's
            // TrackNum, mail_cargo_type the dictionary key, and unit_code the product Unit's
            // Value. Address must already be set by GetAddress or the shipper block throws, which
            // submit records as ErrorMessage.
            return new OrderInfo
            {
                reference_no = order.Reference_no,
                shipping_method = order.Shipping_method.Value,
                shipping_method_no = order.TrackNum,
                order_weight = order.Order_weight.ToString(),
                order_pieces = order.Order_pieces.ToString(),
                mail_cargo_type = order.Mail_cargo_type.Key.ToString(),
                order_info = order.Order_info,
                shipper = new ShipperInfo
                {
                    shipper_name = Address.SendContact,
                    shipper_company = Address.SendCompany,
                    shipper_countrycode = Address.SendCountry,
                    shipper_province = Address.SendProvince,
                    shipper_city = Address.SendCity,
                    shipper_street = Address.SendAddress,
                    shipper_postcode = Address.SendPostCode,
                    shipper_telephone = Address.SendTel,
                    shipper_mobile = Address.SendMobile,
                },
                consignee = new ConsigneeInfo
                {
                    consignee_name = order.Consignee_name,
                    consignee_company = order.Consignee_company,
                    consignee_countrycode = order.Consignee_countrycode,
                    consignee_province = order.Consignee_province,
                    consignee_city = order.Consignee_city,
                    consignee_street = order.Consignee_street,
                    consignee_postcode = order.Consignee_postcode,
                    consignee_telephone = order.Consignee_telephone,
                    consignee_mobile = order.Consignee_mobile,
                    consignee_email = order.Consignee_email,
                },
                invoice = order.ContainProduct.Select(p => new InvoiceInfo
                {
                    invoice_enname = p.CustomsTitleEn,
                    invoice_cnname = p.CustomsTitleCn,
                    invoice_quantity = p.Quantity.ToString(),
                    unit_code = p.Unit.Value,
                    invoice_unitcharge = p.UnitPrice.ToString(),
                    hs_code = p.CustomsHsCode,
                    invoice_note = p.Remark,
                    sku = p.SkuCode,
                }).ToList(),
            };
        }

        /// <summary>
        /// 发件人地址
        /// </summary>
        public SendAddressInfo Address { get; private set; }

        /// <summary>
        /// Always replaces Address with a new SendAddressInfo, leaving defaults when the shop has
        /// no default address. The country comes from the stored address, and SendCompany is not
        /// assigned.
        /// </summary>
        public void GetAddress()
        {
            Addresser address = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
            Address = new SendAddressInfo();
            if (address != null)
            {
                Address.SendContact = address.Name;
                Address.SendCountry = address.Country;
                Address.SendProvince = address.Province;
                Address.SendCity = address.City;
                Address.SendAddress = address.Address;
                Address.SendPostCode = address.Zip;
                Address.SendTel = address.Tel;
                Address.SendMobile = address.Mobile;
            }
        }
    }
}
