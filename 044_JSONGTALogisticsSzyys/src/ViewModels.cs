/*
 * Backs the order window for one shipping service. Each incoming logistics order is wrapped in an
 * editable SzyysOrder. Once the window has loaded, the channel list is fetched and each shop
 * shipping way is mapped to a channel. Submitting validates an order, posts it as a one-element
 * JSON array, reads the result from the <return> element of the XML reply and writes the tracking
 * result onto the source order. IsWaiting and WaitMessage drive the busy display around loading
 * and submitting. Address must be filled by GetAddress before submitting, because the order JSON
 * reads its sender fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.Szyys
{
    /// <summary>
    /// 下单窗口的数据：订单、物流渠道、寄件人地址和提交
    /// </summary>
    public class ViewModels : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing delegate for PropertyChanged, marked NonSerialized so that subscribed handlers
        /// are not serialized with the object.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Owning window: its Loaded event starts the channel load, and its DialogResult is set to
        /// close it when that load fails.
        /// </summary>
        private readonly CreateOrder _owner;
        private bool _isWaiting;
        private string _waitMessage;
        /// <summary>
        /// Null until the channel load succeeds, and MappingWays returns at once while it is null.
        /// </summary>
        private ReadOnlyCollection<SzyysChannels> _channels;

        public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = owner;
            Source = datas;
            ShopType = type;
            // Each source order gets one SzyysOrder, in the same order, while Source keeps the
            // originals for mapping by shipping way.
            Orders = new ObservableCollection<SzyysOrder>(datas.Select(d => new SzyysOrder(d)));
            // Channel loading starts when the window raises Loaded, not inside the constructor.
            _owner.Loaded += owner_Loaded;
        }

        #region 属性通知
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
        #endregion

        public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

        public ShopType ShopType { get; private set; }

        public ObservableCollection<SzyysOrder> Orders { get; private set; }

        /// <summary>
        /// Returns the list held by SzyysOrder, so the window offers the same payment choices that
        /// each order uses.
        /// </summary>
        public List<MyType> PaymentTypeIds
        {
            get { return SzyysOrder.PaymentTypeIds; }
        }

        public List<MyType> PackTypeIds
        {
            get { return SzyysOrder.PackTypeIds; }
        }

        /// <summary>
        /// 发货产品（物流渠道）
        /// </summary>
        public ReadOnlyCollection<SzyysChannels> Channels
        {
            get { return _channels; }
            set
            {
                // Notification fires only when the reference changes, so assigning the same
                // collection again does not refresh bindings.
                if (_channels != value)
                {
                    _channels = value;
                    OnPropertyChanged("Channels");
                }
            }
        }

        /// <summary>
        /// 寄件人地址
        /// </summary>
        public SendAddressInfo Address { get; private set; }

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

        private void owner_Loaded(object sender, RoutedEventArgs e)
        {
            IsWaiting = true;
            WaitMessage = Lang.LoadingShippingWays;
            // Helper.GetLogisticsChannel is run through ThreadProxy, and its result or error
            // arrives in GetLogisticsChannelCallback.
            ThreadProxy.Execute<SzyysChannels[]>(Helper.GetLogisticsChannel, GetLogisticsChannelCallback);
        }

        private void GetLogisticsChannelCallback(ThreadProxyCallbackResult obj)
        {
            // The busy state is cleared before the error check, so it is reset on both the failure
            // path and the success path.
            IsWaiting = false;
            WaitMessage = string.Empty;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                // Without channels no order can be placed, so a failed load closes the window with
                // a false result.
                _owner.DialogResult = false;
                return;
            }
            // The fetched array is stored in the static Helper.SzyysChannelsList, and Channels
            // wraps that same list read-only.
            Helper.SzyysChannelsList = ((SzyysChannels[])obj.Result).ToList();
            Channels = new ReadOnlyCollection<SzyysChannels>(Helper.SzyysChannelsList);
            // Mapping can only run now, because it needs the channel names.
            MappingWays();
        }

        /// <summary>
        /// 把店铺的物流方式映射到发货产品
        /// </summary>
        public void MappingWays()
        {
            if (Channels == null)
                return;

            // Only distinct shop shipping ways are sent for mapping, and the result is looked up
            // by shipping way to get a channel name. For example, if three orders share two ways,
            // two ways are sent, and orders with the same way receive the same channel.
            var mapping = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.Szyys, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.Name).ToArray(), true);
            if (mapping != null)
            {
                foreach (var order in Orders)
                {
                    // First throws if no channel has the mapped name, which stops the loop before
                    // the remaining orders are assigned.
                    order.ShipmentId = Channels.First(c => c.Name == mapping[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        /// <summary>
        /// 店铺的默认发件人地址
        /// </summary>
        public void GetAddress()
        {
            // Address is always replaced with a new object, so a shop with no default sender gets
            // empty fields instead of keeping an earlier address.
            Addresser addresser = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
            Address = new SendAddressInfo();
            if (addresser != null)
            {
                Address.SendContact = addresser.Name;
                // The sender country is fixed to CN whatever the stored sender record says.
                Address.SendCountry = "CN";
                Address.SendProvince = addresser.Province;
                Address.SendCity = addresser.City;
                Address.SendAddress = addresser.Address;
                Address.SendPostCode = addresser.Zip;
                Address.SendTel = addresser.Tel;
                Address.SendMobile = addresser.Mobile;
            }
        }

        public bool Submit(SzyysOrder order)
        {
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            bool result = submit(order);
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// Each order is tried in turn, but only the last order's result is returned, so earlier
        /// failures are visible only through each order's ErrorMessage. An empty array returns
        /// false.
        /// </summary>
        public bool Submit(SzyysOrder[] orders)
        {
            bool result = false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            foreach (var order in orders)
            {
                result = submit(order);
            }
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// Checks run in this order: an already-submitted order returns false without touching its
        /// message; then the order's own Error; then a missing channel; then the first non-blank
        /// product error. The first problem found becomes ErrorMessage.
        /// </summary>
        private bool submit(SzyysOrder order)
        {
            if (order.IsSubmitted)
                return false;

            string error = order.Error;
            if (string.IsNullOrWhiteSpace(error) && order.ShipmentId == null)
                error = "发货产品不能为空";
            if (string.IsNullOrWhiteSpace(error))
                error = order.ContainProduct.Select(p => p.Error).FirstOrDefault(e => !string.IsNullOrWhiteSpace(e));
            if (!string.IsNullOrWhiteSpace(error))
            {
                order.ErrorMessage = error;
                return false;
            }

            try
            {
                order.ErrorMessage = string.Empty;
                // Brackets turn the single order into a one-element JSON array. The post body also
                // carries the account from Helper.GetAccountPwd and the createOrder action.
                string postData = Helper.CreatePostData(Helper.GetAccountPwd(), "[" + GetOrderJson(order) + "]", "createOrder");
                using (WebClient wc = new WebClient())
                {
                    string resultXml = Encoding.UTF8.GetString(wc.UploadData(Helper.Uri, "POST", Encoding.UTF8.GetBytes(postData)));
                    // The reply is treated as XML text and the regex takes the content between
                    // <return> tags, which must contain no '>'. Without a match, the whole reply
                    // is thrown and ends up as the order's message.
                    Match match = Regex.Match(resultXml, "<return>([^>]+)</return>");
                    if (!match.Success)
                        throw new Exception(resultXml);

                    // Only the first array item is examined, because both branches return. An
                    // empty array falls through to return false with an empty ErrorMessage.
                    foreach (JObject item in JArray.Parse(match.Groups[1].ToString()))
                    {
                        // An item whose statue is error has each errorCode translated by
                        // Helper.GetErrorMsgByCode, one message per line.
                        if (item.Value<string>("statue") == "error")
                        {
                            order.ErrorMessage = string.Join(Environment.NewLine, item["errorCode"].Select(c => Helper.GetErrorMsgByCode(c.ToString())));
                            return false;
                        }

                        // Value and weight are summed per unit times Count. For example, products
                        // with DelcareValue 5, Count 2 and DelcareValue 3, Count 1 give 13. The
                        // last field joins orderId and the channel Key with '|'.
                        string orderId = item.Value<string>("orderId");
                        // 打印标签时按“订单号|发货产品”取同一渠道的订单
                        order.Source.NewLogistics = new LogisticsResult2(item.Value<string>("trackingNumber"), order.ShipmentId.Name,
                            order.ContainProduct.Sum(p => p.DelcareValue * p.Count), order.ContainProduct.Sum(p => p.Weigth * p.Count),
                            orderId + "|" + order.ShipmentId.Key);
                        order.IsSubmitted = true;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parsing and null-reference failures inside the try all end here: the
                // message is shown on the order and false is returned.
                order.ErrorMessage = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Property names of the anonymous object become the JSON keys of the request.
        /// PaymentTypeId and PackTypeId are read through Value, so a missing selection throws, and
        /// submit's catch reports it.
        /// </summary>
        private string GetOrderJson(SzyysOrder order)
        {
            var json = new
            {
                shipmentId = order.ShipmentId.Key,
                countryIso = order.CountryIso,
                customerCode = order.CustomerCode,
                paymentTypeId = order.PaymentTypeId.Value,
                packTypeId = order.PackTypeId.Value,
                note = order.Note,
                recipients = order.Recipients,
                addr1 = order.Addr1,
                addr2 = order.Addr2,
                city = order.City,
                state = order.State,
                zip = order.Zip,
                tel = order.Tel,
                phone = order.Phone,
                email = order.Email,
                sender = new
                {
                    contact = Address.SendContact,
                    company = Address.SendCompany,
                    tel = Address.SendTel,
                    mobile = Address.SendMobile,
                    country = Address.SendCountry,
                    province = Address.SendProvince,
                    city = Address.SendCity,
                    county = Address.SendCounty,
                    address = Address.SendAddress,
                    zip = Address.SendPostCode
                },
                goods = order.ContainProduct.Select(p => new
                {
                    enName = p.EnName,
                    cnName = p.CnName,
                    hsCode = p.HsCode,
                    count = p.Count,
                    unit = p.Unit,
                    weight = p.Weigth,
                    declareValue = p.DelcareValue,
                    origin = p.Origin,
                    description = p.Description,
                    taxationId = p.TaxationID,
                    sku = p.Sku
                }).ToArray()
            };
            return JsonConvert.SerializeObject(json);
        }
    }
}
