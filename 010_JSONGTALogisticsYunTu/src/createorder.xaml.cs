/*
 * Runs a modal window that turns each incoming LogisticsOrder2 into an editable YunTuOrder row and
 * posts the rows to the order endpoint. The nested ViewModels is both the DataContext and the
 * holder of all state: the source list, the row collection, the channel list and the waiting flag
 * the view binds to. When the window loads, the channel list is fetched through ThreadProxy and
 * shipping ways are then mapped to channels. Submit buttons hand rows to Submit through
 * ThreadProxy, and DefaultCallback offers to drop rows marked submitted; removing the last row
 * closes the dialog with a true result.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.YunTu.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.YunTu {

    public partial class CreateOrder : BaseWindow {

        /// <summary>
        /// Shared with the XAML as DataContext; every handler reads and edits rows through it.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) {
            InitializeComponent();
            // DataContext is set after InitializeComponent, so bindings declared in XAML resolve
            // against this view model.
            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the window closed with DialogResult true, which happens when the
        /// last row is removed. Off the UI thread it re-invokes itself through the dispatcher, so
        /// the window is always created on the UI thread, and the boxed bool is unboxed here.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) {
            if (Application.Current.IsUIThread()) {
                return new CreateOrder(datas, type).ShowDialog() == true;
            } else {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
            }
        }

        /// <summary>
        /// Submits the row whose button was clicked; the button's Tag holds that row's YunTuOrder.
        /// Login is checked first and may open the login window; nothing is sent if login or the
        /// confirmation is declined.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e) {
            if (Helper.ValidationLogin()) {
                if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem)) {
                    var order = (YunTuOrder)((Button)sender).Tag;
                    ThreadProxy.Execute(_viewModels.Submit, order, DefaultCallback);
                }
            }
        }

        /// <summary>
        /// Lets the user edit the sender, then re-checks; together with GetAddress this repeats
        /// until the address has no error or the user answers no.
        /// </summary>
        private bool ConfigAddress() {
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        /// <summary>
        /// Reloads the shop's default sender address and returns true when its Error text is blank.
        /// Otherwise the user is asked whether to configure it: yes opens the sender setter and
        /// checks again, no returns false.
        /// </summary>
        private bool GetAddress() {
            _viewModels.GetAddress();
            var str = _viewModels.Address.Error;
            if (string.IsNullOrWhiteSpace(str)) {
                return true;
            }
            else {
                return MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, str), this)
                    && ConfigAddress();
            }
        }

        /// <summary>
        /// Runs after a submission; Result is the bool returned by the matching Submit overload.
        /// For a batch that is the last row's result only, so rows [ok, failed] give false and no
        /// removal prompt, while [failed, ok] give true.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj) {
            if ((bool)obj.Result) {
                RemoveSubmit();
            }
        }

        private void RemoveSubmit() {

            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted)) {
                // Copied to an array first, because removing from Orders while enumerating the
                // lazy Where query would throw InvalidOperationException.
                var list = _viewModels.Orders.Where(o => o.IsSubmitted).ToArray();
                foreach (var item in list) {
                    _viewModels.Orders.Remove(item);
                }
                if (_viewModels.Orders.Count == 0) {
                    // Setting DialogResult ends the modal loop and makes ShowDialog return true.
                    this.DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e) {

            // Calls reset on the clicked row only; the row stays in the list.
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem)) {
                ((YunTuOrder)((Button)sender).Tag).reset();
            }
        }

        /// <summary>
        /// Removes the clicked row from Orders only; Source keeps every input. Emptying Orders
        /// closes the dialog with a true result.
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e) {

            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem)) {
                var o = ((YunTuOrder)((Button)sender).Tag);
                _viewModels.Orders.Remove(o);
                if (_viewModels.Orders.Count == 0) {
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Opens the account window; its result is ignored here.
        /// </summary>
        private void SetAccount_Click(object sender, RoutedEventArgs e) {
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Re-runs the shipping-way to channel mapping; channels must already be loaded (see
        /// MappingWays).
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e) {
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e) {
            // reset is called on every row, including rows already submitted.
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems)) {
                foreach (var item in _viewModels.Orders) {
                    item.reset();
                }
            }
        }

        /// <summary>
        /// Sends a snapshot of all rows; submit skips rows already submitted, so running it again
        /// after a partial failure only sends the remaining rows.
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e) {
            if (Helper.ValidationLogin()) {
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems)) {
                    ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
                }
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        /// <summary>
        /// The menu item's Tag names the operation (Add, Subtract, Multiply, Divide or Replace),
        /// and the entered integer is applied to every product count of every row. Results below 1
        /// are raised to 1: count 3 with Subtract 5 gives -2 and becomes 1, Multiply by 0 gives 0
        /// and becomes 1, and Divide 7 by 2 gives 3.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e) {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            int cvalue = 0;
            // Converter supplies the operation title for the prompt; for an unknown Tag it returns
            // null, which string.Format renders as empty text.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref cvalue)) {
                foreach (var p in _viewModels.Orders) {
                    foreach (var op in p.ContainProduct) {
                        var newValue = Calc(op.Count, cvalue, type);
                        if (newValue < 1) {
                            op.Count = 1;
                        }
                        else {
                            op.Count = newValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Integer version used for piece counts. Division truncates (7 / 2 = 3); dividing by zero
        /// throws DivideByZeroException, which is caught so the source count is kept. Unknown
        /// operation names leave the value unchanged.
        /// </summary>
        private int Calc(int source, int value, string type) {
            switch (type) {
                case "Add":
                    return source + value;
                case "Subtract":
                    return source - value;
                case "Multiply":
                    return source * value;
                case "Divide":
                    try {
                        return source / value;
                    }
                    catch {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Results are rounded to the given number of digits, except Replace and the fallback.
        /// Divide by zero returns the source unchanged.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2) {
            switch (type) {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    try {
                        // The zero check is needed because double division by zero does not throw;
                        // it yields infinity or NaN, so the catch would never fire. Example: 10 /
                        // 3 with two digits gives 3.33.
                        return value == 0 ? source : Math.Round(source / value, disits);
                    }
                    catch {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps an operation name to its localized title for the input prompt; names match
        /// case-sensitively, and any other name gives null.
        /// </summary>
        private string Converter(string type) {

            switch (type) {
                case "Add":
                    return Properties.Resources.AddTitle;
                case "Subtract":
                    return Properties.Resources.SubtractTitle;
                case "Multiply":
                    return Properties.Resources.MultiplyTitle;
                case "Divide":
                    return Properties.Resources.DivideTitle;
                case "Replace":
                    return Properties.Resources.ReplaceTitle;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Applies the entered text as ShopName on every row; GetOrderData sends that value as
        /// shopName in the order JSON.
        /// </summary>
        private void ShopName_Click(object sender, RoutedEventArgs e) {
            var shopName = string.Empty;
            if (InputDialog.ShowInputDialog("店铺名统一设置为：", ref shopName)) {
                foreach (var item in _viewModels.Orders) {
                    item.ShopName = shopName;
                }
            }
        }

        /// <summary>
        /// Holds the dialog's data and its network calls. Orders is the editable row list, while
        /// Source keeps the original inputs, which MappingWays reads for each row's old shipping
        /// way.
        /// </summary>
        private class ViewModels : INotifyPropertyChanged {

            private readonly CreateOrder _owner;

            /// <summary>
            /// Wraps each input in a YunTuOrder, keeping the input order. The channel fetch waits
            /// for the window's Loaded event, so it starts once the window is shown rather than
            /// during construction.
            /// </summary>
            public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) {
                this._owner = owner;
                this.ShopType = type;
                this.Source = datas;
                var os = new System.Collections.Generic.List<YunTuOrder>();
                foreach (var item in datas) {
                    os.Add(new YunTuOrder(item));
                }

                this.Orders = new ObservableCollection<YunTuOrder>(os);

                owner.Loaded += owner_Loaded;
            }

            private void owner_Loaded(object sender, RoutedEventArgs e) {
                // Set before the fetch starts so the view can show the wait message;
                // GetChannelsCallback clears it on both success and error.
                IsWaiting = true;
                WaitMessage = "正在获取物流渠道信息……";
                ThreadProxy.Execute<Channels[]>(GetChannels, GetChannelsCallback, null);
            }

            /// <summary>
            /// Asks the print service for the channel list with the saved customer code
            /// (Helper.GetLoginXml) and pairs each channelname with its channelid by position.
            /// </summary>
            private Channels[] GetChannels() {
                // Validation may open the login window; declining it aborts the fetch with an
                // exception.
                if (!Helper.ValidationLogin()) {
                    throw new Exception("请先登录后，再获取物流渠道！");
                }
                using (var client = new System.Net.WebClient()) {
                    // The body is the single form field xml, whose value is the login XML built
                    // from the saved customer code; the reply is decoded as UTF-8 and parsed as
                    // XML.
                    client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                    var doc = new System.Xml.XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities that the
                    // reply references.
                    doc.XmlResolver = null;
                    doc.LoadXml(Encoding.UTF8.GetString(client.UploadData(Helper.PrintServiceUri(), Encoding.UTF8.GetBytes("xml=" + Helper.GetLoginXml(Helper.GetCusPas())))));
                    // An Ack of "false" turns the service's Error text into an exception; any
                    // other Ack value is treated as success.
                    if (doc.GetElementInnerText("Ack") == "false") {
                        throw new Exception(doc.GetElementInnerText("Error"));
                    }
                    var names = doc.GetElementsByTagName("channelname");
                    var ids = doc.GetElementsByTagName("channelid");
                    // The channelid count sets the array length, so extra channelname elements are
                    // ignored.
                    var channels = new Channels[ids.Count];
                    for (int i = 0; i < ids.Count; i++) {
                        channels[i] = new Channels { Code = ids[i].InnerText, Name = names[i].InnerText };
                    }
                    return channels;
                }
            }

            /// <summary>
            /// On error it shows the message and leaves Channelss unset. On success it publishes
            /// the list and maps shipping ways straight away.
            /// </summary>
            private void GetChannelsCallback(ThreadProxyCallbackResult obj) {
                IsWaiting = false;
                if (obj.HasError) {
                    MessageBoxHelper.ShowMessage(obj.Error.Message);
                    return;
                }
                Channelss = new ReadOnlyCollection<Channels>((Channels[])obj.Result);
                MappingWays();
            }

            /// <summary>
            /// Collects the distinct old shipping ways of the inputs and the channel names, and
            /// lets LogisticsHelper.Mapping pair them. Requires Channelss: before a successful
            /// fetch it is null, and Select throws ArgumentNullException. A null mapping leaves
            /// every row's channel as it was.
            /// </summary>
            public void MappingWays() {
                var dic = new LogisticsHelper()
                    .Mapping(ShopType, LogisticsCompany.TTK,
                    Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(),
                    Channelss.Select(c => c.Name).ToArray(), 
                    ignoreChecking: true);
                if (dic != null) {
                    foreach (var order in Orders) {
                        // Each row gets the channel whose Name equals the mapped name; First
                        // throws InvalidOperationException when no channel has that name.
                        order.Channelid = Channelss.First(p => p.Name == dic[order.Source.OldLogistics.ShippingWay]);
                    }
                }
            }

            /// <summary>
            /// The setter compares references, so only a different collection instance raises
            /// PropertyChanged.
            /// </summary>
            public ReadOnlyCollection<Channels> Channelss {
                get { return _channels; }
                set {
                    if (_channels != value) {
                        _channels = value;
                        OnPropertyChanged("Channelss");
                    }
                }
            }

            /// <summary>
            /// Handlers live in this explicit delegate field, exposed through the custom event
            /// accessors below; NonSerialized keeps subscribers out if the object is serialized.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;

            public event PropertyChangedEventHandler PropertyChanged {
                add {
                    this._propertyChanged += value;
                }
                remove {
                    this._propertyChanged -= value;
                }
            }

            /// <summary>
            /// INotifyPropertyChanged成员
            /// </summary>
            /// <param name="propertyName"></param>
            protected virtual void OnPropertyChanged(string propertyName) {
                if (_propertyChanged != null) {
                    this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            private ReadOnlyCollection<Channels> _channels;
            private bool _isWaiting;
            private string _waitMessage;
            /// <summary>
            /// 获取或设置是否正在等待
            /// </summary>
            public bool IsWaiting {
                get {
                    return _isWaiting;
                }
                set {
                    // Notification fires only on an actual change, so assigning the current value
                    // is silent.
                    if (_isWaiting != value) {
                        _isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }

            /// <summary>
            /// 获取或设置等待时的提示信息
            /// </summary>
            public string WaitMessage {
                get {
                    return _waitMessage;
                }
                set {
                    if (_waitMessage != value) {
                        _waitMessage = value;
                        OnPropertyChanged("WaitMessage");
                    }
                }
            }

            /// <summary>
            /// 获取发件人地址信息
            /// </summary>
            public SendAddressInfo Sender { get; private set; }

            /// <summary>
            /// 获取下单物流数据的店铺类型
            /// </summary>
            public ShopType ShopType { get; private set; }

            /// <summary>
            /// 获取下单数据集合
            /// </summary>
            public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

            /// <summary>
            /// 已转换成物流数据的集合
            /// </summary>
            public ObservableCollection<YunTuOrder> Orders { get; private set; }
            /// <summary>
            /// 获取或设置目的地物流模式类型
            /// </summary>
            public ShopType Type { get; private set; }
            /// <summary>
            /// 获取发件人及地址信息
            /// </summary>
            public SendAddressInfo Address { get; private set; }

            /// <summary>
            /// Always replaces Address with a new object. When the shop has no default address its
            /// fields stay unset, and Address.Error is what GetAddress in the window checks.
            /// SendAddress joins province, city and street with no separator.
            /// </summary>
            public void GetAddress() {
                var addr = JSON.GTA.BLL.AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
                this.Address = new SendAddressInfo();
                if (addr != null) {
                    Address.SendCity = addr.City;
                    Address.SendAddress = addr.Province + addr.City + addr.Address;
                    Address.SendContact = addr.Name;
                    Address.SendCountry = addr.Country;
                    Address.SendPostCode = addr.Zip;
                    Address.SendProvince = addr.Province;
                    Address.SendTel = addr.Tel;
                    Address.SendMobile = addr.Mobile;
                }
            }


            private System.Collections.Generic.IList<Country2> _countrys;
            public System.Collections.Generic.IList<Country2> Countrys {
                get {
                    // Loaded on first read and cached; later reads return the same list.
                    if (_countrys == null) {
                        _countrys = Country2Collection.Current;
                    }

                    return _countrys;
                }
            }

            /// <summary>
            /// IsWaiting brackets the call so the view shows the busy state; submit records
            /// failures on the row instead of throwing, so the flag is cleared afterwards.
            /// </summary>
            public bool Submit(YunTuOrder order) {
                this.IsWaiting = true;
                bool r = submit(order);
                this.IsWaiting = false;
                return r;
            }

            /// <summary>
            /// Sends each row in turn, and a failing row does not stop the rest. The return value
            /// is the last row's result only, and an empty array returns false.
            /// </summary>
            public bool Submit(YunTuOrder[] orders) {
                bool r = false;
                this.IsWaiting = true;
                foreach (var order in orders) {
                    r = submit(order);
                }
                this.IsWaiting = false;
                return r;
            }

            /// <summary>
            /// Returns true at once for a row already submitted, without sending a request.
            /// Otherwise it returns true only when the service reports success with a non-empty
            /// data array. Every other outcome returns false and leaves the reason in ErrorMessage,
            /// which stays empty when success came with no data.
            /// </summary>
            private bool submit(YunTuOrder order) {
                if (!order.IsSubmitted) {
                    if (string.IsNullOrWhiteSpace( order.Error)) {
                        try {
                            // Exactly one non-blank stored entry is required; it is sent as CustId
                            // and saved as the account on the result. Missing or extra entries
                            // raise the empty-account message, which the outer catch stores on the
                            // row.
                            var logins = LogisticsClientHelper.Read(LogisticsCompany.云途物流);
                            // Cleared before the request so a message from an earlier attempt does
                            // not linger after a successful retry.
                            order.ErrorMessage = string.Empty;
                            if (logins != null && logins.Length == 1 && !string.IsNullOrWhiteSpace(logins[0])) {
                                var data = GetOrderData(order, this.Sender, logins[0]);
                                using (var client = new System.Net.WebClient()) {
                                    client.Headers.Add("Content-Type", "application/json");
                                    try {
                                        // The timestamp is taken in local time before the request
                                        // and stored as the submit date.
                                        var orderSubmitDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        // Network errors, non-JSON replies and missing keys throw;
                                        // the inner catch rethrows them, and the outer catch
                                        // stores their message on the row.
                                        var result = Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString( client.UploadData(Helper.CreadOrderUri(),"POST",System.Text.Encoding.UTF8.GetBytes(data))));
                                        if (result["success"].Value<bool>()) {
                                            var results = result["data"].Value<Newtonsoft.Json.Linq.JArray>();
                                            if (results != null && results.Count > 0) 
                                            {
                                                // Only the first data element's expressCode is used
                                                // as the tracking number.
                                                var trackingno = results[0].Value<string>("expressCode");
                                                // Declared value and weight are summed over the
                                                // row's products as count times unit amount and
                                                // count times unit weight; for example, products (2
                                                // × 3.5) and (1 × 4) give 11.
                                                double? price = 0.0;
                                                double? weight = 0.0;
                                                foreach (var o in order.ContainProduct) {
                                                    price += (o.Count * o.Amount);
                                                    weight += (o.Count * o.Weight);
                                                }
                                                order.Source.NewLogistics = new LogisticsResult2(trackingno, logins[0], price, weight, orderSubmitDate, null, null, null);
                                                order.IsSubmitted = true;
                                                return true;
                                            }
                                        }
                                        else {
                                            order.ErrorMessage = result["errmsg"].Value<string>();
                                        }
                                    }
                                    catch (Exception) {
                                        throw;
                                    }
                                }
                            }
                            else {
                                throw new Exception("账号不能为空！");
                            }
                        }
                        catch (Exception ex) {
                            order.ErrorMessage = ex.Message;
                        }
                    }
                    else {
                        // A non-blank Error means the row failed its own validation, so nothing is
                        // sent.
                        order.ErrorMessage = "有必填字段未输入，请输入后再试！";
                    }
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Builds an indented XML document with a declaration and the path
            /// Orders/Order/OrderId. A blank p drops OrderId and leaves an empty Order element. The
            /// UTF-8 preamble decodes to a leading U+FEFF character, which Substring from the first
            /// '&lt;' removes.
            /// </summary>
            private string GetStrs(string p) {
                var ms = new System.IO.MemoryStream();
                var settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = new UTF8Encoding(true);
                settings.Indent = true;
                using (var writer = System.Xml.XmlWriter.Create(ms, settings)) {
                    writer.WriteStartElement("Orders");
                    writer.WriteStartElement("Order");
                    CreateXmlElement(writer, "OrderId", p);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                var result = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                return result.Substring(result.IndexOf('<'));
            }

            /// <summary>
            /// Same as GetStrs, but with a single Request root holding OrderId.
            /// </summary>
            private string GetStrs1(string p) {
                var ms = new System.IO.MemoryStream();
                var settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = new UTF8Encoding(true);
                settings.Indent = true;
                using (var writer = System.Xml.XmlWriter.Create(ms, settings)) {
                    writer.WriteStartElement("Request");
                    CreateXmlElement(writer, "OrderId", p);
                    writer.WriteEndElement();
                }
                var result = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                return result.Substring(result.IndexOf('<'));
            }

            /// <summary>
            /// Serializes one order as JSON: CustId plus an orders array with one entry. Its keys
            /// are the anonymous property names as written, and its orderItem array holds storeCode
            /// and num for each product. Refernumb fills both orderId and outerOrderId.
            /// </summary>
            private string GetOrderData(YunTuOrder order, SendAddressInfo Sender,string CustId) {
                // ArrayList is used because anonymous-type properties are read-only; the list
                // reference is fixed, but items can still be added after construction.
                var customerOrder = new { CustId = CustId, orders= new System.Collections.ArrayList() };
                var orderss = new
                {
                    orderId = order.Refernumb,
                    receiverName = order.ReName,
                    receiverMobile = order.RecMobile,
                    receiverTel = order.Rectel,
                    receiverEmail = order.RecEmail,
                    receiverZip = order.RecPost,
                    receiverProvince = order.ReProvince,
                    receiverCity = order.ReCity,
                    receiverAddress = order.Recaddr,
                    receiverFullAddress = order.Recfulladdr,
                    outerOrderId = order.Refernumb,
                    shopName = order.ShopName,
                    orderItem = new System.Collections.ArrayList()
                };
                customerOrder.orders.Add(orderss);
                foreach (var p in order.ContainProduct) {
                    var item = new {
                        storeCode = p.StoreCode,
                        num = p.Count
                    };
                    orderss.orderItem.Add(item);
                }
                return Newtonsoft.Json.JsonConvert.SerializeObject(customerOrder);
            }

            /// <summary>
            /// Passes country.Code through unchanged except for the five listed codes, each of
            /// which is replaced by the code given; for example, "MNE" yields "ME". A null country
            /// throws NullReferenceException.
            /// </summary>
            public static string GetCountryCode(Country2 country) {
                switch (country.Code) {
                    case "SRB":
                        return "RS";
                    case "MNE":
                        return "ME";
                    case "PS":
                        return "BL";
                    case "GGY":
                        return "GG";
                    case "BLM":
                        return "XY";
                    default:
                        return country.Code;
                }
            }

            /// <summary>
            /// Writes nothing for null, empty or whitespace values, so such fields are omitted
            /// rather than written as empty elements.
            /// </summary>
            private void CreateXmlElement(System.Xml.XmlWriter writer, string name, string value) {
                if (!string.IsNullOrWhiteSpace(value)) {
                    writer.WriteElementString(name, value);
                }
            }
        }
    }
}
