/*
 * Builds the order-submission view model for one shipping provider: it loads warehouses and
 * delivery channels from a web API, pairs each pending logistics order with a channel, and posts
 * orders to create them remotely. When the owning window loads and login validation passes, a
 * background call pages through the warehouse list. The user then picks a warehouse in a dialog,
 * and a second paged call fetches the delivery channels, which are matched to the orders' old
 * shipping ways. An expired access token sends control through a refresh-token request and then
 * restarts the warehouse fetch. Submission runs synchronously, reads the shared Helper token and
 * supplier id, and writes each result back onto the order's source record.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;

namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// Binds to the order window through property-change notifications and IDataErrorInfo; the only
    /// validated property is the selected warehouse, and that check also gates every submission.
    /// </summary>
    internal class ViewModels : INotifyPropertyChanged, IDataErrorInfo
    {
        #region 属性

        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Explicit accessors store handlers in the private delegate so OnPropertyChanged can
        /// invoke that delegate directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached, so nothing is raised
        /// before the view binds.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Joins the non-blank results of the indexer, one per line; right now that is only the
        /// "WareHouse" check, so an empty string means a usable warehouse is selected.
        /// </summary>
        public string Error
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(this["WareHouse"]);
                return string.Join(Environment.NewLine, list.Where(e => { return !string.IsNullOrWhiteSpace(e); }));
            }
        }

        /// <summary>
        /// Returns an error text for "WareHouse" when no warehouse is chosen or its Code or CnName
        /// is blank, and an empty string for every other column name.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "WareHouse")
                {
                    if (WareHouse == null || String.IsNullOrWhiteSpace(WareHouse.Code) || String.IsNullOrWhiteSpace(WareHouse.CnName))
                    {
                        return "仓库不能为空";
                    }
                }
                return string.Empty;
            }
        }

        private bool _isWaiting;
        /// <summary>
        /// Drives the busy indicator; the network paths set it before starting work and clear it in
        /// their callbacks.
        /// </summary>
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

        private string _waitMessage;
        /// <summary>
        /// Text shown with the busy indicator; it is cleared once the warehouse request returns.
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
        #endregion

        #region 字段
        /// <summary>
        /// The window this model serves: its Loaded event starts the data loading, and it owns the
        /// warehouse selection dialog.
        /// </summary>
        private CreateOrder createOrder;

        /// <summary>
        /// The original orders as passed in; MappingWays reads their old shipping ways from here.
        /// </summary>
        private ReadOnlyCollection<LogisticsOrder2> Source;

        /// <summary>
        /// Passed to the shipping-way mapping so the mapping is looked up for this shop type.
        /// </summary>
        private ShopType ShopType;

        #endregion

        #region 构造体
        /// <summary>
        /// Wraps each incoming order in a LorleLiaOrder, keeping the input order, and defers all
        /// network work until the window's Loaded event fires.
        /// </summary>
        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.createOrder = createOrder;
            this.Source = datas;
            this.ShopType = type;
            List<LorleLiaOrder> orders = new List<LorleLiaOrder>();
            foreach (LogisticsOrder2 o in datas)
            {
                orders.Add(new LorleLiaOrder(o));
            }
            Orders = new ObservableCollection<LorleLiaOrder>(orders);
            this.createOrder.Loaded += createOrder_Loaded;
        }

        /// <summary>
        /// Starts the warehouse fetch only when Helper.ValidationLogin reports a valid login;
        /// otherwise nothing is loaded.
        /// </summary>
        void createOrder_Loaded(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                GetGetWareHouse();
            }
        }

        #endregion

        #region 方法

        #region 网络请求

        /// <summary>
        /// Shows the wait message and runs GetWareHouses on a worker through ThreadProxy, with
        /// GetWareHouseCallback receiving the result.
        /// </summary>
        private void GetGetWareHouse()
        {
            IsWaiting = true;
            WaitMessage = "正在获取仓库列表……";
            ThreadProxy.Execute<WareHouse[]>(GetWareHouses, GetWareHouseCallback);
        }

        /// <summary>
        /// Continues the loading chain after the warehouse fetch: an error is shown or triggers a
        /// token refresh, and a non-null array leads to warehouse selection and then the channel
        /// fetch.
        /// </summary>
        void GetWareHouseCallback(ThreadProxyCallbackResult obj)
        {
            IsWaiting = false;
            WaitMessage = string.Empty;
            if (obj.HasError)
            {
                // An expired access token is not shown to the user; the refresh flow re-runs
                // GetGetWareHouse once a new token is stored.
                if (obj.Error is InvalidTokenException)
                {
                    GetTokenByRefresh(true);

                    return;
                }
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
            }
            else
            {
                if (obj.Result != null)
                {
                    // The result arrives untyped, so a failed cast leaves the chain stopped
                    // without a message.
                    WareHouse[] houses = obj.Result as WareHouse[];
                    if (houses != null)
                    {
                        WareHouses = new ReadOnlyCollection<WareHouse>(houses);
                        // The dialog's return value becomes the selected warehouse; that value is
                        // what the "WareHouse" validation later checks.
                        WareHouse = WareHouseMap.ShowDialog(this.WareHouses, this.createOrder);
                        IsWaiting = true;
                        WaitMessage = "正在派送方式和模块区域列表……";
                        // The wait flag is raised again here because the channel request is the
                        // second step of the same loading sequence.
                        ThreadProxy.Execute<ObdenexChannel[]>(GetLogisticsWays, GetLogisticsWayCallback);
                    }
                }
            }
        }

        /// <summary>
        /// Posts an empty JSON object to the partition-template endpoint and keeps only templates
        /// whose PartitionType is E. It returns null when the body is blank or the data list is
        /// empty.
        /// </summary>
        private PartitionTemplate[] GetPartitionTemplate()
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.Headers["access_token"] = Helper.Account.Token;
                    string result = Encoding.UTF8.GetString(client.UploadData(Helper.ServerUrl + "api/bussiness/getPartitionTemplateList", Encoding.UTF8.GetBytes("{}")));
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        JObject json = JObject.Parse(result);
                        JObject meta = json.Value<JObject>("meta");
                        // The same success test is used across these endpoints: meta.success must
                        // be true, meta.message must equal "ok" ignoring case, and meta.code must
                        // be "0".
                        if (meta.Value<bool>("success") && meta.Value<string>("message").ToLower() == "ok" && meta.Value<string>("code") == "0")
                        {
                            JArray list = json.Value<JArray>("data");
                            if (list != null && list.Count > 0)
                            {
                                List<PartitionTemplate> templates = new List<PartitionTemplate>();
                                foreach (JToken item in list)
                                {
                                    string id = item.Value<string>("id");
                                    string code = item.Value<string>("ptCode");
                                    string cn = item.Value<string>("cnname");
                                    string en = item.Value<string>("enname");
                                    int sort = item.Value<int>("sort");
                                    string status = item.Value<string>("status");
                                    templates.Add(new PartitionTemplate(id, code, cn, en, sort, status));
                                }
                                return templates.Where(t => t.PartitionType == PartitionType.E).ToArray();
                            }
                        }
                        else
                        {
                            // A failed meta check is reported with the server's own message, which
                            // the catch below rewraps with the same text.
                            throw new Exception(meta.Value<string>("message"));
                        }
                    }
                }
                catch (Exception e)
                {
                    // Rewrapping keeps only the message, so callers see a plain Exception whatever
                    // the original type was.
                    throw new Exception(e.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Pages through the warehouse list with 30 items per page and keeps only entries whose
        /// type is "1". The page count comes from the count the server reports.
        /// </summary>
        private WareHouse[] GetWareHouses()
        {
            int pageIndex = 1;
            int pageSize = 30;
            int totalCount = 0;
            List<WareHouse> houses = new List<WareHouse>();
            // totalCount starts at 0, so the first pass sees a bound of 1; after page 1 reports,
            // for example, count 65, the bound becomes 65/30+1 = 3 and pages 2 and 3 follow.
            for (; pageIndex <= (totalCount / pageSize + 1); pageIndex++)
            {
                using (WebClient client = new WebClient())
                {
                    try
                    {
                        // Helper builds the paging request body from the current index, size and
                        // known total.
                        string json = Helper.GetPageJsonStr(pageIndex, pageSize, totalCount);
                        client.Headers[HttpRequestHeader.ContentType] = "application/json";
                        client.Headers["access_token"] = Helper.Account.Token;
                        string result = Encoding.UTF8.GetString(client.UploadData(Helper.ServerUrl + "api/bussiness/getWarehouseList", Encoding.UTF8.GetBytes(json)));
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            JObject jobj = JObject.Parse(result);
                            JObject meta = jobj.Value<JObject>("meta");
                            if (meta.Value<bool>("success") && meta.Value<string>("message").ToLower() == "ok" && meta.Value<string>("code") == "0")
                            {
                                JObject data = jobj.Value<JObject>("data");
                                // Updating totalCount inside the loop is what extends the loop
                                // past the first page.
                                totalCount = data.Value<int>("count");
                                JArray list = data.Value<JArray>("list");
                                if (list != null && list.Count > 0)
                                {
                                    List<WareHouse> warehouses = new List<WareHouse>();
                                    foreach (JToken item in list)
                                    {
                                        string id = item.Value<string>("id");
                                        string code = item.Value<string>("whCode");
                                        string cn = item.Value<string>("cnname");
                                        string en = item.Value<string>("enname");
                                        string type = item.Value<string>("type");
                                        // Warehouses of any other type are skipped, so they never
                                        // appear in the selection dialog.
                                        if (type == "1")
                                        {
                                            warehouses.Add(new WareHouse(id, code, cn, en));
                                        }
                                    }
                                    houses.AddRange(warehouses);
                                }
                            }
                            else
                            {
                                throw new Exception(meta.Value<string>("message"));
                            }
                        }
                    }
                    catch (WebException e)
                    {
                        // For HTTP errors that carry a body, an OAuth "invalid_token" error
                        // becomes InvalidTokenException, which the callback treats as a cue to
                        // refresh the token.
                        if (e.Response != null)
                        {
                            using (StreamReader sr = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                            {
                                string json = sr.ReadToEnd();
                                if (!string.IsNullOrWhiteSpace(json))
                                {
                                    try
                                    {
                                        if (JObject.Parse(json).Value<string>("error") == "invalid_token")
                                        {
                                            // An exception thrown inside a catch clause is not
                                            // caught by the sibling catch (Exception) below, so
                                            // InvalidTokenException reaches the callback with its
                                            // type intact.
                                            throw new InvalidTokenException();
                                        }
                                    }
                                    catch
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                        // Any other HTTP failure, including a body that is not the invalid-token
                        // error, ends as a plain Exception with the WebException's message.
                        throw new Exception(e.Message);
                    }
                    catch (Exception e)
                    {
                        throw new Exception(e.Message);
                    }
                }
            }
            return houses.ToArray();
        }

        /// <summary>
        /// Runs GetToken on a worker with the wait indicator shown; GetTokenCallback decides
        /// whether the warehouse fetch is retried.
        /// </summary>
        public void GetTokenByRefresh(bool isByGetHouse = false)
        {
            IsWaiting = true;
            WaitMessage = "正在获取access_token……";
            ThreadProxy.Execute<bool>(GetToken, GetTokenCallback);
        }

        /// <summary>
        /// A rejected refresh token opens the authorization window and retries the warehouse fetch
        /// only if that window returns true; a successful refresh confirms to the user and retries
        /// straight away.
        /// </summary>
        void GetTokenCallback(ThreadProxyCallbackResult obj)
        {
            IsWaiting = false;
            if (obj.HasError)
            {
                if (obj.Error is InvalidRefreshException)
                {
                    if (Authorization.ShowWindow())
                    {
                        GetGetWareHouse();
                    }
                }
                else
                {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                }
            }
            else
            {
                // A false result means the token endpoint returned a blank body or an error body
                // that was not "invalid_grant".
                if ((bool)obj.Result)
                {
                    MessageBoxHelper.ShowDialogMessage("重新获取access_token成功!");
                    GetGetWareHouse();
                }
                else
                {
                    MessageBoxHelper.ShowDialogMessage("重新获取access_token失败!请联系交易助手客服或重试几次");
                }
            }
        }

        /// <summary>
        /// Exchanges the stored refresh token for new tokens at the OAuth token endpoint, stores
        /// both on Helper.Account and saves them for this provider. Returns true only when a
        /// non-blank response was processed.
        /// </summary>
        private bool GetToken()
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    string paramJson = GetRefreshTokenData();
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // The body is form-encoded, which matches the Content-Type set just above,
                    // unlike the JSON endpoints elsewhere in the file.
                    string result = Encoding.UTF8.GetString(client.UploadData(Helper.GetAccreditUrl() + "oauth/token", Encoding.UTF8.GetBytes(paramJson)));
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        JObject jobj = JObject.Parse(result);
                        string access_token = jobj.Value<string>("access_token");
                        string refresh_token = jobj.Value<string>("refresh_token");
                        Helper.Account.SetToken(access_token);
                        Helper.Account.SetRefreshToken(refresh_token);
                        // Saves the refresh token first and the access token second, so the next
                        // session can reuse them.
                        LogisticsClientHelper.Save(LogisticsCompany.LorleLia, new string[] { Helper.Account.RefreshToken, Helper.Account.Token });
                        return true;
                    }
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        using (StreamReader sr = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                        {
                            string json = sr.ReadToEnd();
                            if (!string.IsNullOrWhiteSpace(json))
                            {
                                try
                                {
                                    // "invalid_grant" means the refresh token itself was refused,
                                    // and it is surfaced as InvalidRefreshException so the
                                    // callback can ask the user to authorize again.
                                    if (JObject.Parse(json).Value<string>("error") == "invalid_grant")
                                    {
                                        throw new InvalidRefreshException();
                                    }
                                }
                                catch
                                {
                                    throw;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Failures with no response, such as connection errors, become a plain
                        // Exception carrying the message.
                        throw new Exception(e.Message);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                // Reached when the response body is blank or when an HTTP error body is blank or
                // holds some other error.
                return false;
            }
        }

        /// <summary>
        /// Builds the refresh_token grant form; the refresh token field is null when no account is
        /// loaded.
        /// </summary>
        private static string GetRefreshTokenData()
        {
            return string.Format("client_id={0}&client_secret={1}&grant_type=refresh_token&refresh_token={2}", "YOUR_CLIENT_ID", Helper.Client_Secret, (Helper.Account == null ? null : Helper.Account.RefreshToken));
        }

        /// <summary>
        /// Pages through the product-kind list in the same way as GetWareHouses and keeps only
        /// entries whose btCode is "SD", turning each into a delivery channel.
        /// </summary>
        private ObdenexChannel[] GetLogisticsWays()
        {
            int pageIndex = 1;
            int pageSize = 30;
            int totalCount = 0;
            List<ObdenexChannel> logs = new List<ObdenexChannel>();
            for (; pageIndex <= (totalCount / pageSize + 1); pageIndex++)
            {
                using (WebClient client = new WebClient())
                {
                    try
                    {
                        string json = Helper.GetPageJsonStr(pageIndex, pageSize, totalCount);
                        client.Headers[HttpRequestHeader.ContentType] = "application/json";
                        client.Headers["access_token"] = Helper.Account.Token;
                        string result = Encoding.UTF8.GetString(client.UploadData(Helper.ServerUrl + "api/bussiness/getProductKindList", Encoding.UTF8.GetBytes(json)));
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            JObject jobj = JObject.Parse(result);
                            JObject meta = jobj.Value<JObject>("meta");
                            if (meta.Value<bool>("success") && meta.Value<string>("message").ToLower() == "ok" && meta.Value<string>("code") == "0")
                            {
                                JObject data = jobj.Value<JObject>("data");
                                totalCount = data.Value<int>("count");

                                JArray list = data.Value<JArray>("list");
                                if (list != null && list.Count > 0)
                                {
                                    List<ObdenexChannel> warehouses = new List<ObdenexChannel>();
                                    foreach (JToken item in list)
                                    {
                                        // Entries from other business types are skipped before any
                                        // field is read.
                                        if (item.Value<string>("btCode") != "SD")
                                        {
                                            continue;
                                        }
                                        string id = item.Value<string>("id");
                                        string code = item.Value<string>("pkCode");
                                        string cn = item.Value<string>("cnname");
                                        string cns = item.Value<string>("shortname");
                                        string en = item.Value<string>("enname");
                                        string ens = item.Value<string>("enshortname");
                                        warehouses.Add(new ObdenexChannel(id, code, cn, cns, en, ens));
                                    }
                                    logs.AddRange(warehouses);
                                }
                            }
                            else
                            {
                                throw new Exception(meta.Value<string>("message"));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception(e.Message);
                    }
                }
            }
            return logs.ToArray();
        }

        /// <summary>
        /// Stores the fetched channels and pairs them with the orders at once; an error here is
        /// only shown, with no token refresh.
        /// </summary>
        void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            IsWaiting = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
            }
            else
            {
                if (obj.Result != null)
                {
                    ObdenexChannel[] crs = obj.Result as ObdenexChannel[];
                    if (crs != null)
                    {
                        Channels = new ReadOnlyCollection<ObdenexChannel>(crs);
                        MappingWays();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the partition templates and gives every order the first template whose Chinese
        /// name contains "俄罗斯全境".
        /// </summary>
        void GetPartitionTemplateCallback(ThreadProxyCallbackResult obj) { 
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
            }
            else
            {
                if (obj.Result != null)
                {
                    PartitionTemplate[] crs = obj.Result as PartitionTemplate[];
                    if (crs != null)
                    {
                        PartitionTemplates = new ReadOnlyCollection<PartitionTemplate>(crs);
                        foreach (LorleLiaOrder o in Orders)
                        {
                            // First throws if no template name matches, and that exception escapes
                            // this callback.
                            o.PartitionTemplate = PartitionTemplates.First(t => t.CnName.Contains("俄罗斯全境"));
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Asks LogisticsHelper to map the distinct old shipping ways of the source orders onto
        /// channel names, then sets each order's Channel from that mapping. A null mapping leaves
        /// every order's channel unchanged.
        /// </summary>
        public void MappingWays()
        {
            // Distinct keeps each shipping way once; for example, three orders shipped by two ways
            // produce a two-entry request.
            var mapping = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.LorleLia, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.CnName).ToArray(), true);
            if (mapping != null)
            {
                foreach (LorleLiaOrder order in Orders)
                {
                    // Each order's old shipping way is used as the mapping key, and the channel
                    // with exactly that CnName is chosen.
                    order.Channel = Channels.First(p => p.CnName == mapping[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        /// <summary>
        /// The wrapped orders bound to the view, created once in the constructor in the same order
        /// as the input.
        /// </summary>
        public ObservableCollection<LorleLiaOrder> Orders { get; private set; }

        /// <summary>
        /// Submits one order synchronously on the calling thread, with the busy flag set for the
        /// duration.
        /// </summary>
        internal bool Submit(LorleLiaOrder order)
        {
            IsWaiting = true;
            bool isSubmit=submit(order);
            IsWaiting = false;
            return isSubmit;
        }

        /// <summary>
        /// Creates one order remotely and returns true only on success. Orders already submitted
        /// are skipped and return false.
        /// </summary>
        private bool submit(LorleLiaOrder order)
        {
            if (!order.IsSubmitted)
            {
                // The order's own error comes first, but the first product that has an error
                // replaces it, so only one message is reported.
                string infoError = order.Error;
                foreach (OrderProduct p in order.ContainProduct)
                {
                    if (!string.IsNullOrWhiteSpace(p.Error))
                    {
                        infoError = p.Error;
                        break;
                    }
                }
                // Both the order and the view model must be error-free, which means no order can
                // be sent until a warehouse is selected.
                if (string.IsNullOrWhiteSpace(infoError) && string.IsNullOrWhiteSpace(Error))
                {
                    try
                    {
                        // The supplier id is fetched once and cached on Helper, so later
                        // submissions skip this request.
                        if (string.IsNullOrWhiteSpace(Helper.SupplierId))
                        {
                            GetSupplierId();
                        }

                        string json = GetJsonDataStr(order);
                        using (WebClient client = new WebClient())
                        {
                            client.Headers[HttpRequestHeader.ContentType] = "application/json";
                            client.Headers["access_token"] = Helper.Account.Token;
                            string result = Encoding.UTF8.GetString(client.UploadData(Helper.ServerUrl + "api/order/createAndPublish", Encoding.UTF8.GetBytes(json)));
                            if (!string.IsNullOrWhiteSpace(result))
                            {
                                JObject jobj = JObject.Parse(result);
                                JObject meta = jobj.Value<JObject>("meta");
                                // Unlike the list endpoints, this success test does not check
                                // meta.message.
                                if (meta.Value<bool>("success") && meta.Value<string>("code") == "0")
                                {
                                    string orderCode = jobj.Value<JObject>("data").Value<string>("orderCode");
                                    double weight = 0;
                                    foreach (OrderProduct pd in order.ContainProduct)
                                    {
                                        weight += pd.Weight;
                                    }
                                    // The returned order code fills both the tracking and request
                                    // numbers, and the weight is the sum of the product weights;
                                    // for example, products of 0.5 and 1.2 give 1.7.
                                    order.Source.NewLogistics = new LogisticsResult2(trackingnumber: orderCode, logisticscompany: order.Channel.CnName, netprice: null, weight: weight, requestnumber: orderCode, outboundnumber: null, receive: null, cost: null);
                                    order.IsSubmitted = true;
                                    order.ErrorMessage = string.Empty;
                                    return true;
                                }
                                else
                                {
                                    // A server rejection keeps the order unsubmitted and shows the
                                    // server message on the order.
                                    order.ErrorMessage = meta.Value<string>("message");
                                    order.IsSubmitted = false;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception, including a failed supplier-id lookup, is recorded on the
                        // order rather than thrown, so a batch continues with the next order.
                        order.ErrorMessage = e.Message;
                    }
                }
                else
                {
                    // This text tells the user that required fields are missing and must be filled
                    // in before submitting.
                    order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
                }
            }
            return false;
        }

        /// <summary>
        /// Fetches the tracking code for a created order code by GET. Every failure, including a
        /// server-reported error or a blank body, ends as null.
        /// </summary>
        internal static string GetTrackCode(string orderCode)
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.Headers["access_token"] = Helper.Account.Token;
                    string result = Encoding.UTF8.GetString(client.DownloadData(Helper.ServerUrl + string.Format("api/public/getServerProvider/{0}", orderCode)));
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        JObject jobj = JObject.Parse(result);
                        JObject meta = jobj.Value<JObject>("meta");
                        if (meta.Value<bool>("success") && meta.Value<string>("code") == "0")
                        {
                            return jobj.Value<JObject>("data").Value<string>("trackCode");
                        }
                        else
                        {
                            throw new Exception(meta.Value<string>("message"));
                        }
                    }
                    else
                    {
                        throw new Exception("更新物流信息异常，请联系客服！");
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Looks up the current user by access token and caches its supplierId on Helper; every
        /// failure is rethrown as a plain Exception with the same message.
        /// </summary>
        private void GetSupplierId()
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.Headers["access_token"] = Helper.Account.Token;
                    string result = Encoding.UTF8.GetString(client.DownloadData(Helper.ServerUrl + "api/user/getUserByToken/" + Helper.Account.Token));
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        JObject jobj = JObject.Parse(result);
                        JObject meta = jobj.Value<JObject>("meta");
                        if (meta.Value<bool>("success") && meta.Value<string>("message").ToLower() == "ok" && meta.Value<string>("code") == "0")
                        {
                            Helper.SupplierId = jobj.Value<JObject>("data").Value<string>("supplierId");
                        }
                        else
                        {
                            throw new Exception(meta.Value<string>("message"));
                        }
                    }
                    else
                    {
                        throw new Exception("没有获取到供应商id，请联系客服！");
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Serializes the order into the create-and-publish request: warehouse, channel, supplier,
        /// recipient and insurance fields, plus one line per contained product.
        /// </summary>
        private string GetJsonDataStr(LorleLiaOrder order)
        {
            // The order-line list is an untyped ArrayList so that anonymous product objects can be
            // added to it after the outer object is built.
            var json = new
            {
                pmTrackCode = order.TrNum,
                whId = WareHouse.Id,//仓库id
                whCode=WareHouse.Code,//仓库Code
                pkCode = order.Channel.PkCode,//派送方式
                supplierId = Helper.SupplierId,//供应商
                refNo = order.RefNo,//客户参考号
                wtTransportWay = order.InsureType.Value,//投保类型
                countryCode = order.Country.Code,//收件人国家
                state = order.State,//州
                city = order.City,//城市
                zipCode = order.Zip,//邮编
                address = order.Addr,//收货地址
                recipient = order.FullName,//收货人
                mobile = order.Tel,//电话
                email = order.Email,//邮箱
                memo = order.Memo,//备注
                odOrderlineList = new ArrayList()
            };
            foreach (OrderProduct o in order.ContainProduct)
            {
                // Each line carries the system product id, the quantity and the SKU.
                var p = new
                {
                    pname = o.ProId,//系统Sku
                    pquantity = o.Count,//数量
                    ppinfoItem = o.Sku,//Sku
                };
                json.odOrderlineList.Add(p);
            }
            return JsonConvert.SerializeObject(json);
        }

        /// <summary>
        /// Static, so every instance shares the same list of the three insurance options with their
        /// codes NI, LI and HI; the order's InsureType.Value is what GetJsonDataStr sends.
        /// </summary>
        public static ObservableCollection<MyTypes> _insureTypes = new ObservableCollection<MyTypes> { new MyTypes("无保","NI"), new MyTypes("低保","LI"), new MyTypes("高保","HI") };

        /// <summary>
        /// The setter replaces the shared static list, which affects every instance, but it
        /// notifies only this one.
        /// </summary>
        public ObservableCollection<MyTypes> InsureTypes
        {
            get
            {
                return _insureTypes;
            }
            set
            {
                if (_insureTypes != value)
                {
                    _insureTypes = value;
                    OnPropertyChanged("InsureTypes");
                }
            }
        }

        private ReadOnlyCollection<ObdenexChannel> _channels;
        /// <summary>
        /// Set from the channel fetch; MappingWays and the channel picks rely on it being filled
        /// before they run.
        /// </summary>
        public ReadOnlyCollection<ObdenexChannel> Channels
        {
            get
            {
                return _channels;
            }
            set
            {
                if (_channels != value)
                {
                    _channels = value;
                    OnPropertyChanged("Channels");
                }
            }
        }

        private ReadOnlyCollection<WareHouse> _wareHouses;
        /// <summary>
        /// Filled from the warehouse fetch and passed to the selection dialog.
        /// </summary>
        public ReadOnlyCollection<WareHouse> WareHouses
        {
            get
            {
                return _wareHouses;
            }
            set
            {
                if (_wareHouses != value)
                {
                    _wareHouses = value;
                    OnPropertyChanged("WareHouses");
                }
            }
        }

        private WareHouse _wareHouse;
        /// <summary>
        /// The warehouse chosen in the dialog; its Id and Code go into every submitted order, and a
        /// missing value blocks submission.
        /// </summary>
        public WareHouse WareHouse
        {
            get
            {
                return _wareHouse;
            }
            set
            {
                if (_wareHouse != value)
                {
                    _wareHouse = value;
                    OnPropertyChanged("WareHouse");
                }
            }
        }

        private ReadOnlyCollection<PartitionTemplate> _partitionTemplates;
        /// <summary>
        /// Filled only by GetPartitionTemplateCallback, before that callback assigns each order a
        /// template from it.
        /// </summary>
        public ReadOnlyCollection<PartitionTemplate> PartitionTemplates
        {
            get
            {
                return _partitionTemplates;
            }
            set
            {
                if (_partitionTemplates != value)
                {
                    _partitionTemplates = value;
                    OnPropertyChanged("PartitionTemplates");
                }
            }
        }

        private IList<Country2> countrys;
        /// <summary>
        /// Lazily takes the shared country collection the first time it is read and keeps that
        /// reference afterwards.
        /// </summary>
        public IList<Country2> Countrys
        {
            get
            {
                if (countrys == null)
                {
                    countrys = Country2Collection.Current;
                }
                return countrys;
            }
        }

        /// <summary>
        /// Submits each order in turn but returns only the result of the last one; per-order
        /// outcomes are on each order's IsSubmitted and ErrorMessage.
        /// </summary>
        internal bool Submit(LorleLiaOrder[] orders)
        {
            bool isSubmit = false;
            IsWaiting = true;
            foreach (LorleLiaOrder order in orders)
            {
                isSubmit = submit(order);
            }
            IsWaiting = false;
            return isSubmit;
        }

        #endregion
    }

    /// <summary>
    /// Warehouse as read from the list endpoint: server id, code and Chinese and English names, set
    /// only by the constructor.
    /// </summary>
    public class WareHouse
    {
        public WareHouse(string id, string code, string cnName, string enName)
        {
            Id = id;
            Code = code;
            CnName = cnName;
            EnName = enName;
        }

        public string Id { get; private set; }
        public string Code { get; private set; }
        public string CnName { get; private set; }
        public string EnName { get; private set; }
    }
}
