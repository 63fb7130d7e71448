/*
 * Shows a modal WPF window that submits a batch of logistics orders to a carrier web service. It
 * also lets the user bulk-edit order and customs-declaration fields before submitting. The nested
 * ViewModel wraps each incoming LogisticsOrder2 in an SXOrder. When the window loads, it fetches
 * the carrier's channel list off the UI thread, then maps each order's old shipping way to one of
 * those channels. Submitting builds one XML request per order and posts it. On success it stores
 * the returned bill data in the order's NewLogistics and marks the order submitted. The window's
 * click handlers route toolbar and menu actions to the ViewModel or edit OrderList directly, and
 * the dialog result tells the caller whether the user closed it after submitting.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.BelbeDex.Entity;
using JSON.GTA.Logistics.BelbeDex.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace JSON.GTA.Logistics.BelbeDex
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : BaseWindow
    {
        /// <summary>
        /// Created in the constructor and also used as DataContext, so bindings and click handlers
        /// work on the same instance.
        /// </summary>
        private readonly ViewModel _viewModel;
        /// <summary>
        /// 物流公司
        /// </summary>
        public static LogisticsCompany Company;

        /// <summary>
        /// Holds the order list, the fetched channel list and the busy state. It raises
        /// PropertyChanged for IsWaiting, WaitMessage and PostTypeList so the view can update.
        /// </summary>
        private class ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// The original orders, carrier and shop type given by the caller; _owner is used to
            /// raise dialogs and to close the window through DialogResult.
            /// </summary>
            private ReadOnlyCollection<LogisticsOrder2> _datas;
            private ShopType _shopType;
            private MainWindow _owner;
            private LogisticsCompany _company;

            public ViewModel(MainWindow owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company)
            {
                _owner = owner;
                _datas = datas;
                _shopType = type;
                _company = company;
                // Each LogisticsOrder2 is wrapped in one SXOrder in the same order; the index from
                // Select is not used.
                OrderList = new ObservableCollection<SXOrder>(datas.Select((b, i) => new SXOrder(b)));
                // Channel loading is tied to the window's Loaded event, so no network call happens
                // until the window is actually shown.
                _owner.Loaded += _owner_Loaded;
            }

            /// <summary>
            /// Runs on a worker thread through ThreadProxy. It posts the GetPostType XML to the
            /// carrier's "searchChannel" endpoint and returns one SXPostType per channel. Any
            /// failure is rethrown as a new Exception carrying only the message, which
            /// GetLogisticsWayCallback then displays.
            /// </summary>
            private List<SXPostType> GetCurrency()
            {
                try
                {
                    using (WebClient webClient = new WebClient())
                    {
                        //获取物流渠道
                        List<SXPostType> strs = new List<SXPostType>();
                        webClient.Headers["SOAPAction"] = "";
                        webClient.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                        // The account array is read as [0] client id and [1] auth token, matching
                        // how GetPostType and CreateData place them in the XML.
                        var account = Common.GetAccount(_company);
                        if (account == null)
                        {
                            throw new Exception("账号信息不能为空!");
                        }
                        var postTypeXml = GetPostType(account);
                        // The submit URI from Common is a format string; "searchChannel" is placed
                        // into its {0} slot to choose the operation.
                        var json = Encoding.UTF8.GetString(webClient.UploadData(string.Format(Common.GetSubmitUri(_company), "searchChannel"), Encoding.UTF8.GetBytes(postTypeXml)));
                        XmlDocument doc = new XmlDocument();
                        // A null resolver stops the parser from fetching external DTDs or entities
                        // named in the response.
                        doc.XmlResolver = null;
                        doc.LoadXml(json);
                        // The service reports failure through an Ack element whose text is
                        // "false"; the Error element's text then becomes the exception message.
                        if (doc.GetElementInnerText("Ack") == "false")
                        {
                            throw new Exception(doc.GetElementInnerText("Error"));
                        }
                        // Names and ids are read as two parallel lists under the first matched
                        // Channel node and paired by index. For example, the second channelid is
                        // paired with the second channelname. The loop count follows channelid.
                        var _Channel = doc.SelectNodes("Channel");
                        for (int i = 0; i < _Channel[0].SelectNodes("channelid").Count; i++)
                        {
                            strs.Add(new SXPostType(_Channel[0].SelectNodes("channelname")[i].InnerText, _Channel[0].SelectNodes("channelid")[i].InnerText));
                        }
                        return strs;
                    }
                }
                catch (Exception x)
                {
                    throw new Exception(x.Message);
                }
            }

            /// <summary>
            /// 获取渠道的xml
            /// </summary>
            /// <param name="strs">账号信息</param>
            /// <returns></returns>
            public string GetPostType(string[] strs)
            {
                // Builds the request body that asks for channels. It holds only the auth token and
                // client id, both escaped through XmlText.
                StringBuilder sb = new StringBuilder();
                sb.Append(@"<?xml version=""1.0"" encoding=""utf-8""?>");
                sb.Append(@"<CreateAndPreAlertOrderService>");
                sb.AppendFormat(@"<authtoken>{0}</authtoken>", XmlText(strs[1]));
                sb.AppendFormat(@"<clientid>{0}</clientid>", XmlText(strs[0]));
                sb.Append(@"</CreateAndPreAlertOrderService>");
                return sb.ToString();
            }

            /// <summary>
            /// SecurityElement.Escape replaces &amp;, &lt;, &gt;, " and ' with entities so field
            /// values cannot break the XML. A null value stays null, and AppendFormat writes that
            /// as an empty element body.
            /// </summary>
            private static string XmlText(object value)
            {
                return value == null ? null : SecurityElement.Escape(value.ToString());
            }


            /// <summary>
            /// 渠道对象
            /// </summary>
            public List<SXPostType> PostTypes { get; set; }

            private void _owner_Loaded(object sender, RoutedEventArgs e)
            {
                // Sets the busy flag and message before starting the background fetch;
                // GetLogisticsWayCallback clears the flag whether or not the fetch failed.
                IsWaiting = true;
                WaitMessage = "正在获取物流渠道信息……";
                // 获取物流渠道
                ThreadProxy.Execute<List<SXPostType>>(GetCurrency, GetLogisticsWayCallback, null);
            }

            /// <summary>
            /// 获取渠道回执
            /// </summary>
            /// <param name="obj"></param>
            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                // The callback clears the waiting state first so the window is usable again even
                // when an error box is shown.
                IsWaiting = false;
                if (obj.HasError)
                {
                    MessageBoxHelper.ShowMessage(((Exception)obj.Error).Message);
                }
                else
                {
                    // The list is made read-only once here; later changes come only by assigning a
                    // new list, which raises PropertyChanged.
                    this.PostTypeList = new ReadOnlyCollection<SXPostType>(obj.Result as List<SXPostType>);
                    // Mapping needs PostTypeList, so it runs only after channels arrive; before
                    // that PostTypeList is null and manual remapping does nothing.
                    MappingShippingWay();
                }
            }

            /// <summary>
            /// Cached copy of SXOrder.EpackTypes, filled on the first read of EPackTypes.
            /// </summary>
            private EPackType[] ePackTypes;

            /// <summary>
            /// 包裹类型列表
            /// </summary>
            public EPackType[] EPackTypes
            {
                get
                {
                    if (ePackTypes == null)
                    {
                        ePackTypes = SXOrder.EpackTypes;
                    }
                    return ePackTypes;
                }
            }

            /// <summary>
            /// 物流方式匹配
            /// </summary>
            public void MappingShippingWay()
            {
                // Before channels are loaded there is nothing to match against, so the call
                // returns silently.
                if (PostTypeList == null)
                {
                    return;
                }
                // Distinct is used so each old shipping way is passed to the mapper only once,
                // however many orders share it.
                var logisticsWays = OrderList.Select(o => o.Source.OldLogistics.ShippingWay).Distinct().ToArray();
                // LogisticsHelper.Mapping is given the old ways and the channel names and returns
                // a dictionary from old way to channel name, or null. Null leaves every order
                // unchanged.
                var dict = new LogisticsHelper().Mapping(_shopType, _company, logisticsWays, PostTypeList.Select(o => o.Name).ToArray(), true);
                if (dict != null)
                {
                    foreach (var item in OrderList)
                    {
                        string value;
                        // Orders whose old way has no entry keep whatever PostType they already
                        // had.
                        if (dict.TryGetValue(item.Source.OldLogistics.ShippingWay, out value))
                        {
                            // Channels are matched by Name; if the mapped name is not in
                            // PostTypeList, FirstOrDefault sets PostType to null.
                            item.PostType = PostTypeList.FirstOrDefault(o => o.Name == value);
                        }
                    }
                }
            }

            [field: NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { _propertyChanged += value; }
                remove { _propertyChanged -= value; }
            }

            /// <summary>
            /// Raises the event through the explicit backing delegate, which the custom add and
            /// remove accessors keep.
            /// </summary>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            private bool _isWaiting;

            /// <summary>
            /// 是否处于等待状态
            /// </summary>
            public bool IsWaiting
            {
                get { return _isWaiting; }
                private set
                {
                    // Equality checks on this and the other setters avoid raising PropertyChanged
                    // when the value does not change.
                    if (_isWaiting != value)
                    {
                        _isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }

            private string _waitMessage;

            /// <summary>
            /// 等待状态时显示的消息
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
            /// 订单列表
            /// </summary>
            public ObservableCollection<SXOrder> OrderList { get; private set; }

            private ReadOnlyCollection<SXPostType> _postTypeList;

            /// <summary>
            /// 支持的物流渠道
            /// </summary>
            public ReadOnlyCollection<SXPostType> PostTypeList
            {
                get { return _postTypeList; }
                set
                {
                    if (_postTypeList != value)
                    {
                        _postTypeList = value;
                        OnPropertyChanged("PostTypeList");
                    }
                }
            }

            /// <summary>
            /// Each order's Reset runs first, then mapping runs again so reset orders get a channel
            /// from the current list.
            /// </summary>
            internal void RessetAll()
            {
                foreach (var order in OrderList)
                {
                    Reset(order);
                }
                MappingShippingWay();
            }

            internal void Reset(SXOrder item)
            {
                item.Reset();
            }

            internal void RemoveSubmited()
            {
                // ToArray takes a snapshot so that removing items below does not change the
                // sequence being iterated.
                var items = OrderList.Where(o => o.IsSubmitted).ToArray();
                // When every order is submitted the user chooses between closing and clearing. An
                // empty list also takes this branch because 0 equals 0.
                if (OrderList.Count == items.Length)
                {
                    if (MessageBoxHelper.ConfirmYesNo(Lang.AllSubmittedIsCloseWindow))
                    {
                        // Setting DialogResult on a modal window closes it, and ShowDialog then
                        // returns true to the caller.
                        _owner.DialogResult = true;
                    }
                    else
                    {
                        OrderList.Clear();
                    }
                }
                else
                {
                    // Only submitted orders are removed; pending ones stay for later submission.
                    foreach (var item in items)
                    {
                        Remove(item);
                    }
                }
            }

            internal void Remove(SXOrder item)
            {
                OrderList.Remove(item);
            }

            internal void SubmitAll()
            {
                // Already submitted orders are filtered out, so Submit All never sends an order a
                // second time.
                SubmitSelect(OrderList.Where(o => !o.IsSubmitted).ToArray());
            }

            internal void Submit(SXOrder item)
            {
                SubmitSelect(item);
            }

            internal void SubmitSelect(params SXOrder[] orderList)
            {
                // With an empty or null array no worker is started and the user is told there is
                // nothing to submit.
                if (orderList != null && orderList.Length > 0)
                {
                    // submitSelect runs on a worker thread. The same array is passed as the tag so
                    // SubmitedCallback can retry exactly those orders after a new login.
                    ThreadProxy.Execute<SXOrder[], bool>(submitSelect, orderList, SubmitedCallback, orderList);
                }
                else
                {
                    MessageBoxHelper.ShowMessage(Lang.NotCanSubmitOrder);
                }
            }

            private void SubmitedCallback(ThreadProxyCallbackResult obj)
            {
                // A worker error stops the whole batch. A true result means at least one order
                // went through, and only then is the user offered to remove submitted orders.
                if (obj.HasError)
                {
                    // An UnlicensedException is taken as bad credentials. If the user agrees and
                    // the login dialog returns true, the same orders are submitted again.
                    if (obj.Error is UnlicensedException)
                    {
                        if (MessageBoxHelper.ConfirmYesNo("用户Id或密码有误，是否请重新输入？") && Login.ShowDialog(_owner))
                        {
                            SubmitSelect(obj.Tag as SXOrder[]);
                        }
                    }
                    else
                    {
                        MessageBoxHelper.ShowMessage(((Exception)obj.Error).Message);
                    }
                }
                else if ((bool)obj.Result && MessageBoxHelper.ConfirmYesNo(Lang.IsRemoveSubmitted))
                {
                    RemoveSubmited();
                }
            }

            /// <summary>
            /// Submits orders one at a time and returns true if any single order succeeded.
            /// Per-order failures are recorded on each order's ErrorMessage and do not stop the
            /// loop.
            /// </summary>
            private bool submitSelect(SXOrder[] items)
            {
                IsWaiting = true;
                bool result = false;
                try
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        // The progress value is the share of orders already handled. For example,
                        // with 4 orders the third pass gives 2 × 1.0 / 4 = 0.5, formatted by
                        // Formats.SubmittingOrder.
                        WaitMessage = string.Format(Formats.SubmittingOrder, i * 1.0 / items.Length);
                        if (submitSingle(items[i]))
                        {
                            result = true;
                        }
                    }
                    return result;
                }
                finally
                {
                    // Runs in finally so the busy state is cleared even if an exception escapes
                    // the loop.
                    WaitMessage = string.Empty;
                    IsWaiting = false;
                }
            }

            /// <summary>
            /// 提交订单
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            private bool submitSingle(SXOrder item)
            {
                // Error holds the order's own validation text; when it is non-empty the order is
                // not sent and that text is shown as its ErrorMessage.
                var err = item.Error;
                if (string.IsNullOrWhiteSpace(err))
                {
                    try
                    {
                        using (WebClient webClient = new WebClient())
                        {
                            // The previous message is cleared before the attempt so that a stale
                            // error does not stay next to an order that now succeeds.
                            item.ErrorMessage = string.Empty;
                            webClient.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                            webClient.Headers["SOAPAction"] = "";
                            var account = Common.GetAccount(_company);
                            if (account == null)
                            {
                                throw new Exception("账号信息不能为空!");
                            }
                            //跟踪单号检查
                            Regex regex = new Regex(@"[\u4e00-\u9fa5]");
                            //跟踪单号不为空 且跟踪单号含有汉字 返回false
                            if (!string.IsNullOrWhiteSpace(item.TrackNum) && regex.IsMatch(item.TrackNum))
                            {
                                item.ErrorMessage = "运单号不能含有汉字";
                                return false;
                            }
                            var data = CreateData(item, account);
                            // Posts the order XML to the "submitOrderForecast" operation. The
                            // response is parsed as XML in the same way as the channel query.
                            var json = Encoding.UTF8.GetString(webClient.UploadData(string.Format(Common.GetSubmitUri(_company), "submitOrderForecast"), "POST", Encoding.UTF8.GetBytes(data)));
                            XmlDocument doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.LoadXml(json);
                            // Success is detected by a success phrase inside Ack, not by an exact
                            // match; any other Ack takes the Error element's text.
                            if (doc.GetElementInnerText("Ack").Contains("执行成功"))
                            {
                                var billId = doc.GetElementInnerText("billid");
                                var refernumb = doc.GetElementInnerText("refernumb");
                                var corpbillid = doc.GetElementInnerText("corpbillid");
                                var country = doc.GetElementInnerText("country");
                                var _channelid = doc.GetElementInnerText("channelid");
                                // The invoice total is the sum of unit price times quantity. For
                                // example, products at 1.5 × 2 and 3 × 1 give 6.
                                double inv = 0;
                                foreach (SXOrderProduct prod in item.ProductList)
                                {
                                    inv += prod.UnitPrice * prod.Num;
                                }
                                // Stores the returned bill id, the chosen channel name, the
                                // computed total and the carrier's corporate bill id as the
                                // order's new logistics result. The caller reads this after the
                                // dialog closes.
                                item.Source.NewLogistics = new LogisticsResult2(billId, item.PostType.Name, inv, null, corpbillid);
                                item.ErrorMessage = string.Empty;
                                item.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                item.ErrorMessage = doc.GetElementInnerText("Error");
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Network, parse and account errors are caught per order, so one bad order
                        // does not stop the others in submitSelect.
                        item.ErrorMessage = ex.Message;
                        return false;
                    }
                }
                else
                {
                    item.ErrorMessage = err;
                    return false;
                }
            }


            /// <summary>
            /// 创建数据包
            /// </summary>
            /// <param name="order"></param>
            /// <returns></returns>
            private string CreateData(SXOrder order, string[] strs)
            {
                // Builds a request wrapper that holds one order, with receiver address fields
                // followed by one DeclareInvoice element per product. Every value passes through
                // XmlText.
                StringBuilder sb = new StringBuilder();
                sb.Append(@"<?xml version=""1.0"" encoding=""utf-8""?>");
                sb.Append(@"<CreateAndPreAlertOrderService>");
                sb.AppendFormat(@"<authtoken>{0}</authtoken>", XmlText(strs[1]));
                sb.AppendFormat(@"<clientid>{0}</clientid>", XmlText(strs[0]));
                sb.Append(@"<CreateAndPreAlertOrderRequestArray>");
                sb.Append(@"<CreateAndPreAlertOrderRequest>");
                // The tracking number goes in billid and the customer order number in refernumb;
                // the channel is sent by its Value, not by its Name.
                sb.AppendFormat(@"<billid>{0}</billid>", XmlText(order.TrackNum));
                sb.AppendFormat(@"<refernumb >{0}</refernumb >", XmlText(order.CustomerOrderNo));
                sb.AppendFormat(@"<channelid>{0}</channelid>", XmlText(order.PostType.Value));
                sb.AppendFormat(@"<recname>{0}</recname>", XmlText(order.ReceiverName));
                sb.AppendFormat(@"<recaddr1>{0}</recaddr1>", XmlText(order.Address1));
                sb.AppendFormat(@"<recaddr2>{0}</recaddr2>", XmlText(order.Address2));
                sb.AppendFormat(@"<rectel>{0}</rectel>", XmlText(order.Phone));
                sb.AppendFormat(@"<recmobile>{0}</recmobile>", XmlText(order.Tel));
                sb.AppendFormat(@"<reccorp>{0}</reccorp>", XmlText(order.CompanyName));
                sb.AppendFormat(@"<recprovince>{0}</recprovince>", XmlText(order.State));
                sb.AppendFormat(@"<reccity>{0}</reccity>", XmlText(order.City));
                sb.AppendFormat(@"<recpost>{0}</recpost>", XmlText(order.Zip));
                sb.AppendFormat(@"<recemail>{0}</recemail>", XmlText(order.Email));
                sb.AppendFormat(@"<country>{0}</country>", XmlText(order.Country));
                sb.AppendFormat(@"<weight>{0}</weight>", XmlText(order.TotalWeight));
                sb.Append(@"<DeclareInvoiceArray>");

                // Products are written in ProductList order; an empty list produces an empty
                // DeclareInvoiceArray.
                foreach (var item in order.ProductList)
                {
                    sb.Append(@"<DeclareInvoice>");
                    sb.AppendFormat(@"<itemcont>{0}</itemcont>", XmlText(item.PkgCnName));
                    sb.AppendFormat(@"<itemcustoms>{0}</itemcustoms>", XmlText(item.PkgEnName));
                    sb.AppendFormat(@"<itempeihuo>{0}</itempeihuo>", XmlText(item.Distribution));
                    // UnitPrice is sent both as itemvalue and itemsbprice.
                    sb.AppendFormat(@"<itemvalue>{0}</itemvalue>", XmlText(item.UnitPrice));
                    sb.AppendFormat(@"<itemnum>{0}</itemnum>", XmlText(item.Num));
                    sb.AppendFormat(@"<itemprodno>{0}</itemprodno>", XmlText(item.HaikwanCode));
                    sb.AppendFormat(@"<itemphnote>{0}</itemphnote>", "");
                    sb.AppendFormat(@"<itemunit>{0}</itemunit>", XmlText(item.Unit.Value));
                    sb.AppendFormat(@"<itemsbprice>{0}</itemsbprice>", XmlText(item.UnitPrice));
                    sb.AppendFormat(@"<itemweight>{0}</itemweight>", XmlText(item.Weight));
                    // The product image URL is sent only when the upload option is on; otherwise
                    // the element is empty.
                    sb.AppendFormat(@"<itemimgurl>{0}</itemimgurl>", XmlText(Common.IsUpload ? item.ProductUrl : string.Empty));
                    sb.AppendFormat(@"<itemsku >{0}</itemsku >", XmlText(item.ItemCode));
                    sb.Append(@"</DeclareInvoice>");
                }
                sb.Append(@"</DeclareInvoiceArray>");
                sb.Append(@"</CreateAndPreAlertOrderRequest>");
                sb.Append(@"</CreateAndPreAlertOrderRequestArray>");
                sb.Append(@"</CreateAndPreAlertOrderService>");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Private so that windows are created only through ShowDialog, which handles thread
        /// marshalling.
        /// </summary>
        private MainWindow(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company)
        {
            // Title is set before InitializeComponent; the company's display name is placed into
            // the title format.
            Company = company;
            this.Title = string.Format("提交到{0}", DisplayHelper.GetDisplayName(company));
            InitializeComponent();
            //是否上传图片初始
            if (File.Exists(Common.path))
            {
                // Restores the upload checkbox from the first line of the settings file that
                // IsUpload_Click writes; Boolean.Parse expects "True" or "False".
                this.IsUpload.IsChecked = Boolean.Parse(Common.GetReadLine());
            }
            // The ViewModel subscribes to this window's Loaded event, so it must be created before
            // the window is shown.
            this.DataContext = _viewModel = new ViewModel(this, datas, type, company);
        }

        /// <summary>
        /// 显示提交渠道界面
        /// </summary>
        /// <param name="datas"></param>
        /// <param name="type"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company)
        {
            // A WPF window must be created on the UI thread. From any other thread the call is
            // sent through the dispatcher, and the nested call then takes this first branch.
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new MainWindow(datas, type, company).ShowDialog() == true;
            }
            else
            {
                // Dispatcher.Invoke blocks until the dialog closes and returns its boolean result
                // through the same method.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, LogisticsCompany, bool>(ShowDialog), datas, type, company);
            }
        }
        /// <summary>
        /// Opens the login dialog on demand; the stored account is read again on each later request
        /// through Common.GetAccount.
        /// </summary>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // 设置账号
            Login.ShowDialog(this);
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // 重新匹配
            _viewModel.MappingShippingWay();
        }
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            // Every bulk action below asks for confirmation first and does nothing if the user
            // declines.
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                _viewModel.RessetAll();
            }
        }

        private void RemoveSubmited_Click(object sender, RoutedEventArgs e)
        {
            // 移除所有已提交
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                _viewModel.RemoveSubmited();
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                _viewModel.SubmitAll();
            }
        }

        /// <summary>
        /// A false DialogResult closes the window and makes ShowDialog return false.
        /// </summary>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            // 关闭
            this.DialogResult = false;
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // Row buttons carry their SXOrder in Tag, which identifies the order the action
                // applies to.
                _viewModel.Submit(((Button)sender).Tag as SXOrder);
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                _viewModel.Reset(((Button)sender).Tag as SXOrder);
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                _viewModel.Remove(((Button)sender).Tag as SXOrder);
            }
        }

        /// <summary>
        /// Asks for credentials when the window opens if no valid account is stored for the static
        /// Company.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 加载物流渠道用户帐号
            if (!Common.CheckAccount(Company))
            {
                Login.ShowDialog(this);
            }
        }

        /// <summary>
        /// A menu item tagged "Replace" sets every product's Chinese declaration name to one
        /// entered value. Any other tag opens FindAndReplace and rewrites each name through its
        /// Executed method.
        /// </summary>
        private void DeclareNameSetAsCN_Click(object sender, RoutedEventArgs e)
        {
            if ((e.OriginalSource as MenuItem).Tag.ToString() == "Replace")
            {
                var value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
                {
                    foreach (var item in _viewModel.OrderList)
                    {
                        foreach (var pro in item.ProductList)
                        {
                            pro.PkgCnName = value;
                        }
                    }
                }
            }
            else
            {
                // The dialog is owned by this window so that it stays on top of it while open.
                FindAndReplace frw = new FindAndReplace();
                frw.Owner = this;
                if (frw.ShowDialog() == true)
                {
                    foreach (var item in _viewModel.OrderList)
                    {
                        foreach (var pro in item.ProductList)
                        {
                            pro.PkgCnName = frw.Executed(pro.PkgCnName);
                        }
                    }
                }
                frw = null;
            }
        }

        /// <summary>
        /// Same flow as the Chinese-name handler, applied to the English declaration name.
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            if ((e.OriginalSource as MenuItem).Tag.ToString() == "Replace")
            {
                var value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var item in _viewModel.OrderList)
                    {
                        foreach (var pro in item.ProductList)
                        {
                            pro.PkgEnName = value;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace frw = new FindAndReplace();
                frw.Owner = this;
                if (frw.ShowDialog() == true)
                {
                    foreach (var item in _viewModel.OrderList)
                    {
                        foreach (var pro in item.ProductList)
                        {
                            pro.PkgEnName = frw.Executed(pro.PkgEnName);
                        }
                    }
                }
                frw = null;
            }

        }

        /// <summary>
        /// The menu Tag chooses the operation (Add, Subtract, Multiply, Divide or Replace).
        /// Converter turns it into the label shown in the prompt.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string invoiceType = (e.OriginalSource as MenuItem).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(invoiceType)), ref value))
            {
                foreach (var item in _viewModel.OrderList)
                {
                    foreach (var pro in item.ProductList)
                    {
                        // Quantities are kept at least 1. For example, 2 minus 5 gives -3, which
                        // is stored as 1.
                        int result = Calc(pro.Num, value, invoiceType);
                        pro.Num = result < 1 ? 1 : result;
                    }
                }
            }
        }

        /// <summary>
        /// Same operation menu as quantities, applied to each product's weight with two-decimal
        /// rounding.
        /// </summary>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            string invoiceType = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format("统一设置重量为：", Converter(invoiceType)), ref value))
            {
                foreach (var item in _viewModel.OrderList)
                {
                    foreach (var pro in item.ProductList)
                    {
                        // Weight.Value is read, so Weight is a nullable double here.
                        double result = Calc(pro.Weight.Value, value, invoiceType);
                        // A negative result is stored as 1; zero and positive results are kept.
                        pro.Weight = result < 0 ? 1 : result;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the chosen operation to every product's unit price, rounded to two decimals.
        /// There is no lower bound.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            string invoiceType = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(invoiceType)), ref value))
            {
                foreach (var item in _viewModel.OrderList)
                {
                    foreach (var pro in item.ProductList)
                    {
                        pro.UnitPrice = Calc(pro.UnitPrice, value, invoiceType);
                    }
                }
            }
        }

        /// <summary>
        /// Integer version used for quantities. An unknown operation returns the source value
        /// unchanged.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            int newValue;
            switch (type)
            {
                case "Add": return source + value;
                case "Subtract": return source - value;
                case "Multiply": return source * value;
                case "Divide":
                    {
                        try
                        {
                            // Integer division truncates, so 7 / 2 gives 3. Dividing by 0 throws
                            // DivideByZeroException, and the catch keeps the source.
                            newValue = source / value;
                        }
                        catch
                        {
                            newValue = source;
                        }
                        break;
                    }
                case "Replace": return value;
                default: return source;
            }
            return newValue;
        }

        /// <summary>
        /// Double version used for weight and price. Results are rounded to the given number of
        /// digits, 2 by default.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            double newValue;
            switch (type)
            {
                // Math.Round uses banker's rounding by default, so 0.125 rounds to 0.12 and 0.135
                // rounds to 0.14.
                case "Add": return Math.Round(source + value, disits);
                case "Subtract": return Math.Round(source - value, disits);
                case "Multiply": return Math.Round(source * value, disits);
                case "Divide":
                    {
                        try
                        {
                            // Double division by zero does not throw, so a zero divisor keeps
                            // the source value.
                            newValue = value == 0 ? source : Math.Round(source / value, disits);
                        }
                        catch
                        {
                            newValue = source;
                        }
                        break;
                    }
                case "Replace": return value;
                default: return source;
            }
            return newValue;
        }

        /// <summary>
        /// Maps the operation tag to its localized label. An unknown or null tag gives null, which
        /// string.Format writes as empty.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add": return JSON.GTA.Logistics.BelbeDex.Properties.Resources.AddTitle;
                case "Subtract": return JSON.GTA.Logistics.BelbeDex.Properties.Resources.SubtractTitle;
                case "Multiply": return JSON.GTA.Logistics.BelbeDex.Properties.Resources.MultiplyTitle;
                case "Divide": return JSON.GTA.Logistics.BelbeDex.Properties.Resources.DivideTitle;
                case "Replace": return JSON.GTA.Logistics.BelbeDex.Properties.Resources.ReplaceTitle;
            }
            return null;
        }

        /// <summary>
        /// The product comes from the button's Tag. Remove is tried on every order's list; lists
        /// that do not hold it are left unchanged.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            SXOrderProduct pro = (sender as ImageButton).Tag as SXOrderProduct;
            if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
            {
                foreach (var item in _viewModel.OrderList)
                {
                    item.ProductList.Remove(pro);
                }
            }
        }

        /// <summary>
        /// The menu item's Tag holds a channel Value, and that channel is applied to every order.
        /// If the value is not in PostTypeList, every order's PostType becomes null.
        /// </summary>
        private void PostType_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            string tag = item.Tag.ToString();
            foreach (var o in _viewModel.OrderList)
            {
                o.PostType = _viewModel.PostTypeList.FirstOrDefault(s => s.Value == tag);
            }
        }

        /// <summary>
        /// Sets the same customs code on every product of every order; a cancelled input leaves
        /// everything unchanged.
        /// </summary>
        private void HaikwanCodeSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.HaikwanCodeSetAsTitle, ref value))
            {
                foreach (var item in _viewModel.OrderList)
                {
                    foreach (var pro in item.ProductList)
                    {
                        pro.HaikwanCode = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same Replace or find-and-replace flow as the declaration names, applied to each
        /// product's ItemCode, which is sent as itemsku.
        /// </summary>
        private void SKUSetAs_Click(object sender, RoutedEventArgs e)
        {
            if ((e.OriginalSource as MenuItem).Tag.ToString() == "Replace")
            {
                var value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.SKUSetAsTitle, ref value))
                {
                    foreach (var item in _viewModel.OrderList)
                    {
                        foreach (var pro in item.ProductList)
                        {
                            pro.ItemCode = value;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace frw = new FindAndReplace();
                frw.Owner = this;
                if (frw.ShowDialog() == true)
                {
                    foreach (var item in _viewModel.OrderList)
                    {
                        foreach (var pro in item.ProductList)
                        {
                            pro.ItemCode = frw.Executed(pro.ItemCode);
                        }
                    }
                }
                frw = null;
            }

        }

        /// <summary>
        /// Sets the same distribution text on every product of every order.
        /// </summary>
        private void DistributionSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog("统一设置配货信息为：", ref value))
            {
                foreach (var item in _viewModel.OrderList)
                {
                    foreach (var pro in item.ProductList)
                    {
                        pro.Distribution = value;
                    }
                }
            }
        }

        /// <summary>
        /// Sets every order's total weight, which CreateData sends as the order-level weight
        /// element.
        /// </summary>
        private void TotalWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            double value = 0;
            if (InputDialog.ShowInputDialog("统一设置总重量为：", ref value))
            {
                foreach (var item in _viewModel.OrderList)
                {
                    item.TotalWeight = value;
                }
            }
        }

        /// <summary>
        /// Saves the checkbox state as text so that the constructor can restore it the next time
        /// the window opens.
        /// </summary>
        private void IsUpload_Click(object sender, RoutedEventArgs e)
        {
            Common.Writes(this.IsUpload.IsChecked.ToString());
        }
    }
}
