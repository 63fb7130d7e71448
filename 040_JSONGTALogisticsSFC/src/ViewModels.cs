/*
 * Loads the recipient countries and shipping channels from a remote XML service, matches them to
 * the given logistics orders, and posts each order as a SOAP request. The constructor starts a
 * background chain: LoadCountrys builds Orders from Source, GetCoutryCallback then starts
 * GetLogisticsWays, and GetLogisticsWayCallback sets Channels and runs MatchCountry and
 * MappingWays. If either step fails with UnlicensedException and the user logs in again, the chain
 * restarts from LoadCountrys. The Countrys, Channels, Address and Orders state is shared by
 * matching, validation and getPostData, so Submit only works after the chain and GetAddress have
 * run. IsWaiting and WaitMessage are set around each remote call so the window can show progress.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Net;
using System.Security;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System.Text;
using JSON.GTA.Logistics.SFC.Service;
using System.Xml;
using JSON.GTA.BLL;

namespace JSON.GTA.Logistics.SFC
{
    /// <summary>
    /// Binding source for the order-creation window, owned by a CreateOrder window whose
    /// DialogResult it sets to false to close it on fatal errors.
    /// </summary>
    public class ViewModels : INotifyPropertyChanged
    {
        #region notifyproptry

        /// <summary>
        /// Backing delegate for PropertyChanged; NonSerialized keeps subscriber lists out of binary
        /// serialization of this object.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached; every property setter
        /// below calls this after storing a changed value.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region properties
        /// <summary>
        /// Window that opened this view model; used as the owner of dialogs and closed through
        /// DialogResult when loading fails.
        /// </summary>
        private readonly CreateOrder _owner;
        private bool _isWaiting;
        /// <summary>
        /// WPF端需要
        /// </summary>
        public bool IsWaiting
        {
            get { return _isWaiting; }
            set
            {
                // Raises the notification only on a real change, so setting true twice from nested
                // calls does not fire twice.
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    OnPropertyChanged("IsWaiting");
                }
            }
        }

        private string _waitMessage;

        /// <summary>
        /// WPF端需要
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

        /// <summary>
        /// Shop the orders came from; passed to LogisticsHelper.Mapping so shipping-way mappings
        /// are looked up per shop type.
        /// </summary>
        public ShopType ShopType { get; private set; }
        /// <summary>
        /// Original orders as handed to the constructor; Orders wraps each one in an SFCOrder, and
        /// MappingWays still reads the old shipping way from here.
        /// </summary>
        public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }


        private ObservableCollection<SFCOrder> orders;
        public ObservableCollection<SFCOrder> Orders
        {
            get { return orders; }
            set
            {
                if (orders != value)
                {
                    orders = value;
                    OnPropertyChanged("Orders");
                }
            }
        }

        /// <summary>
        /// Cache for the Countrys property; stays null until the first successful fetch.
        /// </summary>
        private country[] _countrys;
        /// <summary>
        /// Passes through the static table held by SFCOrder, so every instance offers the same
        /// remote-confirm choices; the chosen key is sent as isRemoteConfirm.
        /// </summary>
        public Dictionary<int, string> RemoteConfirms
        {
            get
            {
                return SFCOrder.RemoteConfirms;
            }

        }
        #endregion
        #region ctror

        public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = owner;
            ShopType = type;
            Source = datas;
            // Loading runs through ThreadProxy with GetCoutryCallback as its completion handler;
            // nothing further is loaded until that callback runs.
            ThreadProxy.Execute(LoadCountrys, datas, GetCoutryCallback);
        }
        #endregion
        #region 数据加载
        /// <summary>
        /// Completion handler for LoadCountrys. An UnlicensedException offers a new login and
        /// restarts loading on success; other errors are shown and close the owner. A false result,
        /// meaning login validation failed, also closes the owner, and success moves on to loading
        /// shipping channels.
        /// </summary>
        private void GetCoutryCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                if (obj.Error is UnlicensedException)
                {
                    // If the user declines this prompt, nothing else happens and the window stays
                    // open with whatever was loaded.
                    if (MessageBoxHelper.ConfirmYesNo("有可能授权信息输入有误，是否重新输入？"))
                    {
                        var result = new LoginWindow().ShowDialog();
                        if (result != null && result.Value)
                        {
                            //重新获取国别
                            ThreadProxy.Execute(LoadCountrys, Source, GetCoutryCallback);
                            return;
                        }
                        else
                        {
                            // IsOpen is checked first so DialogResult is only set on a window
                            // still shown.
                            if (_owner.IsOpen())
                                _owner.DialogResult = false;
                        }
                    }
                }
                else
                {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                    if (_owner.IsOpen())
                        _owner.DialogResult = false;
                }
            }
            else
            {
                // A false result means Helper.ValidationLogin refused; any other result, including
                // true, continues the chain.
                if (obj.Result is bool && !((bool)obj.Result))
                {
                    if (_owner.IsOpen())
                        _owner.DialogResult = false;
                }
                else
                {
                    // Shipping channels are fetched only after countries, so MatchCountry and
                    // MappingWays in the next callback can rely on both Orders and Countrys.
                    ThreadProxy.Execute(GetLogisticsWays, GetLogisticsWayCallback);
                }

            }
        }

        /// <summary>
        /// 加载国别数据
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        private bool LoadCountrys(ReadOnlyCollection<LogisticsOrder2> datas)
        {
            // Reading Countrys below may trigger the first remote call, so the busy flag covers
            // that fetch as well.
            IsWaiting = true;
            try
            {
                if (Helper.ValidationLogin())
                {
                    #region 组织订单数据

                    var orders = new List<SFCOrder>();
                    foreach (var o in datas)
                    {
                        var order = new SFCOrder(o);
                        // Matches by exact English name, so a name differing only in case or
                        // spacing is treated as unknown here.
                        order.RecipientCountry = Countrys.Where(p => p.enName == o.Receiver.Country.NameEN).Select(s => s).FirstOrDefault();
                        if (order.RecipientCountry == null)
                        {
                            // Unknown countries get a new country object holding only the source
                            // name, so the order keeps its name while MatchCountry can still tell
                            // it apart from the entries in Countrys.
                            var country = new Service.country();
                            country.enName = o.Receiver.Country.NameEN;
                            order.RecipientCountry = country;
                        }
                        orders.Add(order);

                    }

                    // Orders is replaced as a whole so the binding sees one change notification
                    // instead of one per order.
                    Orders = new ObservableCollection<SFCOrder>(orders);

                    #endregion
                    return true;
                }
                return false;
            }
            finally { IsWaiting = false; WaitMessage = string.Empty; }
        }

        /// <summary>
        /// Fetches the country list once and caches it; because the cache is only assigned after
        /// parsing succeeds, a failed fetch is retried the next time the property is read.
        /// </summary>
        public country[] Countrys
        {
            get
            {
                if (_countrys == null)
                {
                    try
                    {
                        using (var wc = new WebClient())
                        {
                            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                            var result = Encoding.UTF8.GetString(wc.UploadData(Helper.SFCUrl, Encoding.UTF8.GetBytes(Helper.ReaquestCountryData("getCountriesRequest"))));
                            var xmldoc = new XmlDocument();
                            xmldoc.LoadXml(result);
                            // Expects the reply as envelope, body, response element, with one
                            // child per country; each child's enName attribute becomes a country.
                            var nodelist = xmldoc.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes;
                            var countrylist = new List<country>();
                            foreach (XmlNode node in nodelist)
                            {
                                countrylist.Add(new country()
                                {
                                    enName = node.GetAttributeValue("enName")
                                });
                            }
                            _countrys = countrylist.ToArray();
                        }
                    }
                    catch (WebException ex)
                    {
                        // With no response at all, for example on a connection failure, the
                        // original exception propagates unchanged.
                        if (ex.Response == null)
                            throw;
                        var stream = ex.Response.GetResponseStream();
                        var result = new StreamReader(stream, Encoding.UTF8).ReadToEnd();

                        // An error reply with a body is shown to the user and turned into
                        // UnlicensedException, which the callbacks answer by offering a new login.
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            throw ex;
                        }
                        else
                        {
                            MessageBoxHelper.ShowMessage(result);
                            throw new UnlicensedException("授权信息有误");
                        }

                    }

                }
                return _countrys;
            }
        }

        /// <summary>
        /// Posts a ship-types request to the same endpoint as the country fetch and turns each
        /// returned node's attributes into a shiptype; it uses the same XML path and the same
        /// WebException handling as Countrys.
        /// </summary>
        private shiptype[] GetLogisticsWays()
        {
            IsWaiting = true;
            WaitMessage = Lang.LoadingShippingWays;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    var result = Encoding.UTF8.GetString(wc.UploadData(Helper.SFCUrl, Encoding.UTF8.GetBytes(Helper.ReaquestCountryData("getShipTypesRequest"))));
                    var xmldoc = new XmlDocument();
                    xmldoc.LoadXml(result);
                    var nodelist = xmldoc.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes;
                    var shiptypelist = new List<Service.shiptype>();
                    foreach (XmlNode node in nodelist)
                    {
                        //循环Xml数据为实体赋值
                        shiptypelist.Add(new Service.shiptype()
                          {
                              cn_name = node.GetAttributeValue("cn_name"),
                              deliverytime = node.GetAttributeValue("deliverytime"),
                              en_name = node.GetAttributeValue("en_name"),
                              iftracking = node.GetAttributeValue("iftracking"),
                              is_weight = node.GetAttributeValue("is_weight"),
                              method_code = node.GetAttributeValue("method_code")
                          });
                    }
                    // Nothing is cached here; each call makes a new request.
                    return shiptypelist.ToArray();
                }

            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    throw;
                var stream = ex.Response.GetResponseStream();
                var result = new StreamReader(stream, Encoding.UTF8).ReadToEnd();

                if (string.IsNullOrWhiteSpace(result))
                {
                    throw ex;
                }
                else
                {
                    MessageBoxHelper.ShowMessage(result);
                    throw new UnlicensedException("授权信息有误");
                }
            }
            finally
            {
                IsWaiting = false; WaitMessage = string.Empty;
            }
        }


        /// <summary>
        /// Completion handler for GetLogisticsWays. It mirrors GetCoutryCallback for errors, but a
        /// successful new login restarts from LoadCountrys so countries and orders are rebuilt as
        /// well.
        /// </summary>
        private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                if (obj.Error is UnlicensedException)
                {
                    if (MessageBoxHelper.ConfirmYesNo("有可能授权信息输入有误，是否重新输入？"))
                    {
                        var result = new LoginWindow().ShowDialog();
                        if (result != null && result.Value)
                        {
                            //重新获取国别
                            ThreadProxy.Execute(LoadCountrys, Source, GetCoutryCallback);
                            return;
                        }
                        else
                        {
                            if (_owner.IsOpen())
                                _owner.DialogResult = false;
                        }
                    }
                }
                else
                {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                    if (_owner.IsOpen())
                        _owner.DialogResult = false;
                }
            }
            else
            {
                // A null array closes the owner at once without checking IsOpen.
                var temp = (shiptype[])obj.Result;
                if (temp == null)
                {
                    _owner.DialogResult = false;
                    return;
                }
                // Channels must be set before MappingWays, which reads it.
                Channels = new ReadOnlyCollection<shiptype>(temp);

                //下面开始匹配国别和物流方式
                MatchCountry(false);
                MappingWays();
            }
        }

        /// <summary>
        /// Opens the CountryMapping dialog for every order whose country is not an entry of
        /// Countrys, then swaps in the chosen country. With isManual true and nothing left to
        /// match, the user is told so instead.
        /// </summary>
        public void MatchCountry(bool isManual)
        {
            var maps = new List<SFCCountryMapping>();
            var mapedOrders = new List<SFCOrder>();
            foreach (var order in Orders)
            {
                // Orders whose country came from Countrys in LoadCountrys are skipped; the
                // placeholders created there are the ones collected.
                if (Countrys.Contains(order.RecipientCountry))
                {
                    continue;
                }
                else
                {
                    mapedOrders.Add(order);
                    // Two orders with the same unknown name add two entries with the same Source;
                    // the lookup below uses the first.
                    maps.Add(new SFCCountryMapping(order.RecipientCountry.enName));
                }
            }
            if (maps.Count > 0)
            {
                // The list is passed by ref so the dialog can fill in each entry's Target.
                var countryMapping = new CountryMapping(ref maps, Countrys) { Owner = _owner };
                var re = countryMapping.ShowDialog();
                if (re != null && re.Value)
                {
                    foreach (var order in mapedOrders)
                    {
                        // Looks up the entry for this order's source name and takes the target the
                        // user picked, then finds the country in Countrys with that English name.
                        // For example, an order for "USA" mapped to "United States" gets the
                        // Countrys entry whose enName is "United States".
                        var cr = maps.FirstOrDefault(i => i.Source == order.RecipientCountry.enName).Target;
                        order.RecipientCountry = Countrys.FirstOrDefault(p => p.enName == cr.enName);
                    }
                }
            }
            else if (isManual)
            {
                MessageBoxHelper.ShowMessage("国家全部匹配成功，无需手动对应。");
            }
        }

        /// <summary>
        /// 匹配物流方式
        /// </summary>
        public void MappingWays()
        {
            //匹配物流方式
            var helper = new LogisticsHelper();
            // Sends the distinct old shipping ways from Source and the Chinese channel names; the
            // helper returns a lookup from old way to channel name, or null when no mapping is
            // produced, in which case no order is changed.
            var re = helper.Mapping(ShopType, LogisticsCompany.SFC, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(),
                Channels.Select(c => c.cn_name).ToArray(), true);
            if (re != null)
            {
                foreach (var order in Orders)
                {
                    // First throws InvalidOperationException when the mapped name equals no
                    // channel's cn_name, so the returned names must come from the list sent in.
                    order.ShippingMethod = Channels.First(p => p.cn_name == re[order.Source.OldLogistics.ShippingWay]);
                }
            }

        }

        private ReadOnlyCollection<shiptype> _channels;
        public ReadOnlyCollection<shiptype> Channels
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
        /// Sender details written into every request by getPostData; null until GetAddress runs.
        /// </summary>
        public SendAddressInfo Address { get; private set; }

        /// <summary>
        /// Copies the current shop's default sender address into a new Address. When the shop has
        /// none, Address is an empty SendAddressInfo whose fields are null and are posted as empty
        /// elements. SendCompany is never filled here.
        /// </summary>
        public void GetAddress()
        {
            var defaultAddress = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
            Address = new SendAddressInfo();
            if (defaultAddress != null)
            {
                Address.SendCity = defaultAddress.City;
                Address.SendAddress = defaultAddress.Address;
                Address.SendContact = defaultAddress.Name;
                Address.SendCountry = defaultAddress.Country;
                Address.SendPostCode = defaultAddress.Zip;
                Address.SendProvince = defaultAddress.Province;
                Address.SendTel = defaultAddress.Tel;
                Address.SendMobile = defaultAddress.Mobile;
            }

        }

        #endregion
        #region command

        /// <summary>
        /// Wraps a single submission in the busy flag; the flag is cleared even when submit throws.
        /// </summary>
        public bool Submit(SFCOrder order)
        {
            IsWaiting = true;
            try
            {
                return submit(order);
            }
            finally
            {
                IsWaiting = false;
            }
        }

        /// <summary>
        /// 单个订单提交远程确认的方法，传入多个订单，但实际上只能传入一个订单（因为后台是逐条提交） 
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        public bool Submit(SFCOrder[] orders)
        {
            // Starts false, so an empty array returns false.
            var re = false;
            IsWaiting = true;
            try
            {
                foreach (var order in orders)
                {
                    // Each order overwrites re, so the return value reflects only the last order;
                    // earlier failures are visible only through their ErrorMessage.
                    re = submit(order);
                }
            }
            finally
            {
                IsWaiting = false;
            }
            return re;
        }

        /// <summary>
        /// Validates and posts one order. An order already marked submitted returns true with no
        /// request, so re-running a batch does not send it twice. Failures are reported through
        /// order.ErrorMessage and a false result, except an empty error reply, which throws
        /// NotFoundServiceException.
        /// </summary>
        private bool submit(SFCOrder order)
        {
            if (!order.IsSubmitted)
            {
                #region 验证订单信息
                // The order's own validation error wins; product errors are checked only when the
                // order itself is valid, and only the first failing product is reported.
                var error = order.Error;
                if (string.IsNullOrWhiteSpace(error))
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        if (!string.IsNullOrWhiteSpace(product.Error))
                        {
                            error = product.Error;
                            break;
                        }
                    }
                }
                #endregion

                if (string.IsNullOrWhiteSpace(error))
                {
                    try
                    {
                        using (var wc = new WebClient())
                        {

                            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                            var result = Encoding.UTF8.GetString(wc.UploadData(Helper.SFCUrl, Encoding.UTF8.GetBytes(getPostData(order))));
                            var xmlDocument = new XmlDocument();
                            xmlDocument.LoadXml(result);
                            var orderActionStatus = xmlDocument.GetElementInnerText("orderActionStatus");
                            // "Y" in orderActionStatus marks acceptance; any other value is a
                            // rejection explained in the note element.
                            if (orderActionStatus == "Y")
                            {
                                var trackingNumber = xmlDocument.GetElementInnerText("trackingNumber");
                                var orderCode = xmlDocument.GetElementInnerText("orderCode");
                                if (string.IsNullOrWhiteSpace(trackingNumber))
                                {
                                    // When the reply has no tracking number the service's order
                                    // code is used as the tracking number instead.
                                    trackingNumber = orderCode;
                                }
                                // The result is stored on the source order so the caller can read
                                // it back.
                                order.Source.NewLogistics = new LogisticsResult2(trackingNumber, order.ShippingMethod.cn_name, (double)order.GoodsDeclareWorth, 
                                    order.Weight, orderCode, null, null, null);
                                order.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                order.ErrorMessage = xmlDocument.GetElementInnerText("note");
                            }
                        }
                    }
                    catch (WebException ex)
                    {
                        // No response means the request never got an answer; the exception message
                        // is stored and the order fails.
                        if (ex.Response == null)
                        {
                            order.ErrorMessage = ex.Message;
                            return false;
                        }
                        var stream = ex.Response.GetResponseStream();
                        var result = new StreamReader(stream, Encoding.UTF8).ReadToEnd();

                        if (string.IsNullOrWhiteSpace(result))
                        {
                            throw new NotFoundServiceException();
                        }
                        else
                        {
                            order.ErrorMessage = result;
                        }
                    }
                }
                else
                {
                    order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
                }
                return false;
            }
            return true;

        }
        #endregion
        #region helper
        /// <summary>
        /// Builds the SOAP addOrderRequest body by hand: header credentials, then sender and
        /// recipient fields, one goodsDetails block per product, and totals summed from the
        /// products. It reads Address, ShippingMethod and RecipientCountry, so all three must be
        /// set before it is called.
        /// </summary>
        public string getPostData(SFCOrder order)
        {
            // The credentials array is used out of order: element 2 is the userId, element 0 the
            // appKey and element 1 the token.
            var cusidAndToken = Helper.CusIdAndToken();

            StringBuilder postdata = new StringBuilder();
            postdata.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body><addOrderRequest xmlns=\"http://www.example.org/ShipRate/\"><HeaderRequest xmlns=\"\">");
            postdata.Append("<userId>" + EscapeXml(cusidAndToken[2]) + "</userId>");
            postdata.Append("<appKey>" + EscapeXml(cusidAndToken[0]) + "</appKey>");
            postdata.Append("<token>" + EscapeXml(cusidAndToken[1]) + "</token>");
            postdata.Append("</HeaderRequest><addOrderRequestInfo xmlns=\"\">");
            postdata.Append("<customerOrderNo>" + EscapeXml(order.CustomerOrderNo) + "</customerOrderNo>");
            postdata.Append("<shipperName>" + EscapeXml(Address.SendContact) + "</shipperName>");
            postdata.Append("<shipperAddress>" + EscapeXml(Address.SendAddress) + "</shipperAddress>");
            postdata.Append("<shipperZipCode>" + EscapeXml(Address.SendPostCode) + "</shipperZipCode>");
            postdata.Append("<shipperCompanyName>" + EscapeXml(Address.SendCompany) + "</shipperCompanyName>");
            postdata.Append("<shippingMethod>" + EscapeXml(order.ShippingMethod.method_code) + "</shippingMethod>");
            postdata.Append("<recipientCountry>" + EscapeXml(order.RecipientCountry.enName) + "</recipientCountry>");
            postdata.Append("<recipientName>" + EscapeXml(order.RecipientName) + "</recipientName>");
            postdata.Append("<recipientState>" + EscapeXml(order.RecipientState) + "</recipientState>");
            postdata.Append("<recipientCity>" + EscapeXml(order.RecipientCity) + "</recipientCity>");
            postdata.Append("<recipientAddress>" + EscapeXml(order.RecipientAddress) + "</recipientAddress>");
            postdata.Append("<recipientZipCode>" + EscapeXml(order.RecipientZipCode) + "</recipientZipCode>");
            postdata.Append("<recipientPhone>" + EscapeXml(order.RecipientPhone) + "</recipientPhone>");
            postdata.Append("<recipientEmail>" + EscapeXml(order.RecipientEmail) + "</recipientEmail>");
            // Starts as null; appending to a null string treats it as empty, so the first product
            // gives "name/".
            string productNames = null;
            int productCount = 0;
            double productPrice = 0;
            foreach (OrderProduct product in order.ContainProduct)
            {
                productNames += product.DetaiDescription + "/";
                productCount += product.DetailQuantity;
                // Declared worth is the sum of unit worth times quantity: units worth 2.5 with
                // quantity 2 and 1 with quantity 3 give 5 + 3 = 8.
                productPrice += product.DetailWorth * product.DetailQuantity;

                postdata.Append("<goodsDetails>");
                postdata.Append("<detailDescription>" + EscapeXml(product.DetaiDescription) + "</detailDescription>");
                // Numbers are written without escaping, since their text holds no XML markup
                // characters.
                postdata.Append("<detailQuantity>" + product.DetailQuantity + "</detailQuantity>");
                // The "0.##" format keeps at most two decimals and drops trailing zeros: 12.5
                // becomes "12.5", 3.456 becomes "3.46" and 4 becomes "4".
                postdata.Append("<detailWorth>" + product.DetailWorth.ToString("0.##") + "</detailWorth>");
                postdata.Append("<detailDescriptionCN>" + EscapeXml(product.DetaiDescriptionCN) + "</detailDescriptionCN>");
                postdata.Append("<hsCode>" + EscapeXml(product.HsCode) + "</hsCode>");
                postdata.Append("<enMaterial>" + EscapeXml(product.EnMaterial) + "</enMaterial>");
                postdata.Append("<cnMaterial>" + EscapeXml(product.CnMaterial) + "</cnMaterial>");
                postdata.Append("</goodsDetails>");
            }

            // Drops the trailing slash: products "Cup" and "Pen" give "Cup/Pen/" and then
            // "Cup/Pen".
            postdata.Append("<goodsDescription>" + EscapeXml(productNames.Substring(0, productNames.Length - 1)) + "</goodsDescription>");
            postdata.Append("<goodsQuantity>" + productCount.ToString() + "</goodsQuantity>");
            postdata.Append("<goodsDeclareWorth>" + (productPrice.ToString("0.##")) + "</goodsDeclareWorth>");
            postdata.Append("<orderStatus>3</orderStatus>");
            postdata.Append("<evaluate>" + order.Evaluate.ToString("0.##") + "</evaluate>");
            // Sends the key of the chosen RemoteConfirms entry, not its display text.
            postdata.Append("<isRemoteConfirm>" + (order.IsRemoteConfirm.Key).ToString() + "</isRemoteConfirm>");
            postdata.Append("</addOrderRequestInfo></addOrderRequest></soap:Body></soap:Envelope>");

            return postdata.ToString();
        }

        /// <summary>
        /// Escapes &lt;, &gt;, &amp;, quotes and apostrophes so field text cannot break the XML;
        /// null stays null, and since concatenation treats null as empty, a missing value becomes
        /// an empty element.
        /// </summary>
        private static string EscapeXml(object value)
        {
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }


        #endregion
    }
}
