/*
 * Shows a dialog of read-only LogisticsOrder2 records. Each record is wrapped in a CALVEROOrder
 * held in an observable list that the window's bindings and click handlers share through one
 * ViewModel. When the window loads, the carrier's channel list is fetched through ThreadProxy, and
 * each order's old shipping way is mapped to one of those channels. Submitting posts each order as
 * URL-encoded JSON. When the reply acknowledges it, the code writes a LogisticsResult2 back onto
 * the source record and sends a second request keyed by invoice code. The dialog closes with true
 * once every row has been removed, and closes with false when channel loading fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System.Net;
using JSON.GTA.Logistics.CALVERO.Properties;

namespace JSON.GTA.Logistics.CALVERO
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Created once in the constructor and used as DataContext; every handler reads and edits
        /// its Orders collection.
        /// </summary>
        ViewModel _viewModel;

        /// <summary>
        /// CreateOrder构造函数
        /// </summary>
        /// <param name="datas"></param>
        /// <param name="type"></param>
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            // The ViewModel constructor subscribes to Loaded, so the channel fetch starts only
            // after this window is shown.
            DataContext = _viewModel = new ViewModel(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the dialog ends with DialogResult true; closing the window any
        /// other way gives false.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Off the UI thread, this calls itself through the Dispatcher, and that inner call
            // then takes the first branch to build and show the window.
            return Application.Current.IsUIThread() ? (new CreateOrder(datas, type).ShowDialog() == true) :
                 (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        /// <summary>
        /// Runs after either Submit overload, both of which return bool; Result is true when at
        /// least one order was accepted and its follow-up request answered "true".
        /// </summary>
        private void SubmitCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                removeSubmited();
            }
        }

        /// <summary>
        /// 删除已经提交的函数
        /// </summary>
        void removeSubmited()
        {
            // The snapshot from ToArray is needed because removing items from Orders while the
            // Where query is still enumerating it would throw InvalidOperationException.
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (var p in _viewModel.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModel.Orders.Remove(p);
                }
                if (_viewModel.Orders.Count == 0)
                {
                    // Setting DialogResult on a modal WPF window closes it, so removing the last
                    // row ends the dialog with true.
                    this.DialogResult = true;
                }
            }
        }
        #region ButtonClick
        #region TableClick
        /// <summary>
        /// 提交单条记录按钮点击事件
        /// </summary>
        void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.Verification())
            {
                // The order runs through ThreadProxy with SubmitCallback, which offers to remove
                // submitted rows only if the submit reported success.
                if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                {
                    var item = (CALVEROOrder)((Button)sender).Tag;
                    // The button Tag is bound to the row's order, so the cast relies on the grid
                    // rows holding CALVEROOrder.
                    ThreadProxy.Execute(_viewModel.Submit, item, this.SubmitCallback, null);
                }
            }
        }

        /// <summary>
        /// 重置单条记录按钮点击事件
        /// </summary>
        void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var item = (CALVEROOrder)((Button)sender).Tag;
                // Only this row is reset; ResetAll_Click also re-runs MappingWays afterwards, but
                // this handler does not.
                item.reset();
            }
        }

        /// <summary>
        /// 删除单条记录按钮点击事件
        /// </summary>
        void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var item = (CALVEROOrder)((Button)sender).Tag;
                _viewModel.Orders.Remove(item);
                if (_viewModel.Orders.Count == 0)
                {
                    // As in the other removal paths, an empty list ends the dialog with true.
                    this.DialogResult = true;
                }
            }
        }
        #endregion

        #region SecondClick
        /// <summary>
        ///  切换账户按钮点击事件
        /// </summary>
        void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.Login();
        }

        /// <summary>
        /// 映射物流方式按钮点击事件
        /// </summary>
        void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // MappingWays reads Channels, which is assigned only after the load-time fetch
            // succeeds.
            _viewModel.MappingWays();
        }

        /// <summary>
        ///  重置所有记录按钮点击事件
        /// </summary>
        void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var order in _viewModel.Orders)
                {
                    order.reset();
                }
                // Mapping is applied again after the resets so each order gets a channel from the
                // current mapping.
                _viewModel.MappingWays();
            }
        }

        /// <summary>
        /// 删除已提交记录按钮点击事件
        /// </summary>
        void RemoveSubmited_Click(object sender, RoutedEventArgs e)
        {
            RemoveData();
        }

        /// <summary>
        /// 删除已提交数据的函数
        /// </summary>
        void RemoveData()
        {
            // Same steps as removeSubmited: confirm, remove every submitted row, and close with
            // true when nothing is left.
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (var item in _viewModel.Orders.Where(p => p.IsSubmitted).ToArray())
                {
                    _viewModel.Orders.Remove(item);
                }
                if (_viewModel.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// 提交全部面单点击事件
        /// </summary>
        void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.Verification())
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    // A fixed array copy is handed to the background submit, so the loop there
                    // does not enumerate the observable collection the UI edits.
                    ThreadProxy.Execute(_viewModel.Submit, _viewModel.Orders.ToArray(), this.SubmitCallback, null);
                }
            }
        }

        /// <summary>
        /// 退出点击事件
        /// </summary>
        void Eixt_Click(object sender, RoutedEventArgs e)
        {
            // No DialogResult is set here, so the static ShowDialog returns false.
            this.Close();
        }
        #endregion
        #endregion




        /// <summary>
        /// Binding source for the window: holds the wrapped orders, the loaded channels and the
        /// busy state, and runs loading, mapping and submission.
        /// </summary>
        private class ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// The attribute keeps attached handlers out of binary serialization of this object;
            /// the event below adds to and removes from this field.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;

            /// <summary>
            /// Kept so load failures can close the owning dialog through DialogResult.
            /// </summary>
            private readonly CreateOrder _owner;

            private ReadOnlyCollection<string> _configs;
            private ReadOnlyCollection<CALVEROChannel> _channels;

            private bool _isWaiting;
            private string _waitMessage;

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { _propertyChanged += value; }
                remove { _propertyChanged -= value; }
            }

            /// <summary>
            /// Handlers are invoked only when at least one is attached.
            /// </summary>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public ViewModel(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
            {
                this._owner = owner;

                this.ShopType = type;
                // The original records are kept because MappingWays reads their
                // OldLogistics.ShippingWay and submit writes results back to them.
                this.Source = datas;

                var orders = new List<CALVEROOrder>();
                foreach (var item in datas)
                {
                    // One wrapper per record, in the same order as the incoming collection.
                    orders.Add(new CALVEROOrder(item));
                }

                this.Orders = new ObservableCollection<CALVEROOrder>(orders);

                owner.Loaded += owner_Loaded;
            }

            void owner_Loaded(object sender, RoutedEventArgs e)
            {
                // GetLogisticsWays runs through ThreadProxy, and its result or error arrives in
                // GetLogisticsWayCallback.
                ThreadProxy.Execute(GetLogisticsWays, GetLogisticsWayCallback, null);
            }

            void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                // A fetch error shows its message and closes the dialog with false.
                if (obj.HasError)
                {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
                    _owner.DialogResult = false;
                    return;
                }
                CALVEROChannel[] channels = (CALVEROChannel[])obj.Result;
                // GetLogisticsWays returns null when Helper.Verification fails; the dialog then
                // closes with false and shows no message.
                if (channels == null)
                {
                    _owner.DialogResult = false;
                    return;
                }

                this.Channels = new ReadOnlyCollection<CALVEROChannel>(channels);
                // Channels must be set before MappingWays, which selects channel names from it.
                MappingWays();
            }

            CALVEROChannel[] GetLogisticsWays()
            {
                // The busy flag and message are set on entry, and the finally block clears both
                // whether the method returns or throws.
                IsWaiting = true;
                WaitMessage = Lang.LoadingShippingWays;

                try
                {
                    if (Helper.Verification())
                    {
                        using (WebClient wc = new WebClient())
                        {
                            // The download is parsed as a JSON array, and each element supplies
                            // product_id as Id and product_shortname as Name. For example, 3
                            // elements give 3 channels in the same order, and an empty array gives
                            // an empty, non-null array.
                            JArray jArray = JArray.Parse(wc.DownloadString(Helper.ChannelsUrl));

                            CALVEROChannel[] channels = new CALVEROChannel[jArray.Count];
                            for (int i = 0; i < channels.Length; i++)
                            {
                                channels[i] = new CALVEROChannel();

                                channels[i].Id = jArray[i].Value<string>("product_id");
                                channels[i].Name = jArray[i].Value<string>("product_shortname");
                            }

                            return channels;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                finally
                {
                    IsWaiting = false;
                    WaitMessage = string.Empty;
                }
            }
            public ShopType ShopType
            {
                get;
                private set;
            }

            public ReadOnlyCollection<LogisticsOrder2> Source
            {
                get;
                private set;
            }

            public ObservableCollection<CALVEROOrder> Orders
            {
                get;
                private set;
            }

            /// <summary>
            /// These setters compare references and raise PropertyChanged only on a change, so
            /// assigning the same collection again notifies nothing.
            /// </summary>
            public ReadOnlyCollection<string> Configs
            {
                get { return _configs; }
                set
                {
                    if (_configs != value)
                    {
                        _configs = value;
                        OnPropertyChanged("Configs");
                    }
                }
            }

            public ReadOnlyCollection<CALVEROChannel> Channels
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
            /// Raised as "IsWaiting" so bound UI can show the busy state during loading and
            /// submitting.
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
            /// 提交单个面单
            /// </summary>
            /// <param name="data"></param>
            /// <returns></returns>
            public bool Submit(CALVEROOrder data)
            {
                // The busy flag wraps a single submit call; submit itself turns most failures into
                // the order's ErrorMessage.
                IsWaiting = true;
                bool val = submit(data);
                IsWaiting = false;
                return val;
            }

            /// <summary>
            /// 提交多个面单
            /// </summary>
            /// <param name="datas"></param>
            public bool Submit(CALVEROOrder[] datas)
            {
                // Every order is attempted even after failures. The result is true if any one
                // succeeds: for 3 orders where only the second is accepted, this returns true.
                bool isSubmit = false;

                IsWaiting = true;

                foreach (var item in datas)
                {
                    if (submit(item)) isSubmit = true;
                }

                IsWaiting = false;

                return isSubmit;
            }

            private bool ForecastOrder(CALVEROOrder item)
            {
                using (WebClient client = new WebClient())
                {
                    var CusIdToken = new CusIdAndToken();
                    // The customer id is read from index 1, and only when the array has at least 2
                    // entries.
                    string[] result = CusIdToken.CusIdToken;
                    string data = null;
                    if (result == null || result.Length <= 1)
                    {
                        // string.Format turns the null argument into an empty string, so the query
                        // becomes "?customer_id=&order_customerinvoicecode=" followed by the
                        // invoice code.
                        data = client.DownloadString(Helper.PostOrderUrl + string.Format("?customer_id={0}&order_customerinvoicecode={1}", null, item.CustomerInvoiceCode));
                    }
                    else
                    {
                        data = client.DownloadString(Helper.PostOrderUrl + string.Format("?customer_id={0}&order_customerinvoicecode={1}", result[1], item.CustomerInvoiceCode));
                    }

                    // The whole response body must equal "true" ignoring case; for example, "TRUE"
                    // passes and any other text returns false.
                    if (string.Compare(data, "true", true) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            bool submit(CALVEROOrder data)
            {
                // Orders that are already submitted are skipped and return false, leaving their
                // ErrorMessage untouched.
                if (!data.IsSubmitted)
                {
                    string error = data.Error;

                    // A non-empty validation error from data.Error is copied to ErrorMessage, and
                    // no request is sent.
                    if (string.IsNullOrWhiteSpace(error))
                    {
                        try
                        {
                            using (WebClient wc = new WebClient())
                            {
                                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                                // The JSON from GetRequestString is URL-encoded into a single form
                                // field named param and posted as UTF-8 bytes; the reply is
                                // decoded as UTF-8.
                                string retval = System.Text.Encoding.UTF8.GetString(wc.UploadData
                                    (Helper.orderUrl, "POST", System.Text.Encoding.UTF8.GetBytes("param="
                                    + System.Web.HttpUtility.UrlEncode(GetRequestString(data)))));

                                JObject jObject = Helper.GetResult(retval);

                                // The ack field is compared to "true" ignoring case; any other
                                // value takes the error branch and stores the URL-decoded message.
                                if (string.Compare(jObject["ack"].ToString(), "true", true) == 0)
                                {
                                    string tracking_number = jObject["tracking_number"].ToString();

                                    // The customer name and return address are URL-decoded before
                                    // storing, while the tracking number and order id are used as
                                    // received.
                                    string post_customername = System.Web.HttpUtility.UrlDecode(jObject["post_customername"].ToString());

                                    string return_address = System.Web.HttpUtility.UrlDecode(jObject["return_address"].ToString());
                                    string post_customerordercode = jObject["order_id"].Value<string>();

                                    // The result uses the chosen channel's Name, a 0.0 amount and
                                    // null for the fields this reply does not supply.
                                    data.Source.NewLogistics = new LogisticsResult2(
                                        tracking_number, data.Channel.Name, 0.0, null
                                         , post_customerordercode, post_customername, null, return_address);

                                    // IsSubmitted is set before the follow-up request. If
                                    // ForecastOrder returns false or throws, the order stays
                                    // submitted; an exception also lands in ErrorMessage through
                                    // the catch below.
                                    data.IsSubmitted = true;
                                    data.ErrorMessage = string.Empty;

                                    return ForecastOrder(data);
                                }
                                else
                                {
                                    data.ErrorMessage = System.Web.HttpUtility.UrlDecode(jObject["message"].ToString());
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any exception in the request, parsing or follow-up becomes the
                            // order's ErrorMessage, and the method returns false.
                            data.ErrorMessage = ex.Message;
                        }
                    }
                    else
                    {
                        data.ErrorMessage = error;
                    }

                }

                return false;
            }






            /// <summary>
            /// 构造创建订单所需要的字符串
            /// </summary>
            /// <param name="order"></param>
            /// <returns></returns>
            private string GetRequestString(CALVEROOrder order)
            {
                var CusIdToken = new CusIdAndToken();
                string[] result = CusIdToken.CusIdToken;

                // Consignee fields and the channel Id are copied from the order, and trade_type is
                // fixed at "QQZS".
                HualeiOrderForJson json = new HualeiOrderForJson();

                json.consignee_address = order.BuyerAddress;
                json.consignee_city = order.BuyerCity;
                json.consignee_mobile = order.BuyerPhone;
                json.consignee_name = order.BuyerName;
                json.trade_type = "QQZS";
                json.consignee_postcode = order.BuyerPostCode;
                json.consignee_state = order.BuyerState;
                json.consignee_telephone = order.BuyerTelePhone;
                json.order_customerinvoicecode = order.CustomerInvoiceCode;
                json.product_id = order.Channel.Id;
                // Customer ids are filled only when the array has at least 3 entries: index 1
                // gives customer_id and index 0 gives customer_userid.
                if (result != null && result.Length >= 3)
                {
                    json.customer_id = result[1];
                    json.customer_userid = result[0];
                }
                else
                {
                    json.customer_id = null;
                    json.customer_userid = null;
                }
                // BuyerCountry must be set; its Code becomes the country field.
                json.country = order.BuyerCountry.Code;

                double weight = 0.0;
                List<HualeiOrderProductForJson> listProduct = new List<HualeiOrderProductForJson>();
              
                // With product lines, each one becomes an invoice entry whose sku and sku_code
                // both come from item.Sku, and its InvoiceWeight is added to the total with null
                // counted as 0. For example, weights 0.2, null and 0.3 sum to 0.5.
                if (order.OrderProduct != null && order.OrderProduct.Count != 0)
                {
                    foreach (var item in order.OrderProduct)
                    {
                        HualeiOrderProductForJson skus = new HualeiOrderProductForJson();
                        weight += item.InvoiceWeight == null ? 0.0 : (double)item.InvoiceWeight;
                        skus.invoice_amount = item.InvoiceAmount;
                        skus.invoice_pcs = item.InvoicePcs;
                        skus.invoice_title = item.InvoiceTitle;
                        skus.invoice_weight = item.InvoiceWeight;
                        skus.sku = item.Sku;
                        skus.sku_code = item.Sku;

                         listProduct.Add(skus);
                    }
                }
                else
                {
                    // Without product lines, one entry is built from the order-level invoice
                    // fields, with sku_code taken from DisplayText.
                    HualeiOrderProductForJson pro = new HualeiOrderProductForJson();
                    pro.invoice_amount = order.InvoiceAmount;
                    pro.invoice_pcs = order.InvoicePcs;
                    pro.invoice_title = order.InvoiceTitle;
                    pro.invoice_weight = order.InvoiceWeight;
                    pro.sku = order.Skus;
                    pro.sku_code = order.DisplayText;
                    listProduct.Add(pro);
                }

                json.orderInvoiceParam = listProduct;
                // A summed weight of 0, from no product lines or all null or zero weights, falls
                // back to order.Weight.
                if (weight != 0.0)
                {
                    json.weight = weight;
                }
                else
                {
                    json.weight = order.Weight;
                }
                return Utilities.SerializeHelper.Serialize(json, SerializeType.Json);
            }










            /// <summary>
            /// 创建请求表
            /// </summary>
            /// <param name="data"></param>
            /// <returns></returns>
            private NameValueCollection CreateData(CALVEROOrder data)
            {
                var CusIdToken = new CusIdAndToken();
                string[] result = CusIdToken.CusIdToken;

                NameValueCollection nvc = new NameValueCollection();
                nvc.Add("consignee_address", data.BuyerAddress);
                nvc.Add("consignee_city", data.BuyerCity);
                nvc.Add("consignee_mobile", data.BuyerPhone);
                nvc.Add("consignee_name", data.BuyerName);
                nvc.Add("trade_type", "QQZS");
                nvc.Add("consignee_postcode", data.BuyerPostCode);
                nvc.Add("consignee_state", data.BuyerState);
                nvc.Add("consignee_telephone", data.BuyerTelePhone);
                nvc.Add("country", data.BuyerCountry.Code);
                if (result != null && result.Length >= 3)
                {
                    nvc.Add("customer_id", result[1]);
                    nvc.Add("customer_userid", result[0]);
                }
                else
                {
                    nvc.Add("customer_id", null);
                    nvc.Add("customer_userid", null);
                }


                List<NameValueCollection> listNvc = new List<NameValueCollection>();
                NameValueCollection nvc1 = new NameValueCollection();
                nvc1.Add("invoice_amount", data.InvoiceAmount.ToString());
                nvc1.Add("invoice_pcs", data.InvoicePcs.ToString());
                nvc1.Add("invoice_title", data.InvoiceTitle);
                nvc1.Add("invoice_weight", data.InvoiceWeight.ToString());
                nvc1.Add("sku", data.Skus);
                // The last character of DisplayText is dropped, so DisplayText must be at least
                // one character long.
                nvc1.Add("sku_code", data.DisplayText.Substring(0, data.DisplayText.Length - 1));
                listNvc.Add(nvc1);

                // GetProduct returns entries without brackets, so they are wrapped here to form an
                // array.
                nvc.Add("orderInvoiceParam", "[" + GetProduct(listNvc) + "]");

                nvc.Add("order_customerinvoicecode", data.CustomerInvoiceCode);
                nvc.Add("product_id", data.Channel.Id);
                nvc.Add("weight", data.Weight.ToString());
                return nvc;
            }

            /// <summary>
            /// Joins the collections as "{...}" objects separated by commas, for example two
            /// collections give "{..},{..}", and returns null for a null or empty list.
            /// </summary>
            private string GetProduct(List<NameValueCollection> datas)
            {
                if (datas != null && datas.Count > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < datas.Count; i++)
                    {
                        if (i > 0) builder.Append(",");
                        builder.Append("{" + GetData(datas[i]) + "}").ToString();
                    }
                    return builder.ToString();
                }
                else
                {
                    return null;
                }
            }
            /// <summary>
            /// Writes each pair as "key":"value", except orderInvoiceParam, whose value is inserted
            /// unquoted because it already holds array text. For example, invoice_pcs=2 gives
            /// "invoice_pcs":"2"; a null or empty collection returns null.
            /// </summary>
            private static string GetData(NameValueCollection data)
            {
                if (data != null && data.Count > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < data.Count; i++)
                    {
                        string q = "\"";
                        if (i > 0) builder.Append(",");
                        if (data.Keys[i].ToString() == "orderInvoiceParam")
                        {
                            builder.AppendFormat(q + "{0}" + q + ":{1}", data.Keys[i], data[i]);
                        }
                        else
                        {
                            builder.AppendFormat(q + "{0}" + q + ":" + q + "{1}" + q, data.Keys[i], data[i]);
                        }
                    }
                    return builder.ToString();
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// 映射物流方式
            /// </summary>
            internal void MappingWays()
            {
                // The distinct old shipping ways and all channel names are passed to
                // LogisticsHelper.Mapping; a null result leaves every order's Channel unchanged.
                var target = new LogisticsHelper().Mapping(
                   this.ShopType,
                   LogisticsCompany.Calvero,
                   this.Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(),
                   this.Channels.Select(c => c.Name).ToArray(),
                   true);

                if (target != null)
                {
                    foreach (var order in Orders)
                    {
                        // The mapped name for each order's old shipping way must match a channel
                        // Name, because First throws when none matches; with duplicate names, the
                        // first match is taken.
                        order.Channel = Channels.First(p => p.Name == target[order.Source.OldLogistics.ShippingWay]);
                    }
                }
            }
            public IList<Country2> Countrys
            {
                get
                {
                    // Loaded from Country2Collection.Current on first read and cached afterwards.
                    if (_countrys == null)
                        _countrys = Country2Collection.Current;
                    return _countrys;
                }
            }

            IList<Country2> _countrys;
        }
    }
}
