/*
 * Runs a modal WPF window that turns a read-only list of LogisticsOrder2 records into editable
 * CDEKSystemOrders rows, lets the user bulk-edit them, and posts each row to the delivery API as
 * an XML request. The nested ViewModels is the window's DataContext. On the window's Loaded event
 * it runs Helper.GetRusCitiesPostcode on a worker through ThreadProxy, and its callback builds
 * Orders from Source. Submitting builds the request with GetXmlDatas, posts it form-encoded, and
 * writes either a dispatch number or translated error text back onto the row. The window's click
 * handlers edit Orders in place, hand submits to ThreadProxy, and end the dialog with DialogResult
 * true once no rows remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows;
using System.Windows.Controls;

using JSON.GTA.ControlLibrary;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using JSON.GTA.BLL;
using JSON.Translators;
using JSON.GTA.Logistics.CDEKSystem.Properties;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;

namespace JSON.GTA.Logistics.CDEKSystem
{
    /// <summary>
    /// createorder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        #region ViewModels
        /// <summary>
        /// Set once in the constructor and shared by every handler below; all bulk edits go through
        /// its Orders collection.
        /// </summary>
        private ViewModels   _viewModels;
        /// <summary>
        /// Holds the window's bindable state. Each property setter here raises PropertyChanged only
        /// when the new value differs from the stored one, so assigning the same reference does not
        /// refresh bindings.
        /// </summary>
        public class ViewModels : INotifyPropertyChanged
        {
            #region PropertyChanged

            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { _propertyChanged += value; }
                remove { _propertyChanged -= value; }
            }

            /// <summary>
            /// Raises PropertyChanged with the given name and does nothing when no handler is
            /// attached. Callers pass string literals, so renaming a property means renaming its
            /// string as well.
            /// </summary>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #endregion
            #region Properties

            private readonly CreateOrder _owner;
            private Dictionary<string, List<MyTypes>> _citiesDic;
            private bool  _isWaiting;
            private string _waitMessage;

            /// <summary>
            /// Turned on around the initial load and around each Submit call, and turned off when
            /// they finish.
            /// </summary>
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

            /// <summary>
            /// Marketplace of the source orders, fixed at construction.
            /// </summary>
            public  ShopType                        ShopType { get; private set; }
            
            /// <summary>
            /// The original orders handed to the window; GetCitiesListCallback wraps each one in a
            /// CDEKSystemOrders row.
            /// </summary>
            public ReadOnlyCollection<LogisticsOrder2> Source { get;private set; }

            public Dictionary<string, List<MyTypes>> CitiesDic
            {
                get { return _citiesDic; }
                set
                {

                    if (_citiesDic != value)
                    {
                        _citiesDic = value;
                        this.OnPropertyChanged("CitiesDic");
                    }
                }
            }

            public ObservableCollection<CDEKSystemOrders> _orders;

            /// <summary>
            /// Null until GetCitiesListCallback has run. The callback replaces the whole collection
            /// instead of adding to it, so bindings see one Orders change rather than per-item
            /// events.
            /// </summary>
            public ObservableCollection<CDEKSystemOrders> Orders
            {
                get
                {
                    return _orders;
                }
                set
                {
                    if (this._orders != value)
                    {
                        _orders = value;
                        this.OnPropertyChanged("Orders");
                    }
                }
            }

            #endregion
            #region Constructors

            /// <summary>
            /// Stores the inputs and subscribes to the owner's Loaded event, so loading starts when
            /// the window is shown rather than when it is constructed.
            /// </summary>
            public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
            {
                this._owner         = owner;
                this.ShopType       = type;
                this.Source         = datas;

                _owner.Loaded += _owner_Loaded;
            }

            #endregion
            #region Event Handler

            /// <summary>
            /// When login validation fails, nothing is loaded and Orders stays null. Otherwise it
            /// shows the wait state and runs GetRusCitiesPostcode through ThreadProxy, which passes
            /// the outcome to GetCitiesListCallback.
            /// </summary>
            void _owner_Loaded(object sender, RoutedEventArgs e)
            {
                if (Helper.ValidationLogin())
                {
                    IsWaiting = true;
                    this.WaitMessage = "正在获取数据……";
                    ThreadProxy.Execute(Helper.GetRusCitiesPostcode, this.GetCitiesListCallback, null);
                }
            }

            /// <summary>
            /// Clears the wait state before either branch runs. On success each Source item becomes
            /// one CDEKSystemOrders in the same order, so three source orders give three rows.
            /// </summary>
            private void GetCitiesListCallback(ThreadProxyCallbackResult obj)
            {
                IsWaiting = false;
                this.WaitMessage = string.Empty;
                // On error, Orders stays empty and the window shows no rows.
                if (obj.HasError)
                {
                    this.Orders = new ObservableCollection<CDEKSystemOrders>();
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
                    return;
                }

                var listOrder = new List<CDEKSystemOrders>();

                foreach (var item in this.Source)
                {
                    listOrder.Add(new CDEKSystemOrders(item));
                }

                this.Orders = new ObservableCollection<CDEKSystemOrders>(listOrder);
            }


            #endregion
            #region Methods
            /// <summary>
            /// Wraps submit in the waiting flag. ThreadProxy calls it on a worker from
            /// SubmitSingle_Click, and the returned bool becomes the callback's Result.
            /// </summary>
            public bool Submit(CDEKSystemOrders order)
            {
                IsWaiting = true;
                bool result = submit(order);
                IsWaiting = false;

                return result;
            }

            /// <summary>
            /// Returns true at once for a row that is already submitted, so submitting it again
            /// does nothing. Otherwise order.Error must be blank, or a fixed required-fields
            /// message replaces the row's error. The method returns true only when the response
            /// carries a DispatchNumber. Every other path either records ErrorMessage or shows a
            /// dialog, and then returns false.
            /// </summary>
            private bool submit(CDEKSystemOrders order)
            {
                if (!order.IsSubmitted)
                {
                    string errMsg = order.Error;

                    if (string.IsNullOrWhiteSpace(errMsg))
                    {
                        #region 提交CDEK系统

                        // datas[0] is sent as Account, and datas[1] is used only inside the Secure
                        // hash in GetXmlDatas, so the array needs at least two entries.
                        string[] datas = Helper.CusIdAndToken();

                        string postData = string.Empty;
                        // Building the XML can throw: there may be no business, the sender
                        // postcode file may be missing, or the city lookup may fail. The message
                        // goes onto the row and no request is sent.
                        try
                        {
                            postData = GetXmlDatas(order, datas);
                        }
                        catch (Exception ex)
                        {
                            order.ErrorMessage = ex.Message;

                            return false;
                        }

                        using (WebClient client = new WebClient())
                        {
                            string result = null;
                            try
                            {
                                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                                // The body is sent as a form field, with the XML after
                                // "xml_request=" URL-encoded. Every value in GetXmlDatas is
                                // XML-escaped.
                                result = Encoding.UTF8.GetString(client.UploadData(Helper.SubmitUrl, "POST", Encoding.UTF8.GetBytes("xml_request=" + HttpUtility.UrlEncode(postData))));

                            }
                            catch
                            {
                                // A transport failure leaves result null, so the parsing block is
                                // skipped. submit then returns false without changing the row's
                                // ErrorMessage.
                                MessageBoxHelper.ShowDialogMessage("链接异常,请稍后再试,或联系俄罗斯快递CDEKSystem客服！", null);
                            }

                            if (result != null)
                            {

                                try
                                {
                                    // Every Order element in the response is scanned. The first
                                    // one with a DispatchNumber wins and ends the loop. Until
                                    // then, each Order's Msg is stripped, translated from Russian
                                    // to Simplified Chinese and appended to errMsg on its own
                                    // line. With no Order elements at all, the raw response text
                                    // becomes the error.
                                    XmlDocument xmlDocument = new System.Xml.XmlDocument();
                                    xmlDocument.LoadXml(result);

                                    System.Xml.XmlNodeList datasNodes = xmlDocument.GetElementsByTagName("Order");
                                    string outstr = string.Empty;
                                    if (datasNodes==null||datasNodes.Count < 1)
                                    {
                                        errMsg = result;
                                    }
                                    else
                                    {
                                        foreach (System.Xml.XmlNode row in datasNodes)
                                        {
                                            if (row.Attributes["DispatchNumber"] != null)
                                            {
                                                outstr = row.GetAttributeValue("DispatchNumber");
                                                break;
                                            }
                                            else
                                            {
                                                // The regex removes every letters=digits pair, so a
                                                // Msg of "Bad value Code=12 here" becomes "Bad value
                                                // here" before translation.
                                                var oristr = Regex.Replace(row.GetAttributeValue("Msg"), "[a-zA-Z]+=[0-9]+", "");
                                                // A new TranslatorBLL is created for each failing
                                                // Order element, and it runs on the worker thread
                                                // that called submit.
                                                errMsg += string.Format("{0}\r\n", new TranslatorBLL().Translate(oristr, TransloatorLanguages.Russian, TransloatorLanguages.Simple_Chinese));
                                            }
                                            
                                        }
                                    }

                                    // On success the dispatch number and the chosen tariff's Name
                                    // go into the source order's NewLogistics. The row is marked
                                    // submitted, which RemoveSubmit later uses to drop it.
                                    if (!string.IsNullOrWhiteSpace(outstr))
                                    {
                                        order.Source.NewLogistics = new LogisticsResult2(outstr, order.TariffType.Name);
                                        order.IsSubmitted = true;

                                        return true;
                                    }
                                    else
                                    {
                                        // IsSubmitted is set false explicitly, so a failed row
                                        // stays in the list when RemoveSubmit runs.
                                        order.ErrorMessage = errMsg.Replace("SDEK", "CDEK");
                                        order.IsSubmitted = false;
                                    }
                                }
                                catch
                                {
                                    // Any exception while parsing or translating the response
                                    // shows a format-error dialog. The row's ErrorMessage is left
                                    // unchanged and submit returns false.
                                    MessageBoxHelper.ShowDialogMessage("俄罗斯快递CDEKSystem格式出错，请联系俄罗斯快递CDEKSystem客服！", null);
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
                    }

                    return false;
                }
                return true;
            }

            /// <summary>
            /// Builds one DeliveryRequest holding one Order and one Package by string formatting,
            /// and passes free-text values through EscapeAttribute. The request and order
            /// attributes depend on the business company. The SZCDEK variant sends city ids, one
            /// read from a local file and one looked up online, plus a marketplace name. The other
            /// variant sends the business's stored sending city code and postcodes. It throws with
            /// a user-facing message when no business is configured or the sender postcode file is
            /// missing.
            /// </summary>
            private string GetXmlDatas(CDEKSystemOrders order, string[] datas)
            {
                CDEKBusiness business = Helper.GetCDEKBusiness();

                if (business == null)
                    throw new Exception("无对应的CDEK加盟商");

                //地址加上城市和省的名字
                string full_street = order.Street + " " + order.RecCity + " " + order.RecProvince;

                StringBuilder builder = new StringBuilder(1024);

                builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");

                if (business.CDEKBusinessCompany == CDEKBusinessCompany.CDEKSystemSZCDEK)
                {
                    string marketPlace = string.Empty;

                    #region Mark
                    // ShopType values not listed here leave marketPlace empty, so the request
                    // carries MarketPlace="".
                    switch (order.ShopType)
                    {
                        case JSON.GTA.API.Contract.ShopType.Aliexpress:
                            marketPlace = "aliexpress.com";
                            break;
                        case JSON.GTA.API.Contract.ShopType.eBay:
                            marketPlace = "ebay.com";
                            break;
                        case JSON.GTA.API.Contract.ShopType.DhGate:
                            marketPlace = "dhgate.com";
                            break;
                        case JSON.GTA.API.Contract.ShopType.Wish:
                            marketPlace = "wish.com";
                            break;
                    }
                    #endregion

                    string sendPostCode = string.Empty;

                    // AddPost_Click writes this file as "postcode-cityId", and only the part after
                    // the dash is used here, as SendCityCode. For example "123456-789" gives
                    // "789". Content that does not split into exactly two parts leaves
                    // sendPostCode empty instead of failing.
                    string file = Path.Combine(AppUtility.ExecPath, "Logistics", "ShenZhengCDEKCode.txt");

                    if (File.Exists(file))
                    {
                        string[] fileDatas = File.ReadAllText(file).Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                        if (fileDatas.Length == 2)
                        {
                            sendPostCode = fileDatas[1];
                        }
                    }
                    else
                    {
                        throw new Exception("寄件人邮编不能为空！");
                    }

                    // Looks up the recipient's city id from the order's PostCode over the network.
                    // It throws when the service returns no id, and submit records that message on
                    // the row.
                    string cityid = GetCityID(order.PostCode, "收");

                    // Secure is Helper.GenMD5 over the formatted UTC date, "&" and datas[1]. The
                    // date text is formatted again from DateTime.UtcNow for the Date attribute.
                    builder.AppendFormat("<DeliveryRequest DeveloperKey=\"YOUR_DEVELOPER_KEY\" Number =\"{0}\" Date = \"{1}\" Account = \"{2}\" Secure = \"{3}\" OrderCount = \"1\" App=\"{4}\" >",
                        EscapeAttribute(order.Number), Helper.DateUtcTostring(DateTime.UtcNow), EscapeAttribute(datas[0]),
                         Helper.GenMD5(Helper.DateUtcTostring(DateTime.UtcNow) + "&" + datas[1], Encoding.UTF8), "YOUR_APP_ID");

                    // Format indexes do not follow attribute order. {4} fills SendCityCode with
                    // the id from the file, and {5} fills RecCityCode with the looked-up recipient
                    // id.
                    builder.AppendFormat("<Order Number=\"{0}\" DeliveryRecipientCost=\"0\" SendCityCode=\"{4}\" RecCityCode=\"{5}\" RecipientName=\"{1}\" Phone=\"{2}\" Comment=\"phone:; null\" TariffTypeCode=\"{3}\" RecientCurrency=\"CNY\" ItemsCurrency=\"CNY\" MarketPlace=\"{6}\"> ",
                        EscapeAttribute(order.Number), EscapeAttribute(order.RecipientName), EscapeAttribute(order.Phone),
                        EscapeAttribute(order.TariffType.Id), EscapeAttribute(sendPostCode), EscapeAttribute(cityid), marketPlace);
                }
                else
                {
                    builder.AppendFormat("<DeliveryRequest DeveloperKey=\"YOUR_DEVELOPER_KEY\" Number =\"{0}\" Date = \"{1}\" Account = \"{2}\" Secure = \"{3}\" OrderCount = \"1\" >",
                        EscapeAttribute(order.Number), Helper.DateUtcTostring(DateTime.UtcNow), EscapeAttribute(datas[0]),
                         Helper.GenMD5(Helper.DateUtcTostring(DateTime.UtcNow) + "&" + datas[1], Encoding.UTF8));

                    // On this branch {5} is business.SendCityCode, {6} is
                    // business.SendCityPostCode and {4} is the order's PostCode sent as
                    // RecCityPostCode. No city lookup is made.
                    builder.AppendFormat("<Order Number=\"{0}\" DeliveryRecipientCost=\"0\" SendCityCode=\"{5}\" RecipientName=\"{1}\" Phone=\"{2}\" Comment=\"phone:; null\" TariffTypeCode=\"{3}\" RecientCurrency=\"CNY\" ItemsCurrency=\"CNY\" SendCityPostCode=\"{6}\" RecCityPostCode = \"{4}\"> ",
                        EscapeAttribute(order.Number), EscapeAttribute(order.RecipientName), EscapeAttribute(order.Phone),
                        EscapeAttribute(order.TariffType.Id), EscapeAttribute(order.PostCode), EscapeAttribute(business.SendCityCode), EscapeAttribute(business.SendCityPostCode));
                }

                // For tariff Id "136" the order's PostCode is sent as PvzCode, with no street,
                // house or flat. Otherwise full_street joins Street, RecCity and RecProvince with
                // spaces, so "Lenina 5", "Kazan" and "Tatarstan" give "Lenina 5 Kazan Tatarstan".
                if (order.TariffType.Id == "136")
                {
                    builder.AppendFormat("<Address PvzCode=\"{0}\" />", EscapeAttribute(order.PostCode));
                }
                else
                {
                    // Double quotes are replaced by spaces, then the street, city and province
                    // text is XML-escaped.
                    builder.AppendFormat("<Address Street=\"{0}\" House=\"{1}\" Flat=\"{2}\" />", EscapeAttribute(full_street.Replace("\"", " ")), EscapeAttribute(order.House), EscapeAttribute(order.Flat));
                }

                // Package weight is the plain sum of each item's Weight, with no multiplication by
                // Count; items weighing 0.2 and 0.3 give Weight="0.5".
                double weight = 0;
                order.ContainProduct.ToList().ForEach(t => weight += t.Weight);

                // InvariantCulture keeps '.' as the decimal separator on any machine culture, so
                // 0.5 is never written as 0,5. The order Number serves as both the package Number
                // and its BarCode.
                builder.AppendFormat(CultureInfo.InvariantCulture, @"<Package Number=""{0}"" BarCode=""{2}"" Weight=""{1}"">", EscapeAttribute(order.Number), weight, EscapeAttribute(order.Number));
                // For each product line, Cost takes item.Amount, the Amount attribute takes
                // item.Count, and Payment is fixed at 0.
                foreach (var item in order.ContainProduct)
                {
                    //属性里，去掉双引号
                    builder.AppendFormat(CultureInfo.InvariantCulture, @"<Item WareKey=""{0}"" Cost=""{1}"" Payment=""{2}"" Weight=""{3}"" Amount=""{4}"" Comment=""{5}"" />",
                        EscapeAttribute(item.SkuCode), item.Amount, 0, item.Weight, item.Count, EscapeAttribute(item.SkuProperties.Replace("\"", " ")));

                }
                builder.Append("</Package>");

                builder.Append("</Order></DeliveryRequest>");

                return builder.ToString();
            }

            private string GetOrderData(CDEKSystemOrders  order, string[] datas)
            {
                MemoryStream stream = new MemoryStream();

                XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                //默认检索XML文档中的无效字符
                settings.CheckCharacters = false;
                //生成的目标编码，默认UTF-8,这里是为了起作用，才进行赋值
                settings.Encoding = new System.Text.UTF8Encoding(true);
                settings.Indent = true;


                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartElement("DeliveryRequest");

                    this.CreateXmlElement(writer, "Number", order.Number);
                    this.CreateXmlElement(writer, "Date", Helper.DateUtcTostring(DateTime.UtcNow));
                    this.CreateXmlElement(writer, "Account", datas[0]);
                    this.CreateXmlElement(writer, "Secure", Helper.GenMD5(Helper.DateUtcTostring(DateTime.UtcNow) + "&" + datas[1], Encoding.UTF8));
                    this.CreateXmlElement(writer, "OrderCount", "1");

                    writer.WriteStartElement("Order");
                    this.CreateXmlElement(writer, "Number", order.Number);
                    this.CreateXmlElement(writer, "DeliveryRecipientCost", "0");
                    this.CreateXmlElement(writer, "SendCityCode", "16670");
                    this.CreateXmlElement(writer, "RecipientName", order.RecipientName);
                    this.CreateXmlElement(writer, "Phone", order.Phone);
                    this.CreateXmlElement(writer, "Comment", "phone:; null");
                    this.CreateXmlElement(writer, "TariffTypeCode", order.TariffType.Id);
                    this.CreateXmlElement(writer, "RecientCurrency", "CNY");
                    this.CreateXmlElement(writer, "ItemsCurrency", "CNY");
                    this.CreateXmlElement(writer, "SendCityPostCode", "322000");
                    this.CreateXmlElement(writer, "RecCityPostCode", order.PostCode);

                    writer.WriteStartElement("Address");
                    if (order.TariffType.Id == "136")
                    {
                        CreateXmlElement(writer, "PvzCode", order.PostCode);
                    }
                    else
                    {
                        this.CreateXmlElement(writer, "Street", order.Street);
                        this.CreateXmlElement(writer, "House", "-");
                        this.CreateXmlElement(writer, "Flat", "-");
                    }
                    writer.WriteEndElement();
                    double weight = 0;
                    (from t in order.ContainProduct
                    select t).ToList().ForEach(t => weight += t.Weight);

                    writer.WriteStartElement("Package");
                    this.CreateXmlElement(writer, "Number", order.Number);
                    this.CreateXmlElement(writer, "BarCode", order.Number);
                    this.CreateXmlElement(writer, "Weight", weight.ToString());

                    foreach (OrderProduct item in order.ContainProduct)
                    {
                        writer.WriteStartElement("Item");
                        this.CreateXmlElement(writer, "WareKey", item.SkuCode);
                        this.CreateXmlElement(writer, "Cost", item.Amount.ToString());
                        //客户支付为0
                        this.CreateXmlElement(writer, "Payment", "0");
                        this.CreateXmlElement(writer, "Weight", item.Weight.ToString());
                        this.CreateXmlElement(writer, "Amount", item.Count.ToString());
                        this.CreateXmlElement(writer, "Comment", item.SkuProperties);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }

                return Encoding.UTF8.GetString(stream.ToArray());
            }

            private void CreateXmlElement(XmlWriter writer, string name, string value)
            {
                    writer.WriteElementString(name, value);
            }

            /// <summary>
            /// Converts any value with ToString and escapes &amp;, &lt;, &gt;, double quote and
            /// apostrophe through SecurityElement.Escape. Null stays null, and AppendFormat writes
            /// a null argument as an empty string.
            /// </summary>
            private static string EscapeAttribute(object value)
            {
                return value == null ? null : SecurityElement.Escape(value.ToString());
            }

            /// <summary>
            /// Submits the rows in array order on the calling worker thread, and each row records
            /// its own outcome. The returned value is the last row's result, or false for an empty
            /// array, and DefaultCallback uses it to decide whether to offer removal.
            /// </summary>
            public bool Submit(CDEKSystemOrders[] orders)
            {
                bool result = false;
                IsWaiting = true;
                foreach (var item in orders)
                {
                    result=  submit(item);
                }
                IsWaiting = false;

                return result;
            }

            #endregion
        }

        #endregion
        #region Constructors

        /// <summary>
        /// The view model hooks Loaded during construction, so loading begins when the window is
        /// shown. The sender-postcode control is collapsed unless Helper.Company is
        /// CDEKSystemSZCDEK, the only branch of GetXmlDatas that reads the postcode file.
        /// </summary>
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            base.DataContext = _viewModels      = new ViewModels(this,  datas,type);
            base.Title = string.Format("提交给俄罗斯快递CDEK({0})", DisplayHelper.GetDisplayName(Helper.Company));

            if (Helper.Company != CDEKBusinessCompany.CDEKSystemSZCDEK)
            {
                SendPostCode.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it calls itself again synchronously
        /// through the dispatcher. It returns true only when the dialog closed with DialogResult
        /// true, which happens when its last row is removed.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                if (new CreateOrder(datas, type).ShowDialog() == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
            }
        }

        #endregion
        #region Event Handler

        /// <summary>
        /// Applies the tariff whose Id equals the menu item's Tag to every row. First throws if any
        /// row's TariffTypes lacks that Id.
        /// </summary>
        private void OTypesStates_Click(object sender, RoutedEventArgs e)
        {
            var sp = (MenuItem)sender;
            string id = sp.Tag.ToString();

            foreach (var item in this._viewModels.Orders)
            {
                item.TariffType = (from p in item.TariffTypes
                                   where p.Id == id
                                   select p).First();
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// After confirmation, calls reset on every row, submitted or not.
        /// </summary>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var item in _viewModels.Orders)
                {
                    item.reset();
                }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // Snapshots Orders into an array before the worker starts, so the submit loop works on
            // a fixed set even if the collection changes meanwhile.
            CDEKSystemOrders[] orders = _viewModels.Orders.ToArray();

            if (Helper.ValidationLogin())
            {

                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    // Submit(CDEKSystemOrders[]) runs on a worker, and DefaultCallback receives
                    // its bool.
                    ThreadProxy.Execute(_viewModels.Submit, orders, DefaultCallback, null);
                }
            }

        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // The row comes from the button's Tag, so the cast requires the Tag to hold a
            // CDEKSystemOrders.
            CDEKSystemOrders order = (CDEKSystemOrders)((Button)sender).Tag;

            if (Helper.ValidationLogin())
            {

                if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                {
                    ThreadProxy.Execute(_viewModels.Submit, order, DefaultCallback, null);
                }
            }
        }

        /// <summary>
        /// When Result is true, offers to remove submitted rows. A false result leaves the list and
        /// the rows' error messages as they are.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        /// <summary>
        /// Removes rows with IsSubmitted set by iterating a snapshot array, because removing while
        /// enumerating the live collection would throw. Emptying the list sets DialogResult true,
        /// which closes the dialog and makes ShowDialog return true.
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(item);
                }

                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Sets Weight on every product line of every row to the entered value. The package weight
        /// sent later is the sum of these values.
        /// </summary>
        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            double weight = 0;

            if (InputDialog.ShowInputDialog(Properties.Resources.WeightSetAsTitle, ref weight))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var orders in item.ContainProduct)
                    {
                        orders.Weight = weight;
                    }
                }
            }
        }

        /// <summary>
        /// Sets every product line's SkuCode to the entered text, which is sent as WareKey in the
        /// request.
        /// </summary>
        private void SkuSetAs_Click(object sender, RoutedEventArgs e)
        {
            string val = string.Empty;
            if (InputDialog.ShowInputDialog("统一设置产品sku", ref val))
            {
                
                    _viewModels.Orders.ToList().ForEach(t =>
                    {
                        t.ContainProduct.ToList().ForEach(p => p.SkuCode = val);
                    });
            }
        }

        /// <summary>
        /// Maps a menu Tag to the localized operation title used in the input prompt. An unknown
        /// tag returns null, which String.Format writes as empty text.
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
            }

            return null;
        }

        /// <summary>
        /// Reads the operation from the clicked MenuItem's Tag and applies it to each product Count
        /// through the int Calc. Results below 1 are raised to 1, so subtracting 5 from a count of
        /// 3 gives -2, stored as 1.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            int val = 0;

            if (InputDialog.ShowInputDialog(String.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref val))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var orders in item.ContainProduct)
                    {
                        int count =Calc(orders.Count ,val, type);
                        orders.Count = count > 1 ? count:1;
                    }
                }
            }
        }

        /// <summary>
        /// Uses integer arithmetic, so Divide truncates and 7 / 2 gives 3. Dividing by zero throws
        /// DivideByZeroException, which is caught to return source unchanged. Unknown types also
        /// return source.
        /// </summary>
        private int Calc(int source,int value,string type)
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
                        return source / value;

                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    {
                        return value;
                    }
            }

            return source;
        }

        /// <summary>
        /// Rounds each result to disits decimals, 2 by default, with Math.Round's default
        /// half-to-even rule, so 2.125 becomes 2.12. Dividing by zero returns source before any
        /// division; dividing 10 by 3 gives 3.33.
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
                    return Math.Round(source * value,disits);
                case "Divide":
                    try
                    {
                        return value == 0 ? source : Math.Round(source / value,disits);

                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    {
                        return value;
                    }
            }

            return source;
        }

        /// <summary>
        /// Applies the chosen operation to each product's Amount, which is sent as the item Cost.
        /// Multiplying an Amount of 9.99 by 1.1 gives 10.989, rounded to 10.99.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type=(e.OriginalSource as MenuItem).Tag as string;
            double val = 0;

            if (InputDialog.ShowInputDialog(String.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref val))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var orders in item.ContainProduct)
                    {
                        orders.Amount = Calc((double)orders.Amount, val, type);
                    }
                }
            }
        }

        /// <summary>
        /// After confirmation, resets only the row held by the clicked button's Tag.
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((CDEKSystemOrders)((Button)sender).Tag).reset();
            }
        }

        /// <summary>
        /// Removes the row held by the button's Tag. Removing the last row closes the dialog with
        /// DialogResult true.
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                CDEKSystemOrders order = (CDEKSystemOrders)((Button)sender).Tag;
                _viewModels.Orders.Remove(order);

                if (_viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Prefills the prompt with the postcode part of the stored file, then checks the entered
        /// postcode through GetCityID. On success it saves "postcode-cityId", whose part after the
        /// dash GetXmlDatas later reads. Lookup errors are shown in a message and leave the file
        /// unchanged.
        /// </summary>
        private void AddPost_Click(object sender, RoutedEventArgs e)
        {
            string val = string.Empty;

            string file = Path.Combine(AppUtility.ExecPath, "Logistics","ShenZhengCDEKCode.txt");

            if (File.Exists(file))
            {
                val = File.ReadAllText(file).Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries)[0];
            }

            if (InputDialog.ShowInputDialog("设置寄件人邮编为：", ref val))
            {
                try
                {
                    string Cityid = GetCityID(val, "寄");
                    if (!string.IsNullOrWhiteSpace(Cityid))
                    {
                        File.WriteAllText(file, val + "-" + Cityid);
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Queries the city-by-postcode endpoint and returns the JSON "id" value as text. A
        /// response without "id" throws a message built with sign, the marker the caller passes.
        /// Network and JSON parse errors pass through to the caller.
        /// </summary>
        private static string GetCityID(string val, string sign)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.Host] = "api.cdek.ru";
                JObject jObject = JObject.Parse(Encoding.UTF8.GetString(client.DownloadData("http://api.cdek.ru/city/getIdCityByPostcode/json.php?postcode=" + val)));

                if (jObject["id"] != null)
                {
                    return jObject["id"].Value<string>();
                }
                throw new Exception(string.Format("所填写{0}件人邮编CDEK库中不存在", sign));
            }
        }

        #endregion

    }
}
