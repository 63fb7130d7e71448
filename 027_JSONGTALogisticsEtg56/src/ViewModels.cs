/*
 * Drives the order-creation window: it wraps each source LogisticsOrder2 in an Etg56Order and,
 * when the window loads, fetches the shipping channels through ThreadProxy. The callback stores
 * them in Channels, and MappingWays then pairs each order's old shipping way with a channel by
 * name, so Channels must be set before mapping. Submit validates an order and its products,
 * flattens the products into semicolon-joined parcel fields, and calls addParcelService and then
 * forecastByRefNoService. On success it records the tracking number and totals in the order's
 * NewLogistics; IsWaiting and WaitMessage are bound progress state shared by both paths.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Etg56.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ServiceObject = JSON.GTA.Logistics.Etg56.Service;

namespace JSON.GTA.Logistics.Etg56
{
    public class ViewModels : INotifyPropertyChanged
    {
        #region Interface Implementation

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Filed
        private bool _isWaiting;
        private string _waitMessage;
        /// <summary>
        /// Window whose Loaded event starts the channel fetch; setting its DialogResult to false
        /// closes it when the fetch fails or is abandoned.
        /// </summary>
        private CreateOrder createOrder;
        private ReadOnlyCollection<LogisticsOrder2> Source;
        private ShopType ShopType;

        #endregion

        #region Property
        /// <summary>
        /// 获取或设置全部日志源是否处于等待状态
        /// </summary>
        public bool IsWaiting
        {
            get { return _isWaiting; }
            set
            {
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    this.OnPropertyChanged("IsWaiting");
                }
            }
        }
        /// <summary>
        /// 获取或设置等待信息
        /// </summary>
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

        public ObservableCollection<Etg56Order> Orders { get; private set; }
        #endregion

        #region Initial Method
        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.createOrder = createOrder;
            this.Source = datas;
            this.ShopType = type;
            List<Etg56Order> orders = new List<Etg56Order>();
            foreach (var o in datas)
                orders.Add(new Etg56Order(o));
            this.Orders = new ObservableCollection<Etg56Order>(orders);
            // Nothing is fetched until the window loads; the handler is never removed, so each
            // Loaded raise starts another fetch.
            createOrder.Loaded += createOrder_Loaded;
        }
        #endregion

        #region Event Handler

        private void createOrder_Loaded(object sender, RoutedEventArgs e)
        {
            ThreadProxy.Execute<ServiceObject.shipType[]>(GetLogisticsWays, GetLogisticsWayCallback);
        }

        /// <summary>
        /// On every failure path except a successful re-login, the window is closed with
        /// DialogResult false.
        /// </summary>
        private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                if (obj.Error is UnlicensedException)
                {
                    if (MessageBoxHelper.ConfirmYesNo("用户名或者密码错误，是否重新输入？"))
                    {
                        // A successful re-login retries the same fetch with this same callback, so
                        // repeated wrong credentials cycle through this prompt until the user
                        // declines or cancels the login.
                        if (LoginWindow.ShowWindow())
                        {
                            ThreadProxy.Execute<ServiceObject.shipType[]>(GetLogisticsWays, GetLogisticsWayCallback);
                            return;
                        }
                        else
                        {
                            // The assignment happens only when IsOpen reports true; WPF throws
                            // InvalidOperationException when DialogResult is set on a window not
                            // shown as a dialog.
                            if (createOrder.IsOpen())
                                createOrder.DialogResult = false;
                            return;
                        }
                    }
                    else
                    {
                        if (createOrder.IsOpen())
                            createOrder.DialogResult = false;
                        return;
                    }
                }
                else
                {
                    // Non-credential errors were already replaced by GetLogisticsWays, so the
                    // message shown is that of NotFoundServiceException, not the original failure.
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                    if (createOrder.IsOpen())
                        createOrder.DialogResult = false;
                }
                return;
            }
            JSON.GTA.Logistics.Etg56.Service.shipType[] ways = obj.Result as JSON.GTA.Logistics.Etg56.Service.shipType[];
            // A null result arises, for example, when GetLogisticsWays found the login check
            // failing and returned null; the window then closes without a message.
            if (ways == null)
            {
                createOrder.DialogResult = false;
                return;
            }
            this.Channels = new ReadOnlyCollection<Service.shipType>(ways);
            MappingWays();
        }

        #endregion

        #region 询价

        /// <summary>
        /// Work function for ThreadProxy that returns the account's ship types, or null when the
        /// login check fails. It throws UnlicensedException for rejected credentials and
        /// NotFoundServiceException for any other failure, and GetLogisticsWayCallback tells them
        /// apart by type.
        /// </summary>
        private JSON.GTA.Logistics.Etg56.Service.shipType[] GetLogisticsWays()
        {
            if (Helper.ValidationLogin())
            {
                IsWaiting = true;
                WaitMessage = Lang.LoadingShippingWays;
                var accountNameAndPwd = Helper.GetAccountPwd();
                try
                {
                    

                    var channels = Helper.Create().queryShipType(accountNameAndPwd[0], accountNameAndPwd[1]);
                    if (channels == null)
                    {
                        throw new UnlicensedException("用户名或者密码错误！");
                    }
                return channels;
                
                }
                catch (Exception ex)
                {
                    // The original exception is replaced rather than wrapped, so its message and
                    // stack are not passed on.
                    if (ex is UnlicensedException)
                    {
                        throw new UnlicensedException("用户名或者密码错误！");
                    }
                    else
                    {
                        throw new NotFoundServiceException();
                    }
                }
                finally
                {
                    // Runs on success and on every exception, so the wait indicator is cleared
                    // before the exception leaves this method.
                    IsWaiting = false;
                    WaitMessage = string.Empty;
                }
            }
            return null;
        }
        
        #endregion

        #region 获取物流映射
        private ReadOnlyCollection<ServiceObject.shipType> _channels;
        public ReadOnlyCollection<ServiceObject.shipType> Channels
        {
            get
            {
                return _channels;
            }
            set
            {
                if (_channels != value)
                {
                    this._channels = value;
                    this.OnPropertyChanged("Channels");
                }
            }
        }

        public void MappingWays()
        {
            // Passes the distinct old shipping ways of all source orders and all channel names to
            // LogisticsHelper.Mapping; a null result leaves every order's Apmethod unchanged.
            var ways = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.Etg56, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.shipName).ToArray(), true);
            if (ways != null)
            {
                foreach (var order in Orders)
                {
                    // Each order gets the first channel whose shipName equals the name mapped for
                    // its old shipping way; First throws InvalidOperationException when no channel
                    // has that name.
                    order.Apmethod = Channels.First(p => p.shipName == ways[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }
        #endregion

        #region Etg56Order

        public bool Submit(Etg56Order order)
        {
            IsWaiting = true;
            bool result = submit(order);
            IsWaiting = false;
            return result;
        }
        /// <summary>
        /// Orders are submitted one after another, each recording its own outcome in IsSubmitted or
        /// ErrorMessage; the returned value is that of the last order, or false for an empty array.
        /// </summary>
        public bool Submit(Etg56Order[] orders)
        {
            bool result = false;
            IsWaiting = true;
            foreach (Etg56Order order in orders)
            {
                result = submit(order);
            }
          
            IsWaiting = false;
            return result;
        }
        /// <summary>
        /// Returns true only after both the parcel add and the forecast succeed; other paths leave
        /// a reason in order.ErrorMessage, except a failed login check, which returns false without
        /// a message.
        /// </summary>
        private bool submit(Etg56Order order)
        {
            if (Helper.ValidationLogin())
            {
                // Validation runs before any service call: the order's own Error, then each
                // product's Error, must be blank.
                if (!string.IsNullOrWhiteSpace(order.Error))
                {
                    order.ErrorMessage = "有必填字段未填，请重新输入！";
                    return false;
                }
                foreach (var p in order.ContainProduct)
                {
                    if (!string.IsNullOrWhiteSpace(p.Error))
                    {
                        order.ErrorMessage = "有必填字段未填，请重新输入！";
                        return false;
                    }
                }
                var accountNameAndPwd = Helper.GetAccountPwd();
                var parcel = new ServiceObject.parcel();
                parcel.actualWeight = 0;
                //客人下单时间
                parcel.apTdate = DateTime.Now;
                //渠道代码（必填）
                parcel.apmethod = order.Apmethod.shipCode;
                //买家姓名（必填）
                parcel.apname = order.Apname;
                //买家详细地址（必填）
                parcel.apaddress = order.Apaddress;
                //国家二字代码（必填）
                parcel.apdestination = order.Apdestination;
                parcel.aptrackingNumber = order.Aptracking;
                parcel.apnote = order.Apnote;
                parcel.apTel = order.ApTel;
                parcel.apTel2 = order.ApTel2;
                //邮编（必填）
                parcel.zipCode = order.ZipCode;
                //客户订单号（必填）
                parcel.refNo = order.RefNo;

                parcel.apdescription = string.Join("/", order.ContainProduct.Select(p => p.EnName));
                parcel.city = order.City;
                parcel.ebayID = AppContext.CurrentShop.ShopIdentity;
                parcel.province = order.Province;
                parcel.address2 = order.Address2;


                // Parallel lists with one entry per product in ContainProduct order, later joined
                // with ";" so the n-th entry of each parcel field describes the same product.
                var sku = new List<string>();
                var desc = new List<string>();
                var quantitys = new List<string>();
                var weights = new List<string>();
                var values = new List<string>();
                var enName = new List<string>();
                var usSku = new List<string>();
                var imageUrls = new List<string>();
                var hsCodes = new List<string>();

                foreach (var p in order.ContainProduct)
                {
                    // Item title entry: Sku "A1", EnName "Cup" and Count 2 give "A1(Cup)*2".
                    sku.Add(p.Sku + "(" + p.EnName + ")*" + p.Count.ToString());
                    desc.Add(p.CnName);
                    quantitys.Add(p.Count.ToString());
                    // Weights keep up to three decimals and values up to two, without trailing
                    // zeros, in the current culture: 1.23456 gives "1.235" and 2 gives "2".
                    weights.Add(p.Weigth.ToString("0.###"));
                    values.Add(p.DelcareValue.ToString("0.##"));
                    enName.Add(p.EnName);
                    usSku.Add(p.Sku);
                    imageUrls.Add(p.ImagUrl);
                    hsCodes.Add(p.HsCode);
                }
                parcel.apItemTitle = string.Join(";", sku.ToArray());
                parcel.apdescriptions = string.Join(";", desc.ToArray());
                parcel.apquantitys = string.Join(";", quantitys.ToArray());
                parcel.apweights = string.Join(";", weights.ToArray());
                parcel.apvalues = string.Join(";", values.ToArray());
                parcel.customsArticleNames = string.Join(";", enName.ToArray());
                parcel.sku = string.Join(";", usSku.ToArray());
                parcel.imageUrl = string.Join(";", imageUrls.ToArray());
                parcel.hsCodes = string.Join(";", hsCodes);
                parcel.actualWeight = 0;
                // apquantity is 1 for the whole parcel; per-product counts travel in apquantitys.
                parcel.apquantity = 1;
                

                try
                {
                    var operate = Helper.Create();
                        var result = operate.addParcelService(accountNameAndPwd[0], accountNameAndPwd[1], new[] { parcel });
                        // A null or empty reply counts as a failed request; otherwise only the
                        // first entry is read, matching the single parcel sent.
                        if (result == null || result.Length == 0)
                        {
                            order.ErrorMessage = "请求异常,请重试或联系货代!";
                            return false;
                        }
                        else if (result[0].success == true)
                        {
                            var forecast = operate.forecastByRefNoService(accountNameAndPwd[0], accountNameAndPwd[1], new string[] { order.RefNo });
                            if (forecast[0].success)
                            {
                                string trackingNumber = forecast[0].trackingNo;
                                double declareValue = 0;
                                double weight = 0;
                                foreach (var p in order.ContainProduct)
                                {
                                    // Totals are weighted by quantity: products (value 2, weight
                                    // 0.1, count 3) and (value 5, weight 0.5, count 1) give
                                    // declared value 11 and weight 0.8.
                                    declareValue += p.DelcareValue * p.Count;
                                    weight += p.Weigth * p.Count;
                                }
                                order.Source.NewLogistics = new LogisticsResult2(trackingNumber, (order.Apmethod.shipName), declareValue, weight);
                                order.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                // Failure text joins the text Helper.GetErrorMsg returns for the
                                // code with the service's own message, separated by a colon.
                                order.ErrorMessage = Helper.GetErrorMsg(forecast[0].errorCode) + ":" + forecast[0].errorMsg;
                            }
                        }
                        else
                        {
                            order.ErrorMessage = Helper.GetErrorMsg(result[0].errorCode) + ":" + result[0].errorMsg;
                        }
                }
                catch (Exception ex)
                {
                    // Any exception from creating the client or from either service call becomes
                    // the order's error message instead of propagating.
                    order.ErrorMessage = ex.Message;
                }
            }
            return false;
        }
        #endregion
    }
}
