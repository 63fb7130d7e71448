/*
 * Runs a dialog in which each logistics channel among the orders is given a sender and a pick-up
 * address chosen from the seller's online address lists. The nested view model builds one row per
 * channel, parses the addresses set up for that channel from its OtherChannelRemark JSON, and
 * preselects candidates that match them exactly. Refresh fetches the lists again and rebuilds the
 * rows in a callback. On OK, each row must have both selections. Then Helper.SmtAddressIdDic is
 * cleared and MappingWaysExts fills it with order id to address-id pairs. The dialog closes with
 * true only when every step passes.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SoldaLio
{
    /// <summary>
    /// SmtAddress.xaml 的交互逻辑
    /// </summary>
    public partial class SmtAddress : BaseWindow
    {
        /// <summary>
        /// Assigned once in the constructor and used as the DataContext, so the buttons and the
        /// bindings work on the same instance.
        /// </summary>
        ViewModel vm ;
        public SmtAddress(WarehouseAddressInfo address, Dictionary<int, List<GtaOrder>> orderDic)
        {
            InitializeComponent();
            this.DataContext = vm = new ViewModel(address, orderDic);
        }
        /// <summary>
        /// Starts the reload of seller addresses; the rows are rebuilt later by the view model's
        /// callback, not inside this handler.
        /// </summary>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            vm.RefreshSellerAddresses();
        }

        /// <summary>
        /// Hands the seller address-list page to WebUtility.OpenUrl so the user can edit addresses
        /// online before refreshing.
        /// </summary>
        private void Open_Click(object sender, RoutedEventArgs e)
        {
            WebUtility.OpenUrl("http://ilogistics.aliexpress.com/address/addressList.htm");
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and returns false to the
            // caller.
            this.DialogResult = false;
        }

        /// <summary>
        /// The checks run in a fixed order: missing selections first, then the mapping, so
        /// MappingWaysExts can rely on SenderAddr and PickUpAddr being non-null.
        /// </summary>
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            string error = string.Empty;
            foreach (var item in vm.AddrDatas)
            {
                // Each row's Error already joins its own messages with new lines; messages from
                // different rows are appended with no separator.
                error += item.AddrData.Error;
            }
            if (!string.IsNullOrWhiteSpace(error))
            {
                MessageBoxHelper.ShowDialogMessage(error);
                return;
            }

            //清空上一条记录
            if (Helper.SmtAddressIdDic != null && Helper.SmtAddressIdDic.Count > 0)
            {
                // Must run before MappingWaysExts, which only adds order ids not yet present;
                // stale entries from an earlier run would otherwise be kept instead of the new
                // address ids.
                Helper.SmtAddressIdDic.Clear();
            }
            if (!vm.MappingWaysExts()) return;

            this.DialogResult = true;
        }

        class ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// Collects the address mismatches found during one MappingWaysExts run; it is cleared
            /// at the start of each run and passed to ShowErrorMatchAddr.
            /// </summary>
            List<GtaErrorMatchAddr> errorMatchAddrList = new List<GtaErrorMatchAddr>();
            /// <summary>
            /// Maps channel id to the orders sent on that channel; used both to build the rows and
            /// to find the orders whose address ids are recorded.
            /// </summary>
            Dictionary<int, List<GtaOrder>> _orderDic;
            public ViewModel(WarehouseAddressInfo address, Dictionary<int, List<GtaOrder>> orderDic)
            {
                _orderDic = orderDic;
                this.InitViewModel(address, orderDic);
            }
            /// <summary>
            /// 初始化VM绑定
            /// </summary>
            /// <param name="address"></param>
            public void InitViewModel(WarehouseAddressInfo address)
            {
                try
                {
                    this.InitViewModel(address, _orderDic);
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowDialogMessage(ex.Message);
                }
            }

            bool _isWaitting;
            /// <summary>
            /// IsWaitting and WaitMessage are set when a refresh starts and reset in
            /// DefaultCallBack on both the error and the success path.
            /// </summary>
            public bool IsWaitting
            {
                get { return _isWaitting; }
                set
                {
                    if (_isWaitting != value)
                    {
                        _isWaitting = value;
                        this.OnPropertyChanged("IsWaitting");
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
                        this.OnPropertyChanged("WaitMessage");
                    }
                }
            }

            /// <summary>
            /// Builds one row per dictionary entry and takes the channel from the first order in
            /// each list, so an empty list throws ArgumentOutOfRangeException. Every row gets the
            /// same candidate sender and pick-up arrays from the address argument. Replacing
            /// AddrDatas drops any selections made earlier, and DefaultMatch then sets the
            /// preselections again.
            /// </summary>
            private void InitViewModel(WarehouseAddressInfo address, Dictionary<int, List<GtaOrder>> orderDic)
            {
                var source = new List<GtaLocalChannel>();
                foreach (var item in orderDic)
                {
                    var model = new GtaLocalChannel();
                    model.AddrData = new SmtAddressModel();
                    model.AddrData.Channel = item.Value[0].Channel;
                    model.AddrData.PickUpAddrs = address.PickUpAddress;
                    model.AddrData.SenderAddrs = address.SenderAddreaa;
                    source.Add(model);
                }
                this.AddrDatas = source.ToArray();
                DefaultMatch();
            }

            public void RefreshSellerAddresses()
            {
                IsWaitting = true;
                WaitMessage = "正在同步地址信息...";

                // Passes the fetch method, its true argument and DefaultCallBack to ThreadProxy;
                // the rows change only when the callback receives a WarehouseAddressInfo.
                ThreadProxy.Execute<bool, WarehouseAddressInfo>(new SmtOnlineDeliveryApi().GetLogisticsSellerAddresses, true, DefaultCallBack);
            }

            /// <summary>
            /// Clears the waiting state before anything else, so an error still resets it. A result
            /// that is not a WarehouseAddressInfo leaves the current rows unchanged.
            /// </summary>
            private void DefaultCallBack(ThreadProxyCallbackResult result)
            {
                IsWaitting = false;
                WaitMessage = string.Empty;
                if (result.HasError)
                {
                    MessageBoxHelper.ShowDialogMessage(result.Error.Message);
                    return;
                }
                var address = result.Result as WarehouseAddressInfo;
                if (address != null)
                {
                    InitViewModel(address);
                }
            }

            /// <summary>
            /// 默认匹配地址
            /// </summary>
            void DefaultMatch()
            {
                foreach (var item in AddrDatas)
                {
                    var waysAddress = DeserializeStringJson(item.AddrData.Channel.OtherChannelRemark);
                    //揽件人
                    if (waysAddress.PickUpAddress != null && waysAddress.PickUpAddress.Length == 1)
                    {
                        item.AddrData.PickUpAddr = DefaultMatchAddr(item.AddrData.PickUpAddrs, waysAddress.PickUpAddress[0]);
                    }
                    //寄件人
                    if (waysAddress.SenderAddreaa != null && waysAddress.SenderAddreaa.Length == 1)
                    {
                        item.AddrData.SenderAddr = DefaultMatchAddr(item.AddrData.SenderAddrs, waysAddress.SenderAddreaa[0]);
                    }
                }
            }
            /// <summary>
            /// 默认匹配渠道地址
            /// </summary>
            /// <param name="address"></param>
            /// <param name="pickUp"></param>
            /// <returns></returns>
            private Address DefaultMatchAddr(Address[] address, Address pickUp)
            {
                if (address == null || address.Length < 1)
                {
                    return null;
                }
                Address findUp = null;
                for (int i = 0; i < address.Length; i++)
                {
                    if (AddressMatch(address[i], pickUp))
                    {
                        findUp = address[i];
                        break;
                    }
                }

                return findUp;
            }

            #region INotifyPropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion

            GtaLocalChannel[] _addrDatas;
            public GtaLocalChannel[] AddrDatas
            {
                get { return _addrDatas; }
                set
                {
                    if (_addrDatas != value)
                    {
                        _addrDatas = value;
                        OnPropertyChanged("AddrDatas");
                    }
                }
            }

            /// <summary>
            /// 验证地址是否通过
            /// </summary>
            public bool MappingWaysExts()
            {
                if (errorMatchAddrList != null && errorMatchAddrList.Count > 0)
                {
                    errorMatchAddrList.Clear();
                }
                bool result = true;
                foreach (var item in AddrDatas)
                {
                    var waysAddress = DeserializeStringJson(item.AddrData.Channel.OtherChannelRemark);
                    //寄件人
                    var sendArr = waysAddress?.SenderAddreaa;
                    if (sendArr == null || sendArr.Length < 1)
                    {
                        MessageBoxHelper.ShowDialogMessage(string.Format("渠道名称为{0}速卖通线上发货上门揽件地址不能为空，请联系物流公司进行设置",
                            item.AddrData.Channel.ChannelName));
                        return false;
                    }
                    if (!AddressMatch(sendArr, item.AddrData.SenderAddr, item.AddrData.Channel.ChannelName, "寄件人"))
                    {
                        result = false;
                    }

                    //揽件人
                    var pickArr = waysAddress?.PickUpAddress;
                    if (pickArr == null || pickArr.Length < 1)
                    {
                        MessageBoxHelper.ShowDialogMessage(string.Format("渠道名称为{0}速卖通线上发货上门揽件地址不能为空，请联系物流公司进行设置",
                            item.AddrData.Channel.ChannelName));
                        return false;
                    }
                    if (!AddressMatch(pickArr, item.AddrData.PickUpAddr, item.AddrData.Channel.ChannelName, "揽件人"))
                    {
                        result = false;
                    }

                    //组织数据
                    if (result)
                    {
                        // The pair is stored as sender id, a dash, then pick-up id; sender 101 and
                        // pick-up 202 give "101-202".
                        string addressId = string.Join("-", new long[] {
                            item.AddrData.SenderAddr.AddressId,
                            item.AddrData.PickUpAddr.AddressId
                        });
                        List<GtaOrder> gtaOrderList = null;
                        if (_orderDic.TryGetValue(item.AddrData.Channel.ChannelId, out gtaOrderList))
                        {
                            List<string> orderIdList = new List<string>();
                            gtaOrderList.ForEach(t =>
                            {
                                // Each order is keyed by the largest OrderId among its products,
                                // using the default string comparison.
                                orderIdList.Add(t.ContainProduct.Max(p => p.OrderId));
                            });
                            foreach (var orderId in orderIdList)
                            {
                                // An order id already present keeps its first address pair; later
                                // rows with the same order id do not overwrite it.
                                if (!Helper.SmtAddressIdDic.ContainsKey(orderId))
                                {
                                    Helper.SmtAddressIdDic.Add(orderId, addressId);
                                }
                            }
                        }
                        else
                        {
                            MessageBoxHelper.ShowDialogMessage(string.Format("从物流字典中{0}获取订单列表失败", item.AddrData.Channel.ChannelName));
                            return false;
                        }
                    }
                }
                if (!result && ShowErrorMatchAddr.ShowWindow(errorMatchAddrList))
                {
                    RefreshSellerAddresses();
                }
                return result;
            }
            /// <summary>
            /// An empty or whitespace remark yields a WarehouseAddressInfo whose arrays stay null,
            /// which callers read as no addresses set up. Otherwise each of the two JSON lists,
            /// when present, is turned into an Address array; malformed JSON throws to the caller.
            /// </summary>
            private WarehouseAddressInfo DeserializeStringJson(string json)
            {
                WarehouseAddressInfo successeResult = new WarehouseAddressInfo();
                if (string.IsNullOrWhiteSpace(json))
                    return successeResult;
                var jsonObject = JsonConvert.DeserializeObject<JObject>(json);
                if (jsonObject["senderSellerAddressesList"] != null)
                {
                    JArray jarr = JArray.Parse(jsonObject["senderSellerAddressesList"].ToString());
                    if (jarr != null)
                    {
                        Address[] skuProperties = new Address[jarr.Count];
                        for (int i = 0; i < skuProperties.Count(); i++)
                        {
                            skuProperties[i] = new Address();
                            skuProperties[i].StreetAddress = jarr[i].Value<string>("streetAddress");
                            skuProperties[i].Phone = jarr[i].Value<string>("phone");
                            skuProperties[i].Postcode = jarr[i].Value<string>("postcode");
                            skuProperties[i].TrademanageId = jarr[i].Value<string>("trademanageId");
                            skuProperties[i].AddressId = jarr[i].Value<long>("addressId");
                            skuProperties[i].City = jarr[i].Value<string>("city");
                            skuProperties[i].Country = jarr[i].Value<string>("country");
                            // isDefault is read as a number, and only the value 1 marks the
                            // default address.
                            skuProperties[i].IsDefault = jarr[i].Value<int>("isDefault") == 1;
                            skuProperties[i].Email = jarr[i].Value<string>("email");
                            skuProperties[i].County = jarr[i].Value<string>("county");
                            skuProperties[i].Name = jarr[i].Value<string>("name");
                            skuProperties[i].Province = jarr[i].Value<string>("province");
                            skuProperties[i].IsNeedToUpdate = jarr[i].Value<bool>("isNeedToUpdate");
                        }
                        successeResult.SenderAddreaa = skuProperties;
                    }
                }
                if (jsonObject["pickupSellerAddressesList"] != null)
                {
                    JArray jarr = JArray.Parse(jsonObject["pickupSellerAddressesList"].ToString());
                    if (jarr != null)
                    {
                        Address[] skuProperties = new Address[jarr.Count];
                        for (int i = 0; i < skuProperties.Count(); i++)
                        {
                            skuProperties[i] = new Address();
                            skuProperties[i].StreetAddress = jarr[i].Value<string>("streetAddress");
                            skuProperties[i].Phone = jarr[i].Value<string>("phone");
                            skuProperties[i].Postcode = jarr[i].Value<string>("postcode");
                            skuProperties[i].TrademanageId = jarr[i].Value<string>("trademanageId");
                            skuProperties[i].AddressId = jarr[i].Value<long>("addressId");
                            skuProperties[i].City = jarr[i].Value<string>("city");
                            skuProperties[i].Country = jarr[i].Value<string>("country");
                            skuProperties[i].IsDefault = jarr[i].Value<int>("isDefault") == 1;
                            skuProperties[i].Email = jarr[i].Value<string>("email");
                            skuProperties[i].County = jarr[i].Value<string>("county");
                            skuProperties[i].Name = jarr[i].Value<string>("name");
                            skuProperties[i].Province = jarr[i].Value<string>("province");
                            skuProperties[i].IsNeedToUpdate = jarr[i].Value<bool>("isNeedToUpdate");
                        }
                        successeResult.PickUpAddress = skuProperties;
                    }
                }
                return successeResult;
            }

            /// <summary>
            /// 格式化地址
            /// </summary>
            /// <param name="pickUpAddress"></param>
            /// <returns></returns>
            private string AddressFormat(Address pickUpAddress)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("揽件人:{0}\t", pickUpAddress.Name);
                sb.AppendFormat("邮编:{0}\t", pickUpAddress.Postcode);
                sb.AppendFormat("国家:{0}\t", pickUpAddress.Country);
                sb.AppendFormat("省份:{0}\t", pickUpAddress.Province);
                sb.AppendFormat("城市:{0}\t\r\n", pickUpAddress.City);
                sb.AppendFormat("区县:{0}\t", pickUpAddress.County);
                sb.AppendFormat("街道:{0}\t\r\n", pickUpAddress.StreetAddress);
                sb.AppendFormat("电话:{0}\t", pickUpAddress.GetPhoneOrMobile());
                return sb.ToString();
            }

            /// <summary>
            /// 匹配地址
            /// </summary>
            /// <param name="dicAddr"></param>
            /// <param name="crrShopAddr"></param>
            /// <returns></returns>
            private bool AddressMatch(Address[] dicAddr, Address crrShopAddr,
                string channelName, string sendOrPick = null)
            {
                bool result = false;
                if (string.IsNullOrWhiteSpace(sendOrPick))
                {
                    for (int i = 0; i < dicAddr.Length; i++)
                    {
                        if (AddressMatch(dicAddr[i], crrShopAddr))
                        {
                            result = true;
                            break;
                        }
                    }
                }
                else
                {
                    GtaErrorMatchAddr errorMatchAddr = null;
                    for (int i = 0; i < dicAddr.Length; i++)
                    {
                        if (AddressMatch(dicAddr[i], crrShopAddr, out errorMatchAddr))
                        {
                            result = true;
                            break;
                        }
                    }
                    if (!result && errorMatchAddr != null)
                    {
                        // The label is added to the channel name, so channel A checked as sender
                        // is reported as "A(寄件人)".
                        errorMatchAddr.ChannelName = string.Format("{0}({1})", channelName, sendOrPick);
                        errorMatchAddrList.Add(errorMatchAddr);
                    }
                }
                return result;
            }
            /// <summary>
            /// 匹配寄件地址
            /// </summary>
            /// <param name="dicAddr"></param>
            /// <param name="crrShopAddr"></param>
            /// <returns></returns>
            private bool AddressMatch(Address dicAddr, Address crrShopAddr,
                out GtaErrorMatchAddr errorMatchAddr)
            {
                errorMatchAddr = new GtaErrorMatchAddr();
                bool result = true;
                var dic= string.Format("{0} {1} {2} {3}",
                    dicAddr.Province.Trim(), dicAddr.City.Trim(), dicAddr.County.Trim(),
                    dicAddr.StreetAddress.Trim());
                var crr= string.Format("{0} {1} {2} {3}",
                    crrShopAddr.Province.Trim(), crrShopAddr.City.Trim(), crrShopAddr.County.Trim(),
                    crrShopAddr.StreetAddress.Trim());

                if (errorMatchAddr.CorrectSenderAddr == null)
                {
                    errorMatchAddr.CorrectSenderAddr = new RightOrErrorAddr();
                }
                if (errorMatchAddr.ErrorSenderAddr == null)
                {
                    errorMatchAddr.ErrorSenderAddr = new RightOrErrorAddr();
                }

                if (string.Compare(dicAddr.Name.Trim(), crrShopAddr.Name.Trim()) != 0)
                {
                    errorMatchAddr.ErrorSenderAddr.IsContactNameError = true;
                    result = false;
                }
                if (string.Compare(dic, crr) != 0)
                {
                    errorMatchAddr.ErrorSenderAddr.IsAddrError = true;
                    result = false;
                }
                if (string.Compare(dicAddr.GetPhoneOrMobile(), crrShopAddr.GetPhoneOrMobile()) != 0)
                {
                    errorMatchAddr.ErrorSenderAddr.IsTelError = true;
                    result = false;
                }
                if (string.Compare(dicAddr.Postcode.Trim(), crrShopAddr.Postcode.Trim()) != 0)
                {
                    errorMatchAddr.ErrorSenderAddr.IsZIPError = true;
                    result = false;
                }

                if (!result)
                {
                    errorMatchAddr.CorrectSenderAddr.ContactName = dicAddr.Name.Trim();
                    errorMatchAddr.ErrorSenderAddr.ContactName = crrShopAddr.Name.Trim();
                    errorMatchAddr.CorrectSenderAddr.Address = dic;
                    errorMatchAddr.ErrorSenderAddr.Address = crr;
                    errorMatchAddr.CorrectSenderAddr.Tel = dicAddr.GetPhoneOrMobile().Trim();
                    errorMatchAddr.ErrorSenderAddr.Tel = crrShopAddr.GetPhoneOrMobile().Trim();
                    errorMatchAddr.CorrectSenderAddr.ZIP = dicAddr.Postcode.Trim();
                    errorMatchAddr.ErrorSenderAddr.ZIP = crrShopAddr.Postcode.Trim();
                }
                return result;
            }

            /// <summary>
            /// 匹配寄件地址
            /// </summary>
            /// <param name="dicAddr"></param>
            /// <param name="crrShopAddr"></param>
            /// <returns></returns>
            private bool AddressMatch(Address dicAddr, Address crrShopAddr)
            {
                if (string.Compare(dicAddr.City.Trim(), crrShopAddr.City.Trim()) != 0)
                    return false;
                if (string.Compare(dicAddr.Country.Trim(), crrShopAddr.Country.Trim()) != 0)
                    return false;
                if (string.Compare(dicAddr.County.Trim(), crrShopAddr.County.Trim()) != 0)
                    return false;
                if (string.Compare(dicAddr.Name.Trim(), crrShopAddr.Name.Trim()) != 0)
                    return false;
                if (string.Compare(dicAddr.GetPhoneOrMobile(), crrShopAddr.GetPhoneOrMobile()) != 0)
                    return false;
                if (string.Compare(dicAddr.Postcode.Trim(), crrShopAddr.Postcode.Trim()) != 0)
                    return false;
                if (string.Compare(dicAddr.Province.Trim(), crrShopAddr.Province.Trim()) != 0)
                    return false;
                if (string.Compare(dicAddr.StreetAddress.Trim(), crrShopAddr.StreetAddress.Trim()) != 0)
                    return false;
                return true;
            }
        }
    }
}
