namespace JSON.GTA.Logistics.HualeiSystem {
    using JSON.GTA;
    using System;
    using System.Net;
    using JSON.GTA.Utilities;
    using System.Web;
    using System.Data;
    using System.Diagnostics;
    using System.Collections;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using JSON.GTA.API.Contract;
    using JSON.GTA.ControlLibrary;
    using System.ComponentModel;
    using Newtonsoft.Json.Linq;
    using System.Collections.ObjectModel;
    
    
    /// <summary>
    /// CreateOrder
    /// </summary>
    public partial class CreateOrder : JSON.GTA.ControlLibrary.BaseWindow, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        private ViewModel _viewModel;
        
        /// <summary>
        /// CreateOrder
        /// </summary>
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) : 
                base() {
            // The forecast flag is static and shared, so it is cleared on every open; only the
            // checkbox on this window turns it back on before submitting.
            this.InitializeComponent();
            this.Title = string.Format("提交给{0}物流", DisplayHelper.GetDisplayName(Helper.Company));
            this.DataContext = this._viewModel = new ViewModel(this, datas, type);
            Helper.IsForecast = false;
        }
        
        /// <summary>
        /// ShowDialog
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) {
            // When called off the UI thread, the call is re-sent through the dispatcher, and the
            // same method then runs on the UI thread and takes the first branch.
            if (ApplicationExt.IsUIThread(Application.Current)) {
                CreateOrder window = new CreateOrder(datas, type);
                if ((window.ShowDialog() == true)) {
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                return ((bool)(Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type)));
            }
        }
        
        private void SubmitCallback(ThreadProxyCallbackResult obj) {
            // The result is true when at least one order was accepted and its forecast returned
            // "true". Removal is offered only then.
            if ((bool)obj.Result) {
                this.removeSubmited();
            }
        }
        
        private void removeSubmited() {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.RemoveSubmitted)) {
                // The submitted orders are copied to an array first, because removing items from
                // the ObservableCollection while enumerating it throws.
                foreach (HualeiSystemOrder item in this._viewModel.Orders.Where(o => o.IsSubmitted).ToArray()) {
                    this._viewModel.Orders.Remove(item);
                }
                // Once every order has been removed, the dialog closes with a true result.
                if ((this._viewModel.Orders.Count == 0)) {
                    this.DialogResult = true;
                }
            }
        }
        
        private void SubmitSingle_Click(object sender, RoutedEventArgs e) {
            if (Helper.Verification()) {
                if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.SubmitCurrentItem)) {
                    // Each row's button carries its order in Tag.
                    HualeiSystemOrder thisItem = (HualeiSystemOrder)((Button)(sender)).Tag;
                    
                    ThreadProxy.Execute<HualeiSystemOrder, bool>(this._viewModel.Submit, thisItem, SubmitCallback);
                    
                }
            }
        }
        
        private void ResetSingle_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.ResetCurrentItem)) {
                ((HualeiSystemOrder)((Button)(sender)).Tag).reset();
            }
        }
        
        private void RemoveSingle_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.RemoveCurrentItem)) {
                // The row's order is taken from the button's Tag. Removing the last one closes the
                // dialog with a true result.
                HualeiSystemOrder thisItem = (HualeiSystemOrder)((Button)(sender)).Tag;
                this._viewModel.Orders.Remove(thisItem);
                if ((this._viewModel.Orders.Count == 0)) {
                    this.DialogResult = true;
                }
            }
        }
        
        private void SetAccount_Click(object sender, RoutedEventArgs e) {
            LoginWindow.Login();
        }
        
        private void MappingWays_Click(object sender, RoutedEventArgs e) {
            this._viewModel.MappingWays();
        }
        
        private void ResetAll_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.ResetAllItems)) {
                foreach (HualeiSystemOrder item in this._viewModel.Orders) {
                    item.reset();
                }
                this._viewModel.MappingWays();
            }
        }
        
        private void RemoveSubmited_Click(object sender, RoutedEventArgs e) {
            this.RemoveData();
        }
        
        private void RemoveData() {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.RemoveSubmitted)) {
                // The same snapshot-then-remove rule as in removeSubmited applies; the dialog
                // closes once the list is empty.
                foreach (HualeiSystemOrder item in this._viewModel.Orders.Where(p => p.IsSubmitted).ToArray()) {
                    this._viewModel.Orders.Remove(item);
                }
                if ((this._viewModel.Orders.Count == 0)) {
                    this.DialogResult = true;
                }
            }
        }
        
        private void SubmitAll_Click(object sender, RoutedEventArgs e) {
            if (Helper.Verification()) {
                if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.SubmitAllItems)) {
                    // The batch call reports true if any single order went through. Orders already
                    // submitted are skipped inside submit.
                    ThreadProxy.Execute<HualeiSystemOrder[], bool>(this._viewModel.Submit, this._viewModel.Orders.ToArray(), SubmitCallback);
                }
            }
        }
        
        private void Eixt_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }
        
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e) {
            // A menu Tag of "Replace" overwrites every declared title. Any other Tag opens
            // find-and-replace over the existing titles.
            if (((MenuItem)(e.OriginalSource)).Tag.ToString() == "Replace") {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(JSON.GTA.Logistics.HualeiSystem.Properties.Resources.DeclareEnNameSetAsTitle, ref value)) {
                    foreach (var item in this._viewModel.Orders) {
                        foreach (var product in item.OrderProduct) {
                            product.InvoiceTitle = value;
                        }
                    }
                }
            }
            else {
                FindAndReplace window = new FindAndReplace();
                window.Owner = this;
                if ((window.ShowDialog() == true)) {
                    foreach (var item in this._viewModel.Orders) {
                        foreach (var product in item.OrderProduct) {
                            product.InvoiceTitle = window.Executed(product.InvoiceTitle);
                        }
                    }
                }
                window = null;
            }
        }
        
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e) {
            // "Replace" writes the same value into every product's Sku.
            if (((MenuItem)(e.OriginalSource)).Tag.ToString() == "Replace") {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(JSON.GTA.Logistics.HualeiSystem.Properties.Resources.DeclareCnNameSetAsTitle, ref value)) {
                    foreach (var item in this._viewModel.Orders) {
                        foreach (var product in item.OrderProduct) {
                            product.Sku = value;
                        }
                    }
                }
            }
            else {
                FindAndReplace window = new FindAndReplace();
                window.Owner = this;
                if ((window.ShowDialog() == true)) {
                    foreach (var item in this._viewModel.Orders) {
                        item.Skus = window.Executed(item.Skus);
                    }
                }
                window = null;
            }
        }
        
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e) {
            // The menu Tag picks the operation passed to Calc, for example "Add" or "Divide". An
            // unknown Tag leaves amounts unchanged, and Converter then supplies null, which
            // string.Format shows as empty text.
            string type = ((MenuItem)(e.OriginalSource)).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(JSON.GTA.Logistics.HualeiSystem.Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value)) {
                foreach (var item in this._viewModel.Orders) {
                    foreach (var product in item.OrderProduct ) {
                        // The result is rounded to 2 digits. For example, 12.5 with Multiply 1.1
                        // gives 13.75.
                        product.InvoiceAmount = Calc((double)product.InvoiceAmount.Value, value, type, 2);
                    }
                }
            }
        }
        
        /// <summary>
        /// Unknown operation names return the source unchanged. "Replace" ignores the source and
        /// returns the input as is, without rounding.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2) {
            switch (type) {
                case "Add":
                    return Math.Round((source + value), disits);
                case "Subtract":
                    return Math.Round((source - value), disits);
                case "Multiply":
                    return Math.Round((source * value), disits);
                case "Divide":
                    try {
                        // Double division by zero does not throw, so zero is checked explicitly
                        // and the amount is kept.
                        return value == 0 ? source : Math.Round((source / value), disits);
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
        
        private string Converter(string type) {
            switch (type) {
                case "Add":
                    return JSON.GTA.Logistics.HualeiSystem.Properties.Resources.AddTitle;
                case "Subtract":
                    return JSON.GTA.Logistics.HualeiSystem.Properties.Resources.SubtractTitle;
                case "Multiply":
                    return JSON.GTA.Logistics.HualeiSystem.Properties.Resources.MultiplyTitle;
                case "Divide":
                    return JSON.GTA.Logistics.HualeiSystem.Properties.Resources.DivideTitle;
                case "Replace":
                    return JSON.GTA.Logistics.HualeiSystem.Properties.Resources.ReplaceTitle;
                default:
                    return null;
            }
        }
        
        private void WeightSetAs_Click(object sender, RoutedEventArgs e) {
            double value = 0;
            if (InputDialog.ShowInputDialog(JSON.GTA.Logistics.HualeiSystem.Properties.Resources.WeightSetAsTitle, ref value)) {
                foreach (var item in this._viewModel.Orders) {
                    foreach (var product in item.OrderProduct) {
                        // Every product gets the same weight. GetRequestString then sends the
                        // order weight as the sum of these values.
                        product.InvoiceWeight =Convert.ToDouble( value);
                    }
                }
            }
        }
        
        private void Distribution_Click(object sender, RoutedEventArgs e) {
            string type = null;
            if (InputDialog.ShowInputDialog("统一设置配货信息：", ref type)) {
                foreach (var item in this._viewModel.Orders) {
                    foreach (var product in item.OrderProduct) {
                        // ProductMessage is sent to the carrier as sku_code in GetRequestString.
                        product.ProductMessage = type;
                    }
                }
            }
        }
        
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e) {
            string type = ((MenuItem)(e.OriginalSource)).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(JSON.GTA.Logistics.HualeiSystem.Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value)) {
                foreach (var item in this._viewModel.Orders) {
                    foreach (var product in item.OrderProduct) {
                        var pieces = Calc(product.InvoicePcs, value, type);
                        // Piece counts never drop below 1. For example, 3 with Subtract 5 gives
                        // -2, which is stored as 1.
                        if (pieces < 1)
                        {
                            product.InvoicePcs = 1; 
                        }
                        else
                        {
                            product.InvoicePcs = pieces;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// This is the integer counterpart of Calc: there is no rounding, and integer division
        /// truncates (7 / 2 gives 3).
        /// </summary>
        private int Calc(int source, int value, string type) {
            switch (type) {
                case "Add":
                    return (source + value);
                case "Subtract":
                    return (source - value);
                case "Multiply":
                    return (source * value);
                case "Divide":
                    try {
                        // Integer division by zero throws DivideByZeroException, which is caught
                        // here so that the count is kept.
                        return (source / value);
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
        
        private void OrderInsurance_Click(object sender, RoutedEventArgs e) {
            string type = ((MenuItem)(e.OriginalSource)).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog("统一设置保险金额", ref value)) {
                foreach (var item in this._viewModel.Orders)
                {
                    // "Replace" stores the input directly. Other operations go through Calc and
                    // are rounded to 2 digits.
                    if (type != "Replace")
                    {
                        item.OrderInsurance = Calc(item.OrderInsurance, value, type,2);
                    }
                    else
                    {
                        item.OrderInsurance = value;
                    }
                }
            }
        }
        
        private void IsForecast_Click(object sender, RoutedEventArgs e)
        {
            // The flag is read by submit to decide whether the create request also asks for a
            // tracking number.
            Helper.IsForecast = bool.Parse(this.IsForecast.IsChecked.ToString());
        }
        
        /// <summary>
        /// The view model builds one HualeiSystemOrder per source order. It loads the carrier's
        /// channel list once the window has loaded and performs the submissions.
        /// </summary>
        private class ViewModel : INotifyPropertyChanged {
            
            [NonSerializedAttribute()]
            private PropertyChangedEventHandler _propertyChanged;
            
            private readonly CreateOrder _owner;
            
            private ReadOnlyCollection<string> _configs;
            
            private ReadOnlyCollection<HualeiSystemChannel> _channels;
            
            private bool _isWaiting;
            
            private string _waitMessage;
            
            private IList<Country2> _countrys;
            
            public event PropertyChangedEventHandler PropertyChanged {
                add {
                    _propertyChanged += value;
                }
                remove {
                    _propertyChanged -= value;
                }
            }
            
            protected virtual void OnPropertyChanged(string propertyName) {
                if ((_propertyChanged != null)) {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            
            public ViewModel(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) {
                this._owner = owner;
                this.ShopType = type;
                this.Source = datas;
                var items = new List<HualeiSystemOrder>();
                foreach (var item in datas) {
                    items.Add(new HualeiSystemOrder(item, type));
                }
                Orders = new ObservableCollection<HualeiSystemOrder>(items);
                // Channels are fetched only after the window is shown, so the wait state set
                // during the download has a window to display in.
                owner.Loaded += owner_Loaded;
            }
            
            private void owner_Loaded(object sender, RoutedEventArgs e) {
                ThreadProxy.Execute<HualeiSystemChannel[]>(this.GetLogisticsWays, this.GetLogisticsWayCallback);
            }
            
            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj) {
                if (obj.HasError) {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                    // If the channel list cannot be loaded, the dialog closes with a false result,
                    // because orders cannot be submitted without a channel.
                    _owner.DialogResult = false;
                    return;
                }
                var result = obj.Result as HualeiSystemChannel[];
                // The result is null when Verification failed, meaning no account is saved and the
                // login was not completed.
                if (result == null) {
                    _owner.DialogResult = false;
                    return;
                }
                Channels = new ReadOnlyCollection<HualeiSystemChannel>(result);
                this.MappingWays();
            }
            
            private HualeiSystemChannel[] GetLogisticsWays() {
                this.IsWaiting = true;
                this.WaitMessage = JSON.GTA.Lang.LoadingShippingWays;
                try {
                    if (Helper.Verification()) {
                        using (WebClient client = new WebClient()) {
                            JArray jArray = JArray.Parse(client.DownloadString(Helper.ChannelsUrl));
                            var result = new HualeiSystemChannel[jArray.Count];
                            for (int i = 0; i < result.Length; i++) {
                                result[i] = new HualeiSystemChannel();
                                // In each channel entry, product_id becomes the Id sent with the
                                // order and product_shortname becomes the Name used for mapping.
                                result[i].Id = jArray[i].Value<string>("product_id");
                                result[i].Name = jArray[i].Value<string>("product_shortname");
                            }
                            return result;
                        }
                    }
                    else {
                        return null;
                    }
                }
                finally {
                    this.IsWaiting = false;
                    this.WaitMessage = string.Empty;
                }
            }
            
            public ShopType ShopType {
                get;
                private set;
            }
            
            public ReadOnlyCollection<LogisticsOrder2> Source {
                get;
                private set;
            }
            
            public ObservableCollection<HualeiSystemOrder> Orders {
                get;
                private set;
            }
            
            public ReadOnlyCollection<string> Configs {
                get {
                    return this._configs;
                }
                set {
                    if ((this._configs != value)) {
                        this._configs = value;
                        this.OnPropertyChanged("Configs");
                    }
                }
            }
            
            public ReadOnlyCollection<HualeiSystemChannel> Channels {
                get {
                    return this._channels;
                }
                set {
                    if ((this._channels != value)) {
                        this._channels = value;
                        this.OnPropertyChanged("Channels");
                    }
                }
            }
            
            public bool IsWaiting {
                get {
                    return this._isWaiting;
                }
                set {
                    if ((this._isWaiting != value)) {
                        this._isWaiting = value;
                        this.OnPropertyChanged("IsWaiting");
                    }
                }
            }
            
            public string WaitMessage {
                get {
                    return this._waitMessage;
                }
                set {
                    if ((this._waitMessage != value)) {
                        this._waitMessage = value;
                        this.OnPropertyChanged("WaitMessage");
                    }
                }
            }
            
            public bool Submit(HualeiSystemOrder data) {
                this.IsWaiting = true;
                bool flag = this.submit(data);
                this.IsWaiting = false;
                return flag;
            }
            
            /// <summary>
            /// The result is true if at least one order succeeded. One failure does not stop the
            /// rest, because submit records errors on the order instead of throwing.
            /// </summary>
            public bool Submit(HualeiSystemOrder[] datas) {
                bool result = false;
                this.IsWaiting = true;
                foreach (var data in datas) {
                    if (this.submit(data)) {
                        result = true;
                    }
                }
                this.IsWaiting = false;
                return result;
            }

            private bool ForecastOrder(HualeiSystemOrder item )
            {
                using (WebClient client = new WebClient())
                {
                    CusIdAndToken cusAndToke = new CusIdAndToken();
                    // Per the saved-account layout, index 1 holds customer_id.
                    string[] getCusIdAndToken = cusAndToke.CusIdToken;

                    String resultString;
                    if (getCusIdAndToken == null || getCusIdAndToken.Length <= 1)
                    {
                        // Without a saved account, the null argument is formatted as empty text,
                        // so the request carries an empty customer_id.
                        resultString = client.DownloadString(Helper.PostOrderUrl + string.Format("?customer_id={0}&order_customerinvoicecode={1}", null, item.CustomerInvoiceCode));
                    }
                    else {
                        resultString = client.DownloadString(Helper.PostOrderUrl + string.Format("?customer_id={0}&order_customerinvoicecode={1}", getCusIdAndToken[1], item.CustomerInvoiceCode));
                    }
                    
                    // The forecast counts as successful only when the whole body is "true",
                    // ignoring case.
                    if (String.Compare(resultString, "true", true) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }

            }
            
            /// <summary>
            /// Already-submitted orders are skipped and yield false. A non-empty validation Error
            /// is copied to ErrorMessage and no request is made.
            /// </summary>
            private bool submit(HualeiSystemOrder data) {
                if (!data.IsSubmitted) {
                    var checkResult = data.Error;

                    if (string.IsNullOrWhiteSpace(checkResult)) {
                        try {
                            using (WebClient client = new WebClient()) {
                                // The body is form-encoded, and the order JSON is URL-encoded as
                                // the single "param" field.
                                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                                string resultString = string.Empty;
                                if (Helper.IsForecast)
                                {                                

                                     // getTrackingNumber=2 is added only when the forecast
                                     // checkbox was ticked.
                                     resultString = Encoding.UTF8.GetString(client.UploadData(Helper.orderUrl, "POST", Encoding.UTF8.GetBytes("getTrackingNumber=2&param=" + HttpUtility.UrlEncode(Helper.GetRequestString(data)))));
                                }
                                else
                                {
                                     resultString = Encoding.UTF8.GetString(client.UploadData(Helper.orderUrl, "POST", Encoding.UTF8.GetBytes("param=" + HttpUtility.UrlEncode(Helper.GetRequestString(data)))));
                                }
                                
                                JObject jObject = Helper.GetResult(resultString);
                                // "ack" is compared ignoring case. Any other value means
                                // rejection, and the decoded "message" is shown on the order.
                                if (string.Compare(jObject["ack"].ToString(), "true", true) == 0) {

                                    string waybillNumber = jObject["tracking_number"].ToString();
                                    var shippingMethod = data.Channel.Name;
                                    string shippingContactName = HttpUtility.UrlDecode(jObject["post_customername"].ToString());
                                    string shippingContactAddress = HttpUtility.UrlDecode(jObject["return_address"].ToString());
                                    var orderInvoiceCode = jObject["order_id"].Value<string>();
                                    // These are nullable sums, so a single product with a null
                                    // amount or weight makes that total null (5.0 plus null gives
                                    // null).
                                    double? declarationPrice = 0;
                                    double? weight = 0;
                                    foreach (var item in data.OrderProduct)
                                    {
                                        declarationPrice = declarationPrice + item.InvoiceAmount;
                                        weight = weight + item.InvoiceWeight;
                                    }



                                    data.Source.NewLogistics = new LogisticsResult2(waybillNumber, shippingMethod, declarationPrice, weight, orderInvoiceCode, shippingContactName, null, shippingContactAddress);
                                    // The order is marked submitted before the forecast call. If
                                    // the forecast then fails, the order stays submitted and is
                                    // not sent again, but this method returns false.
                                    data.IsSubmitted = true;
                                    data.ErrorMessage = string.Empty;

                                        
                                    return this.ForecastOrder(data);
                                }
                                else {
                                    data.ErrorMessage = HttpUtility.UrlDecode(jObject["message"].ToString());
                                }
                            }
                        }
                        catch (Exception value) {
                            // Network, parse and missing-key failures all end up as the order's
                            // error message. The method then returns false.
                            data.ErrorMessage = value.Message;
                        }
                    }
                    else {
                        data.ErrorMessage = checkResult;
                    }
                }
                return false;
            }
            
            public IList<Country2> Countrys {
                get {
                    if (this._countrys == null) {
                        // The country list is fetched on first access and reused after that.
                        this._countrys = Country2Collection.Current;
                    }
                    return this._countrys;
                }
            }
            
            internal void MappingWays() {
                // Each distinct old shipping way is mapped to a channel name. Channels must
                // already be loaded, or Select on null throws.
                var dict = new LogisticsHelper().Mapping(this.ShopType, Helper.Company, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.Name).ToArray(), true);
                if (dict != null) {
                    foreach (var order in this.Orders) {
                        // Every order's old shipping way must be a key in the dictionary, and its
                        // value must match a loaded channel name; otherwise the indexer or First
                        // throws.
                        order.Channel = Channels.First(p => p.Name == dict[order.Source.OldLogistics.ShippingWay]);
                    }
                }
            }
        }
    }
}
