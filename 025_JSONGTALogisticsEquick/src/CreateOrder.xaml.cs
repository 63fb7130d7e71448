/*
 * Implements a dialog where queued logistics orders are reviewed, bulk-edited and submitted to a
 * remote SOAP service, plus the helpers and the carrier entry point around it. The ILogistics2
 * implementation opens the dialog, which wraps each LogisticsOrder2 in an editable, validating
 * EquickOrder held by the view model's Orders. Menu handlers apply one arithmetic or text
 * operation to every order, and submit buttons pass orders to the view model's Submit through
 * ThreadProxy. A true result offers to drop submitted rows, and emptying Orders closes the dialog
 * with a true result. Helper supplies the login check, raw SOAP posting, JSON error parsing and a
 * configured SOAP client.
 */
namespace JSON.GTA.Logistics.Equick
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using JSON.GTA;
    using JSON.GTA.ControlLibrary;
    using JSON.GTA.Utilities;
    using JSON.GTA.Logistics;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Set once in the constructor and also used as the DataContext; every handler reads
        /// Orders, Channels, Submit and MappingWays from it.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            InitializeComponent();
            // The window passes itself to the view model, which also receives the raw orders and
            // shop type.
            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult true, which happens here only
        /// when Orders becomes empty after removals.
        /// </summary>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            // A WPF window must be made on the UI thread, so a call from another thread re-enters
            // this method through Dispatcher.Invoke and blocks until the dialog closes.
            if (JSON.GTA.ApplicationExt.IsUIThread(Application.Current))
            {
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            else
            {
                // Dispatcher.Invoke returns object, so the bool result from the nested call is
                // unboxed here.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, JSON.GTA.API.Contract.ShopType, bool>(ShowDialog), datas, type);
            }
        }

        /// <summary>
        /// The clicked button's Tag carries the order for its row; nothing is sent if the login
        /// check or the confirmation fails.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                {
                    var order = (EquickOrder)((Button)sender).Tag;
                    // DefaultCallback receives the bool that Submit returns.
                    ThreadProxy.Execute<EquickOrder, bool>(_viewModels.Submit, order, DefaultCallback);
                }
            }
        }

        /// <summary>
        /// Only a true Submit result offers removal; on false the orders stay in the list and
        /// nothing else happens here.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        /// <summary>
        /// Removes every order flagged IsSubmitted, not only the one just sent, and only after the
        /// user confirms.
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot, so the sequence being enumerated is not changed while
                // orders are removed from Orders.
                foreach (var order in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(order);
                }

                if (_viewModels.Orders.Count == 0)
                {
                    // Setting DialogResult on a modal WPF window closes it, so
                    // CreateOrder.ShowDialog returns true.
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Reset copies the fields back from the source order, dropping this row's edits.
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var order = (EquickOrder)((Button)sender).Tag;
                order.Reset();
            }
        }

        /// <summary>
        /// Removing the last row closes the dialog with a true result, the same as when submitted
        /// rows are removed.
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var order = (EquickOrder)((Button)sender).Tag;
                _viewModels.Orders.Remove(order);

                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// The login window's result is ignored here; the next submit checks the login again.
        /// </summary>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Channel mapping needs the channel list loaded when the view model was built; an empty or
        /// null list only shows a message.
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModels.Channels != null && _viewModels.Channels.Count > 0)
            {
                _viewModels.MappingWays();
            }
            else
            {
                MessageBoxHelper.ShowMessage("当前物流渠道为空，请从新进入提交界面获取");
            }
        }

        /// <summary>
        /// Each order is reset on its own, so edits made through the bulk menus are lost for all
        /// rows.
        /// </summary>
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

        /// <summary>
        /// The array holds every order now in the list, including any already marked submitted.
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    ThreadProxy.Execute<EquickOrder[], bool>(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
                }
            }
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false to the caller.
        /// </summary>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The menu item's Tag names the operation ("Add", "Subtract", "Multiply", "Divide",
        /// "Replace"); Converter turns it into the title shown in the input prompt.
        /// </summary>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var weight = 0.0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref weight))
            {
                foreach (var order in _viewModels.Orders)
                {
                    // Uses three decimals. For example, a weight of 0.2 with Multiply 1.5 gives
                    // Math.Round(0.3000…, 3) = 0.3, which is then stored as a float.
                    order.Weight = (float)Calc(order.Weight, weight, type, 3);
                }
            }
        }

        /// <summary>
        /// Integer version used for piece counts. Division truncates (5 Divide 2 gives 2), and
        /// dividing by zero throws DivideByZeroException, which the catch turns into the unchanged
        /// source. An unknown type also returns the source.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add":
                    return source + value;
                case "Subtract":
                    return source - value;
                case "Multiply":
                    return source * value;
                case "Divide":
                    try
                    {
                        // Integer division by zero is the exception the catch below handles.
                        return source / value;
                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Double version used for weight and price. Add, Subtract, Multiply and Divide round to
        /// disits places, while Replace returns the input unrounded. A zero divisor is checked
        /// before dividing and leaves the source as it is.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    try
                    {
                        // Double division by zero would give Infinity or NaN rather than throw, so
                        // the explicit zero check is what keeps the source.
                        return value == 0 ? source : Math.Round(source / value, disits);
                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// For an unknown type it returns null, which string.Format puts into the prompt as an
        /// empty string.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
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
        /// A Tag of "Replace" sets one typed English name on every order; any other Tag opens
        /// FindAndReplace and applies its Executed transform to each order's current NameEn.
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var content = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref content))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        order.NameEn = content;
                    }
                }
            }
            else
            {
                var window = new FindAndReplace { Owner = this };
                if (window.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        // Runs only when the find-and-replace window closes with true; a cancel
                        // leaves every name unchanged.
                        order.NameEn = window.Executed(order.NameEn);
                    }
                }
                window = null;
            }
        }

        /// <summary>
        /// Same flow as the English-name handler, applied to NameCn with the Chinese-name prompt
        /// title.
        /// </summary>
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var content = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref content))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        order.NameCn = content;
                    }
                }
            }
            else
            {
                var window = new FindAndReplace { Owner = this };
                if (window.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        order.NameCn = window.Executed(order.NameCn);
                    }
                }
                window = null;
            }
        }

        /// <summary>
        /// The typed count is combined with each order's Quantity through the integer Calc.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var content = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref content))
            {
                foreach (var order in _viewModels.Orders)
                {
                    int result = Calc(order.Quantity, content, type);
                    // Clamps the result to at least one piece. For example, quantity 3 with
                    // Subtract 5 gives -2, which is stored as 1.
                    if (result < 1)
                        order.Quantity = 1;
                    else
                        order.Quantity = result;
                }
            }
        }

        /// <summary>
        /// Uses the double Calc with its default two decimals. For example, a value of 12.5 with
        /// Multiply 1.1 gives 13.75; Divide by 0 leaves it unchanged.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var content = 0.0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref content))
            {
                foreach (var order in _viewModels.Orders)
                {
                    order.OrderValue = Calc(order.OrderValue, content, type);
                }
            }
        }
    }

    /// <summary>
    /// Shared static helpers for posting to the remote service and for reading its replies and the
    /// stored credentials.
    /// </summary>
    public static class Helper
    {
        public static readonly string ApiUrl = "http://eoc.equick.cn/OpenClientWebServices/EOCWebServices.asmx";

        /// <summary>
        /// The payload is parsed as XML before sending, so malformed content throws before any
        /// request is made. The request goes out with SOAP 1.1 headers whose SOAPAction is built
        /// from the method name, and the reply is parsed into the same XmlDocument that is
        /// returned.
        /// </summary>
        public static System.Xml.XmlDocument GetPostData(string method, string content)
        {
            using (System.Net.WebClient HttpWebClient = new System.Net.WebClient())
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // A null XmlResolver means external resources referenced by the XML are not
                // fetched while it is loaded.
                doc.XmlResolver = null;
                doc.LoadXml(content);
                content = doc.OuterXml;

                HttpWebClient.Headers["Content-Type"] = "text/xml; charset=utf-8";
                HttpWebClient.Headers["SOAPAction"] = string.Format("http://tempuri.org/{0}", method);

                // UploadData without a method argument sends a POST; both the request and the
                // reply are handled as UTF-8.
                var result = System.Text.Encoding.UTF8.GetString(HttpWebClient.UploadData(ApiUrl, System.Text.Encoding.UTF8.GetBytes(content)));
                // A blank reply throws instead of being parsed, since LoadXml cannot read empty
                // text.
                if (string.IsNullOrWhiteSpace(result))
                {
                    throw new Exception("返回为空,请联系网易速达");
                }

                doc.LoadXml(result);
                return doc;
            }
        }

        /// <summary>
        /// Returns whatever LogisticsClientHelper.Read stores for this carrier; ValidationLogin
        /// expects two entries.
        /// </summary>
        public static string[] GetCusPas()
        {
            var ss = LogisticsClientHelper.Read(LogisticsCompany.EQuick);
            return ss;
        }

        /// <summary>
        /// Counts the login as valid only with exactly two non-blank entries; otherwise it shows
        /// the login window and returns that window's result, so true can also come from a fresh
        /// login.
        /// </summary>
        public static bool ValidationLogin()
        {
            var account = GetCusPas();

            if (account != null && account.Length == 2 && !string.IsNullOrWhiteSpace(account[0]) && !string.IsNullOrWhiteSpace(account[1]))
            {
                return true;
            }

            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Success means the reply's "ask" field compares equal to "Success" under the
        /// culture-sensitive string.CompareTo.
        /// </summary>
        public static bool IsAskSuccess(JObject jo)
        {
            return jo.Value<string>("ask").CompareTo("Success") == 0;
        }

        /// <summary>
        /// Prefers errCode and errMessage inside a nested "Error" object. If both are blank, or
        /// reading them throws (for example, when "Error" is absent and errors is null), it uses
        /// the top-level err_code and message instead. For example, an Error of {errCode:"E1",
        /// errMessage:"bad"} gives "code:E1,message:bad".
        /// </summary>
        public static string GetErrorMessage(JObject jo)
        {
            try
            {
                JObject errors = jo.Value<JObject>("Error");
                string message = errors.Value<string>("errMessage");
                string code = errors.Value<string>("errCode");

                if (string.IsNullOrWhiteSpace(message) && string.IsNullOrWhiteSpace(code))
                {
                    return string.Format("code:{0},message:{1}", jo.Value<string>("err_code"), jo.Value<string>("message"));
                }
                else
                {
                    return string.Format("code:{0},message:{1}", code, message);
                }
            }
            catch (Exception)
            {
                return string.Format("code:{0},message:{1}", jo.Value<string>("err_code"), jo.Value<string>("message"));
            }
        }


        /// <summary>
        /// Builds the generated SOAP client in code rather than from configuration, with an
        /// unsecured HTTP binding aimed at the same address as ApiUrl.
        /// </summary>
        public static EquickService.EOCWebServicesSoapClient Create()
        {
            var binding = new System.ServiceModel.BasicHttpBinding();

            binding.AllowCookies = false;
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard;

            // Buffer and received-message limits are raised to int.MaxValue so large replies are
            // not rejected by the default size quotas.
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MessageEncoding = System.ServiceModel.WSMessageEncoding.Text;
            binding.TextEncoding = System.Text.Encoding.UTF8;
            binding.TransferMode = System.ServiceModel.TransferMode.Buffered;
            binding.UseDefaultWebProxy = true;

            binding.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas
            {
                MaxDepth = 32,
                MaxStringContentLength = int.MaxValue,
                MaxArrayLength = 16384,
                MaxBytesPerRead = 4096,
                MaxNameTableCharCount = 16384
            };

            binding.Security = new System.ServiceModel.BasicHttpSecurity();
            // With Mode set to None, the transport and message security settings below are not
            // applied to calls.
            binding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.None;

            binding.Security.Transport = new System.ServiceModel.HttpTransportSecurity
            {
                ClientCredentialType = (System.ServiceModel.HttpClientCredentialType.None),
                ProxyCredentialType = (System.ServiceModel.HttpProxyCredentialType.None),
                Realm = ""
            };

            binding.Security.Message = new System.ServiceModel.BasicHttpMessageSecurity
            {
                ClientCredentialType = (System.ServiceModel.BasicHttpMessageCredentialType.UserName),
                AlgorithmSuite = (System.ServiceModel.Security.SecurityAlgorithmSuite.Default)
            };

            return new EquickService.EOCWebServicesSoapClient(
                binding,
                new System.ServiceModel.EndpointAddress("http://eoc.equick.cn/OpenClientWebServices/EOCWebServices.asmx"));
        }
    }

    /// <summary>
    /// Carrier entry point the host program calls through ILogistics2 to create orders and print
    /// labels.
    /// </summary>
    public class EquickLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.EQuick; }
        }

        public bool CreateOrders(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            // Blocks until the order dialog closes, marshalling to the UI thread if needed.
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, JSON.GTA.API.Contract.ShopType type)
        {
            // Tracking lookup is not provided by this carrier implementation and returns null.
            return null;
        }

        private string GetTrackJsonStr(string packageCode)
        {
            // Produces a one-field JSON object of the form {"trackingnumber": code}.
            return Newtonsoft.Json.JsonConvert.SerializeObject(new { trackingnumber = packageCode });
        }

        /// <summary>
        /// After the login check, collects tracking numbers in packageList order and returns true
        /// only when the label dialog closes with true; a failed login returns false without
        /// opening it.
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, JSON.GTA.API.Contract.ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                var array = new List<string>();
                foreach (var item in packageList)
                {
                    array.Add(item.TrackingNumber);
                }

                return new PrintLabels(array.ToArray()).ShowDialog() == true;
            }

            return false;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Editable copy of one source order used as a grid row. Setters raise PropertyChanged only
    /// when the value actually changes, and IDataErrorInfo reports a missing receiver name or
    /// channel.
    /// </summary>
    public class EquickOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The attribute sits on the field so that subscribed handlers are left out when the object
        /// is serialized.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Every field starts from Source through Reset. The null check runs first because Reset
        /// reads Source.
        /// </summary>
        public EquickOrder(LogisticsOrder2 order)
        {
            if (order == null)
                throw new ArgumentNullException("data");
            this.Source = order;

            this.Reset();
        }

        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// Does not touch Shipping_method, ErrorMessage, IsSubmitted, Consignee_company or
        /// Consignee_email, so a reset keeps the chosen channel and submit state.
        /// </summary>
        public void Reset()
        {
            this.Reference_no = this.Source.Number;
            // A declared weight of zero becomes 0.2 so the order never starts with an empty
            // weight.
            this.Weight = this.Source.DeclareWeight == 0 ? 0.2f : (float)this.Source.DeclareWeight;
            this.Quantity = this.Source.Quantity;
            this.Consignee_name = this.Source.Receiver.Name;
            this.Consignee_countrycode = this.Source.Receiver.Country.Code;
            this.Consignee_province = this.Source.Receiver.Province;
            this.Consignee_city = this.Source.Receiver.City;
            this.Consignee_street = this.Source.Receiver.Street;
            this.Consignee_postcode = this.Source.Receiver.Postcode;
            this.Consignee_telephone = this.Source.Receiver.Tel;
            this.Consignee_mobile = this.Source.Receiver.Mobile;
            this.OrderValue = this.Source.DeclareValue;
            this.NameCn = this.Source.TradeNameCN;
            this.NameEn = this.Source.TradeName;
            // SKUs and product remarks are joined in product order with commas; for example,
            // products with SKUs "A" and "B" give "A,B".
            this.GoodSku = string.Join(",", this.Source.Products.Select(t => t.SkuCode));
            this.Remark = string.Join(",", this.Source.Products.Select(t => t.Remark));
            this.TrackNum = this.Source.OldLogistics.TrackingNumber;
        }

        private string _nameCn;
        /// <summary>
        ///    中文品名
        /// </summary>
        public string NameCn
        {
            get
            {
                return this._nameCn;
            }
            set
            {
                if (this._nameCn != value)
                {
                    this._nameCn = value;
                    this.OnPropertyChanged("NameCn");
                }
            }
        }

        private string _nameEn;
        /// <summary>
        ///    英文品名
        /// </summary>
        public string NameEn
        {
            get
            {
                return this._nameEn;
            }
            set
            {
                if (this._nameEn != value)
                {
                    this._nameEn = value;
                    this.OnPropertyChanged("NameEn");
                }
            }
        }

        private string goodSku;
        /// <summary>
        ///    商品SKU
        /// </summary>
        public string GoodSku
        {
            get
            {
                return this.goodSku;
            }
            set
            {
                if (this.goodSku != value)
                {
                    this.goodSku = value;
                    this.OnPropertyChanged("GoodSku");
                }
            }
        }

        private double _orderValue;
        /// <summary>
        ///    申报价值
        /// </summary>
        public double OrderValue
        {
            get
            {
                return this._orderValue;
            }
            set
            {
                if (this._orderValue != value)
                {
                    this._orderValue = value;
                    this.OnPropertyChanged("OrderValue");
                }
            }
        }

        private string reference_no;
        /// <summary>
        ///    客户自定义订单号
        /// </summary>
        public string Reference_no
        {
            get
            {
                return this.reference_no;
            }
            set
            {
                if (this.reference_no != value)
                {
                    this.reference_no = value;
                    this.OnPropertyChanged("Reference_no");
                }
            }
        }

        private EquickChannel shipping_method;
        /// <summary>
        ///    渠道代码
        /// </summary>
        public EquickChannel Shipping_method
        {
            get
            {
                return this.shipping_method;
            }
            set
            {
                // Compares references, so assigning a different channel instance with the same
                // Code still raises a change notification.
                if ((object)this.shipping_method != (object)value)
                {
                    this.shipping_method = value;
                    this.OnPropertyChanged("Shipping_method");
                }
            }
        }

        private string _trackNum;
        /// <summary>
        ///    指定运单号
        /// </summary>
        public string TrackNum
        {
            get
            {
                return this._trackNum;
            }
            set
            {
                if (this._trackNum != value)
                {
                    this._trackNum = value;
                    this.OnPropertyChanged("TrackNum");
                }
            }
        }

        private float order_weight;
        /// <summary>
        ///    包裹重量
        /// </summary>
        public float Weight
        {
            get
            {
                return this.order_weight;
            }
            set
            {
                // Exact float comparison; results of bulk Calc edits that differ only beyond float
                // precision do not raise a notification.
                if (this.order_weight != value)
                {
                    this.order_weight = value;
                    this.OnPropertyChanged("Weight");
                }
            }
        }

        private int order_pieces;
        /// <summary>
        ///    包裹件数
        /// </summary>
        public int Quantity
        {
            get
            {
                return this.order_pieces;
            }
            set
            {
                if (this.order_pieces != value)
                {
                    this.order_pieces = value;
                    this.OnPropertyChanged("Quantity");
                }
            }
        }

        private string order_info;
        /// <summary>
        ///    包裹备注
        /// </summary>
        public string Remark
        {
            get
            {
                return this.order_info;
            }
            set
            {
                if (this.order_info != value)
                {
                    this.order_info = value;
                    this.OnPropertyChanged("Remark");
                }
            }
        }

        private string consignee_name;
        /// <summary>
        ///    收件人名称
        /// </summary>
        public string Consignee_name
        {
            get
            {
                return this.consignee_name;
            }
            set
            {
                if (this.consignee_name != value)
                {
                    this.consignee_name = value;
                    this.OnPropertyChanged("Consignee_name");
                }
            }
        }

        private string consignee_company;
        /// <summary>
        ///    收件人公司
        /// </summary>
        public string Consignee_company
        {
            get
            {
                return this.consignee_company;
            }
            set
            {
                if (this.consignee_company != value)
                {
                    this.consignee_company = value;
                    this.OnPropertyChanged("Consignee_company");
                }
            }
        }

        private string consignee_countrycode;
        /// <summary>
        ///    收件人国家代码
        /// </summary>
        public string Consignee_countrycode
        {
            get
            {
                return this.consignee_countrycode;
            }
            set
            {
                if (this.consignee_countrycode != value)
                {
                    this.consignee_countrycode = value;
                    this.OnPropertyChanged("Consignee_countrycode");
                }
            }
        }

        private string consignee_province;
        /// <summary>
        ///    收件人省
        /// </summary>
        public string Consignee_province
        {
            get
            {
                return this.consignee_province;
            }
            set
            {
                if (this.consignee_province != value)
                {
                    this.consignee_province = value;
                    this.OnPropertyChanged("Consignee_province");
                }
            }
        }

        private string consignee_city;
        /// <summary>
        ///    收件人城市
        /// </summary>
        public string Consignee_city
        {
            get
            {
                return this.consignee_city;
            }
            set
            {
                if (this.consignee_city != value)
                {
                    this.consignee_city = value;
                    this.OnPropertyChanged("Consignee_city");
                }
            }
        }

        private string consignee_street;
        /// <summary>
        ///    收件人街道
        /// </summary>
        public string Consignee_street
        {
            get
            {
                return this.consignee_street;
            }
            set
            {
                if (this.consignee_street != value)
                {
                    this.consignee_street = value;
                    this.OnPropertyChanged("Consignee_street");
                }
            }
        }

        private string consignee_postcode;
        /// <summary>
        ///    收件人邮编
        /// </summary>
        public string Consignee_postcode
        {
            get
            {
                return this.consignee_postcode;
            }
            set
            {
                if (this.consignee_postcode != value)
                {
                    this.consignee_postcode = value;
                    this.OnPropertyChanged("Consignee_postcode");
                }
            }
        }

        private string consignee_telephone;
        /// <summary>
        ///    收件人电话
        /// </summary>
        public string Consignee_telephone
        {
            get
            {
                return this.consignee_telephone;
            }
            set
            {
                if (this.consignee_telephone != value)
                {
                    this.consignee_telephone = value;
                    this.OnPropertyChanged("Consignee_telephone");
                }
            }
        }

        private string consignee_mobile;
        /// <summary>
        ///    收件人手机
        /// </summary>
        public string Consignee_mobile
        {
            get
            {
                return this.consignee_mobile;
            }
            set
            {
                if (this.consignee_mobile != value)
                {
                    this.consignee_mobile = value;
                    this.OnPropertyChanged("Consignee_mobile");
                }
            }
        }

        private string consignee_email;
        /// <summary>
        ///    收件人邮箱
        /// </summary>
        public string Consignee_email
        {
            get
            {
                return this.consignee_email;
            }
            set
            {
                if (this.consignee_email != value)
                {
                    this.consignee_email = value;
                    this.OnPropertyChanged("Consignee_email");
                }
            }
        }

        /// <summary>
        /// Text shown against a row; HasErrorMessage is derived from it.
        /// </summary>
        private string _errorMessage;
        public string ErrorMessage
        {
            get
            {
                return this._errorMessage;
            }
            set
            {
                if (this._errorMessage != value)
                {
                    this._errorMessage = value;
                    this.OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage has no setter, so its change is announced here whenever
                    // ErrorMessage changes.
                    this.OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        public bool HasErrorMessage
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.ErrorMessage);
            }
        }



        /// <summary>
        /// Flag read by RemoveSubmit to decide which rows to drop after a successful submit.
        /// </summary>
        private bool _isSubmitted;

        public bool IsSubmitted
        {
            get
            {
                return _isSubmitted;
            }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    this.OnPropertyChanged("IsSubmitted");
                }
            }
        }

        /// <summary>
        /// Combines the two per-column checks, skipping blank results and joining the rest with
        /// newlines; it is empty when both fields are valid.
        /// </summary>
        public string Error
        {
            get
            {
                string[] validationFiles = new string[] {this["Consignee_name"],this["Shipping_method"] };
                return string.Join(Environment.NewLine, validationFiles.Where(e => (!string.IsNullOrWhiteSpace(e))));
            }
        }

        /// <summary>
        /// Returns an empty string for valid values and for any column other than the two checked.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Consignee_name":
                        if (string.IsNullOrWhiteSpace(this.Consignee_name))
                        {
                            return Properties.Resources.NotNull;
                        }
                        break;
                    case "Shipping_method":
                        // A channel object whose Code is blank counts as no channel.
                        if (this.Shipping_method == null || string.IsNullOrWhiteSpace(this.Shipping_method.Code))
                        {
                            return "所选物流渠道不能为空";
                        }
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Immutable code and Chinese-name pair for one shipping channel, assigned to orders through
    /// Shipping_method.
    /// </summary>
    public class EquickChannel
    {
        public EquickChannel(string code, string cn_name)
        {
            Code = code;
            Cn_name = cn_name;
        }

        public string Code { get; private set; }
        public string Cn_name { get; private set; }
    }
}
