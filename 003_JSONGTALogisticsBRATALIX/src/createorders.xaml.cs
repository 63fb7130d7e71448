/*
 * Shows a modal WPF dialog where the user reviews logistics orders, bulk-edits their declared
 * product values and submits them to a shipping web service. The window builds a ViewModels object
 * from the incoming orders and binds to it. When the window has loaded, the view model fetches the
 * channel list on a ThreadProxy worker, then maps each order's old shipping way to one of those
 * channels. Submitting posts each order as JSON; on success it writes a LogisticsResult2 onto the
 * source order and flags the order as submitted. The window's callback then offers to remove the
 * submitted rows, and it closes with true once no rows remain. IsWaiting and WaitMessage are
 * shared state that the view model raises and clears around each service call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.BRATALIX.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.BRATALIX
{
    /// <summary>
    /// CreateOrders.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {

        /// <summary>
        /// The view model is also the window's DataContext, so the click handlers and the bindings
        /// work on the same Orders collection.
        /// </summary>
        ViewModels _viewModels;
        public CreateOrder(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            InitializeComponent();
            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Opens the dialog modally from any thread. Off the UI thread, Dispatcher.Invoke re-enters
        /// this method on the UI thread and blocks until the dialog closes. Returns true only when
        /// the dialog ends with DialogResult true, which the handlers below set once every order
        /// has been removed.
        /// </summary>
        public static bool ShowDialog(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            if (Application.Current.IsUIThread())
                return new CreateOrder(datas, type).ShowDialog() == true;
            else
                return (bool)Application.Current.Dispatcher.Invoke(new Func<System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2>, API.Contract.ShopType, bool>(ShowDialog), datas, type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {

            // The button's DataContext is its row's order, so Submit runs for that order alone on
            // a ThreadProxy worker and DefaultCallback receives its bool result.
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                ThreadProxy.Execute<BRATALIXOrder, bool>(_viewModels.Submit, (BRATALIXOrder)((Button)sender).DataContext, DefaultCallback, null);
        }

        /// <summary>
        /// Runs after a submit finishes. A true result offers to prune the submitted orders; a
        /// false result leaves the list untouched.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, because removing items from the
                // ObservableCollection while enumerating it would throw. Once the last order is
                // gone, setting DialogResult to true closes the window and makes ShowDialog return
                // true.
                foreach (var order in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                    _viewModels.Orders.Remove(order);
                if (_viewModels.Orders.Count == 0)
                    this.DialogResult = true;
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
                ((BRATALIXOrder)((Button)sender).DataContext).Reset();
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var order = (BRATALIXOrder)(((Button)sender).DataContext);
                // Same closing rule as RemoveSubmit: removing the final row ends the dialog with
                // true.
                _viewModels.Orders.Remove(order);
                if (_viewModels.Orders.Count == 0)
                    this.DialogResult = true;
            }
        }

        private void DeclareNameSetAsCN_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag picks the mode. "Replace" writes one typed value into every
            // product's Chinese declared name across all orders. Any other tag opens a
            // find-and-replace dialog and passes each name through its Executed method. Cancelling
            // either dialog changes nothing.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string newValue = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref newValue))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var p in order.ContainProducts)
                        {
                            p.DeclareNameCn = newValue;
                        }
                    }
                }
            }
            else
            {
                var r = new FindAndReplace();
                // Owner ties the find-and-replace window to this one while it is open.
                r.Owner = this;
                if (r.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var p in order.ContainProducts)
                        {
                            p.DeclareNameCn = r.Executed(p.DeclareNameCn);
                        }
                    }

                }
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Same two modes as the Chinese name handler, applied to the English declared name.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string newValue = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref newValue))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var p in order.ContainProducts)
                        {
                            p.DeclareNameEn = newValue;
                        }
                    }
                }
            }
            else
            {
                var r = new FindAndReplace();
                r.Owner = this;
                if (r.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var p in order.ContainProducts)
                        {
                            p.DeclareNameEn = r.Executed(p.DeclareNameEn);
                        }
                    }

                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the arithmetic operation. Converter turns it into the caption for the
            // prompt, and Calc applies the entered number to every product's declared price,
            // rounded to two decimals.
            string tag = (((MenuItem)e.OriginalSource).Tag) as string;
            double newValue = 0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(tag)), ref newValue))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var p in order.ContainProducts)
                    {
                        p.DeclarePrice = Calc(p.DeclarePrice, newValue, tag);
                    }
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string tag = (((MenuItem)e.OriginalSource).Tag) as string;
            int newValue = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(tag)), ref newValue))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var p in order.ContainProducts)
                    {
                        // The result is floored at 1, so no product ends with zero or negative
                        // pieces; for example, quantity 2 with Subtract 5 gives -3, which is
                        // stored as 1.
                        var result = Calc(p.DeclareQuantity, newValue, tag);
                        if (result < 1)
                            p.DeclareQuantity = 1;
                        else
                            p.DeclareQuantity = result;
                    }
                }
            }
        }

        /// <summary>
        /// Applies one arithmetic operation and rounds to disits decimal places: 10 Divide 3 gives
        /// 3.33, and 2.5 Multiply 1.1 gives 2.75. Division by zero returns source unchanged,
        /// Replace ignores source, and an unrecognised tag leaves the value as it was.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            switch (type)
            {
                case "Add": return Math.Round(source + value, disits);
                case "Subtract": return Math.Round(source - value, disits);
                case "Multiply": return Math.Round(source * value, disits);
                case "Divide":
                    try { return value == 0 ? source : Math.Round(source / value, disits); }
                    catch { return source; }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Integer counterpart without rounding. Divide truncates, so 7 Divide 2 gives 3. A zero
        /// divisor raises DivideByZeroException, which the catch turns into returning source.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add": return source + value;
                case "Subtract": return source - value;
                case "Multiply": return source * value;
                case "Divide":
                    try { return source / value; }
                    catch { return source; }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Maps a menu Tag to the localized operation title shown in the input prompt; an unknown
        /// tag yields null.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add": return Properties.Resources.AddTitle;
                case "Subtract": return Properties.Resources.SubtractTitle;
                case "Multiply": return Properties.Resources.MultiplyTitle;
                case "Divide": return Properties.Resources.DivideTitle;
                case "Replace": return Properties.Resources.ReplaceTitle;
                default: return null;
            }
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the price handler, applied to each product's declared weight, which
            // the totals later multiply by quantity.
            string tag = (((MenuItem)e.OriginalSource).Tag) as string;
            double newValue = 0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(tag)), ref newValue))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var p in order.ContainProducts)
                    {
                        p.DeclareWeight = Calc(p.DeclareWeight, newValue, tag);
                    }
                }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            InputClientAccount.ShowWindow();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // Reruns the channel mapping over the current Channels; when the mapping returns a
            // result, it overwrites the channel on every order, including ones chosen by hand.
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var order in _viewModels.Orders)
                {
                    order.Reset();
                }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // Login is checked on the UI thread before the prompt. A snapshot array is submitted,
            // so removing rows afterwards cannot disturb the worker's loop.
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                ThreadProxy.Execute<BRATALIXOrder[], bool>(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback, null);
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// View model holding the editable BRATALIXOrder wrappers, the channel list and the waiting
    /// state. GetLogisticsWays and Submit run on ThreadProxy workers, while the callbacks and
    /// MappingWays run on the UI thread.
    /// </summary>
    public class ViewModels : INotifyPropertyChanged
    {
        /// <summary>
        /// The window, used to close the dialog from the channel-loading callback.
        /// </summary>
        CreateOrder _owner;
        /// <summary>
        /// The original orders, read for their old shipping ways when mapping channels.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> Source { get; set; }
        API.Contract.ShopType ShopType { get; set; }
        IList<Country2> _countrys = null;
        System.Collections.ObjectModel.ObservableCollection<BRATALIXOrder> _orders;
        /// <summary>
        /// Channels returned by the service; null until the first successful load.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<MyType> _channels;
        /// <summary>
        /// Wraps each source order in a BRATALIXOrder, in source order. Loading channels is
        /// deferred to the window's Loaded event, so the service is called only after the window is
        /// shown.
        /// </summary>
        public ViewModels(CreateOrder createOrder, System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            _owner = createOrder;
            Source = datas;
            ShopType = type;
            var orders = new List<BRATALIXOrder>();
            foreach (var o in datas)
            {
                var order = new BRATALIXOrder(o);
                orders.Add(order);
            }
            this.Orders = new System.Collections.ObjectModel.ObservableCollection<BRATALIXOrder>(orders);
            createOrder.Loaded += owner_Loaded;
        }

        public System.Collections.Generic.IList<Country2> Countrys
        {
            get
            {
                // Loaded from Country2Collection.Current on first read and cached afterwards.
                if (_countrys == null)
                    _countrys = Country2Collection.Current;
                return _countrys;
            }
        }

        void owner_Loaded(object sender, RoutedEventArgs e)
        {
            // Fetches the channels on a worker, and GetLogisticsWayCallback handles the outcome.
            ThreadProxy.Execute<MyType[]>(GetLogisticsWays, GetLogisticsWayCallback, null);
        }

        private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                // An UnlicensedException means the service rejected the account. The user may
                // re-enter it, and the fetch is then retried with this same callback, so retries
                // continue for as long as the user keeps re-entering. Declining either prompt
                // closes the dialog with false if it is still open.
                if (obj.Error is UnlicensedException)
                {
                    if (MessageBoxHelper.Confirm("你输入的客户Id或授权码不正确，是否重新输入？"))
                        if (new InputClientAccount().ShowDialog() == true)
                        {
                            ThreadProxy.Execute<MyType[]>(GetLogisticsWays, GetLogisticsWayCallback, null);
                        }
                        else if (_owner.IsOpen())
                            _owner.DialogResult = false;
                        else
                            return;
                    else
                        if (_owner.IsOpen())
                        _owner.DialogResult = false;
                    else
                        return;
                }
                else
                {
                    // Any other failure, including the NotFoundServiceException raised when the
                    // upload fails, is shown to the user and the dialog closes with false.
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                    if (_owner.IsOpen())
                        _owner.DialogResult = false;
                    else
                        return;
                }
            }
            else
            {
                var list = (MyType[])obj.Result;
                // A null array, which is returned when login validation fails, or an empty one
                // leaves nothing to choose, so the dialog ends with false.
                if (list == null || list.Length < 1)
                {
                    _owner.DialogResult = false;
                    return;
                }

                // Channels must be set before MappingWays runs, because the mapping reads them.
                this.Channels = new System.Collections.ObjectModel.ReadOnlyCollection<MyType>(list);
                MappingWays();
            }
        }

        public void MappingWays()
        {
            // Passes the distinct old shipping ways of the source orders and every channel name to
            // LogisticsHelper.Mapping. A null result leaves every order's channel as it was.
            var radicalWays = new LogisticsHelper().Mapping(this.ShopType, LogisticsCompany.BRATALIX,
                Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(),
                Channels.Select(c => c.Name).ToArray(), true);
            if (radicalWays != null)
            {
                foreach (var order in Orders)
                {
                    // Each order gets the channel whose name is the mapped value for its old
                    // shipping way. First throws InvalidOperationException if no channel carries
                    // that name.
                    order.EMSKIND = Channels.First(p => p.Name == radicalWays[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        private MyType[] GetLogisticsWays()
        {
            // The waiting flags are raised on the worker and cleared in finally, so they are reset
            // even when an exception escapes.
            IsWaiting = true;
            WaitMessage = Lang.LoadingShippingWays;
            try
            {
                if (Helper.ValidationLogin())
                {
                    using (WebClient client = new WebClient())
                    {
                        string[] datas = Helper.GetClientAccount();
                        string str = GetJosnStr(datas);

                        string jsonList = null;

                        try
                        {
                            // Any upload failure becomes NotFoundServiceException, which the
                            // callback reports as a plain error rather than as an account problem.
                            jsonList = Encoding.UTF8.GetString(client.UploadData(Helper.doApp, System.Text.Encoding.UTF8.GetBytes(str)));
                        }
                        catch
                        {
                            throw new NotFoundServiceException();
                        }
                        if (jsonList != null)
                        {
                            var returnData = JObject.Parse(jsonList);
                            var t = returnData["status"].Value<int>();
                            // A positive status carries channellist, and each entry's channel_name
                            // and channel_code become a MyType. A zero or negative status is
                            // reported as rejected credentials.
                            if (t > 0)
                            {
                                var arr = returnData["channellist"].Value<JArray>();
                                var list = new List<MyType>();
                                foreach (var o in arr)
                                {
                                    var name = (o["channel_name"].Value<string>());
                                    var code = (o["channel_code"].Value<string>());
                                    list.Add(new MyType(name, code));
                                }
                                return list.ToArray();
                            }
                            else
                                throw new UnlicensedException("用户Id或授权密钥不正确!");
                        }
                    }
                }
                // Reached when login validation fails; the callback treats this null like an empty
                // list.
                return null;
            }
            finally
            {
                IsWaiting = false;
                WaitMessage = string.Empty;
            }
        }

        /// <summary>
        /// Builds the getChannel request. datas[0] is sent as the client id and datas[1] as the
        /// password, the same order GetRequestData uses.
        /// </summary>
        private string GetJosnStr(string[] datas)
        {
            var requestData = new
            {
                clientid = datas[0],
                clientpw = datas[1],
                domod = "getChannel",
                test = "TEST"
            };
            return JsonConvert.SerializeObject(requestData);
        }

        public System.Collections.ObjectModel.ObservableCollection<BRATALIXOrder> Orders
        {
            get { return _orders; }
            set
            {
                // Setters raise PropertyChanged only on an actual change; for the collections, !=
                // compares references.
                if (_orders != value)
                {
                    _orders = value;
                    OnPropertyChanged("Orders");
                }
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<MyType> Channels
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called by every setter with the name of the property that changed, so bindings refresh.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }


        bool _isWaiting;
        public bool IsWaiting
        {
            get
            {
                return _isWaiting;
            }
            set
            {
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
            get
            {
                return _waitMessage;
            }
            set
            {
                // String != compares contents, so assigning the same text again raises no
                // notification.
                if (_waitMessage != value)
                {
                    _waitMessage = value;
                    OnPropertyChanged("WaitMessage");
                }
            }
        }

        /// <summary>
        /// Submits one order and reports success. The order must have no order-level error and at
        /// least one product without an error; otherwise it gets the required-fields message. An
        /// order that is already submitted, or a failed login check, returns false without setting
        /// a message.
        /// </summary>
        private bool submit(BRATALIXOrder order)
        {
            bool validProduct = false;
            foreach (var c in order.ContainProducts)
            {
                if (string.IsNullOrWhiteSpace(c.Error))
                {
                    validProduct = true;
                    break;
                }
            }
            if (string.IsNullOrWhiteSpace(order.Error) && validProduct)
            {
                if (Helper.ValidationLogin() && !order.IsSubmitted)
                {
                    string[] datas = Helper.GetClientAccount();
                    var regex = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5]");
                    // A filled-in tracking number must contain no CJK ideographs. A channel is
                    // demanded whether or not a tracking number is given, as the request and the
                    // result both carry it.
                    if (!string.IsNullOrWhiteSpace(order.TrackingNumber))
                    {
                        if (regex.IsMatch(order.TrackingNumber))
                        {
                            order.ErrorMessage = "运单号不能含有汉字！";
                            return false;
                        }
                    }
                    if (order.EMSKIND == null)
                    {
                        order.ErrorMessage = "请选择物流渠道！";
                        return false;
                    }
                    string str = GetRequestData(order, datas);
                    try
                    {
                        // The request and the whole response handling sit in one try, so a network
                        // failure and a response missing an expected field both end in the generic
                        // server message.
                        using (WebClient client = new WebClient())
                        {
                            var returnData = JObject.Parse(Encoding.UTF8.GetString(client.UploadData(Helper.doApi, System.Text.Encoding.UTF8.GetBytes(str))));
                            var t = returnData["status"].Value<int>();
                            var message = returnData["errormsg"].Value<string>();
                            if (t > 0)
                            {
                                // Each orderlist entry is checked in turn. The first entry with a
                                // non-positive status puts its errormsg on the order and returns
                                // false; each entry with a positive status writes a
                                // LogisticsResult2 onto the source order and flags it submitted.
                                var arr = returnData["orderlist"].Value<JArray>();
                                foreach (var o in arr)
                                {
                                    var s = o["status"].Value<int>();
                                    var m = o["errormsg"].Value<string>();
                                    if (s > 0)
                                    {
                                        var bill = o["billid"].Value<string>();
                                        double price = 0;
                                        double weight = 0;
                                        // Price here is the plain sum of DeclarePrice, while
                                        // weight is multiplied by quantity. Products (price 5, qty
                                        // 2, weight 0.3) and (price 10, qty 1, weight 0.5) give
                                        // price 15 and weight 1.1.
                                        foreach (var p in order.ContainProducts)
                                        {
                                            price = price + p.DeclarePrice;
                                            weight = weight + p.DeclareWeight * p.DeclareQuantity;
                                        }
                                        // A blank billid stores the result with a null bill and a
                                        // null tracking number, keeping the channel name and the
                                        // totals.
                                        if (!string.IsNullOrWhiteSpace(bill))
                                        {
                                            order.Source.NewLogistics = new LogisticsResult2(o["billid"].Value<string>(),order.EMSKIND.Name,price,weight,order.TrackingNumber,order.EMSKIND.Name);
                                        }
                                        else
                                        {
                                            order.Source.NewLogistics = new LogisticsResult2(null,order.EMSKIND.Name,price,weight,null,order.EMSKIND.Name);
                                        }
                                        order.IsSubmitted = true;
                                    }
                                    else
                                    {
                                        order.ErrorMessage = m;
                                        return false;
                                    }
                                }
                                return true;
                            }
                            // A non-positive top-level status leaves the service's errormsg on the
                            // order and falls through to return false.
                            order.ErrorMessage = message;
                        }
                    }
                    catch
                    {
                        order.ErrorMessage = "服务器链接异常，请稍后再试或者联系远帆物流客服！";
                    }
                }
            }
            else
            {
                order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
            }
            return false;
        }

        /// <summary>
        /// Runs on a ThreadProxy worker for a single row, and the waiting flag surrounds the
        /// synchronous call.
        /// </summary>
        public bool Submit(BRATALIXOrder order)
        {
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            bool r = submit(order);
            IsWaiting = false;
            return r;
        }

        private string GetRequestData(BRATALIXOrder order, string[] datas)
        {
            // Both totals are weighted by quantity, so the two products in the example above give
            // totalWeight 1.1 and totalValue 20.
            double totalWeight = 0d;
            double totalPrice = 0d;
            foreach (var p in order.ContainProducts)
            {
                totalWeight = totalWeight + p.DeclareWeight * p.DeclareQuantity;
                totalPrice = totalPrice + p.DeclareQuantity * p.DeclarePrice;
            }
            // The ArrayList fields let anonymous items be added after the outer objects exist. The
            // request always carries exactly one order.
            var job = new
            {
                clientpw = datas[1],
                clientid = datas[0],
                domod = "createOrder",
                test = "TEST",
                orderlist = new System.Collections.ArrayList()
            };
            // channelId is the Value of the chosen channel; submit has already rejected a null
            // EMSKIND before this runs.
            var o = new
            {
                sourceOrderNum = order.NUM,
                cpOrderNo = order.TrackingNumber,
                channelId = order.EMSKIND.Value,
                cneeName = order.Receiver,
                cneeCountry = order.Rcountry.Code,
                cneeState = order.RProvince,
                cneeCity = order.RCity,
                cneeAddress = order.Street1 + order.Street2,
                cneeZipCode = order.RPostCode,
                cneePhone = order.RPhone,
                cneeEmail = order.REmail,
                totalWeight = totalWeight,
                totalValue = totalPrice,
                declareName = "sampleuser",
                item = new System.Collections.ArrayList()
            };
            foreach (var p in order.ContainProducts)
            {
                var item = new
                {
                    declareCnname = p.DeclareNameCn,
                    declareEnname = p.DeclareNameEn,
                    pcsQty = p.DeclareQuantity,
                    declarePrice = p.DeclarePrice,
                    hsCode = p.CxGCodeA,
                    netWeigth = p.DeclareWeight,
                    declareCurrency = "USD"
                };
                o.item.Add(item);
            }
            job.orderlist.Add(o);
            var str = JsonConvert.SerializeObject(job);
            return str;
        }

        /// <summary>
        /// Submits the orders one after another on the same worker. The return value is the result
        /// of the last order only, and an empty array yields false.
        /// </summary>
        internal bool Submit(BRATALIXOrder[] orders)
        {
            bool r = false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            foreach (var order in orders)
            {
                r = submit(order);
            }
            IsWaiting = false;
            return r;
        }
    }
}
