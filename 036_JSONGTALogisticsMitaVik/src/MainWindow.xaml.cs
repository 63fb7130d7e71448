/*
 * A modal WPF dialog that takes a read-only list of logistics orders, wraps each one as an
 * editable JOrder row, and sends the rows to a remote logistics web service. When the window
 * loads, the nested view model hands GetCurrency to ThreadProxy.Execute. GetCurrency fetches the
 * warehouse list and, for each warehouse, its shipping channels, which it caches by warehouse
 * code. The user then picks a warehouse, which selects the channel list, and the orders' original
 * shipping ways are mapped onto those channels. Menu handlers bulk-edit quantities, SKUs, channel
 * and order type on every row. Submission builds a form-encoded request per order and records
 * either the returned waybill number or the error text on the row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.MitaVik.Entity;
using JSON.GTA.Logistics.MitaVik.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.MitaVik
{
    /// <summary>
    ///     MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        private readonly ViewModel _viewModel;
        /// <summary>
        /// Static, so it is assigned in the constructor before InitializeComponent and read later
        /// by Window_Loaded; each new dialog overwrites the previous value.
        /// </summary>
        public static LogisticsCompany Company;

        /// <summary>
        /// Private, so callers must go through the static ShowDialog, which reaches this
        /// constructor only on the UI thread. The view model is created after InitializeComponent
        /// and subscribes to Loaded, which starts the warehouse fetch.
        /// </summary>
        private MainWindow(ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type,
            LogisticsCompany company)
        {
            Company = company;
            Title = $"提交到{company.GetDisplayName()}";
            InitializeComponent();
            DataContext = _viewModel = new ViewModel(this, datas, type, company);
        }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult true, which RemoveSubmited
        /// sets once every row is submitted. From another thread it re-invokes itself synchronously
        /// through the dispatcher, so the caller blocks until the dialog closes and the nested call
        /// takes the UI-thread branch.
        /// </summary>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type,
            LogisticsCompany company)
        {
            if (Application.Current.IsUIThread())
            {
                var b = new MainWindow(datas, type, company);
                // ShowDialog returns a nullable bool; comparing with true turns null (window
                // closed without a result) into false.
                return true == b.ShowDialog();
            }
            return (bool)Application.Current.Dispatcher.Invoke(
                new Func<ReadOnlyCollection<LogisticsOrder2>, API.Contract.ShopType, LogisticsCompany, bool>(ShowDialog),
                datas, type, company);
        }

        /// <summary>
        /// The login dialog's result is ignored here; later requests read the account again through
        /// Common.GetAccount.
        /// </summary>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            Login.ShowDialog(this);
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.MappingShippingWay();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems)) _viewModel.RessetAll();
        }

        private void RemoveSubmited_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted)) _viewModel.RemoveSubmited();
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems)) _viewModel.SubmitAll();
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            // Assigning DialogResult closes the modal window and makes ShowDialog return false.
            DialogResult = false;
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // Row buttons carry their JOrder in Tag, so the cast depends on each button's Tag
            // holding the row item.
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem)) _viewModel.Submit((JOrder)((Button)sender).Tag);
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem)) _viewModel.Reset((JOrder)((Button)sender).Tag);
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem)) _viewModel.Remove((JOrder)((Button)sender).Tag);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Login is modal, so this handler does not return until the login window closes.
            if (!Common.CheckAccount(Company))
                Login.ShowDialog(this);
        }

        /// <summary>
        /// The clicked menu item's Tag names the operation ("Add", "Subtract", "Multiply",
        /// "Divide", "Replace"); OriginalSource is used because the handler reacts to whichever
        /// child item was clicked. The typed number is applied to every product of every row,
        /// submitted rows included, and results below 1 are clamped to 1. For example, quantity 3
        /// with Subtract 5 gives -2, which is stored as 1.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var i = ((MenuItem)e.OriginalSource).Tag as string;
            var v = 0;
            if (InputDialog.ShowInputDialog(
                    string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(i)), ref v))
            {
                foreach (var item in _viewModel.OrderList)
                {
                    foreach (var item2 in item.ProductList)
                    {
                        var value = Calc(item2.Quantity, v, i);
                        if (value < 1)
                            item2.Quantity = 1;
                        else
                            item2.Quantity = value;
                    }
                }
            }
        }

        /// <summary>
        /// Integer arithmetic on the current quantity. Divide truncates (7 / 2 gives 3), and
        /// dividing by 0 throws, which the catch turns into the unchanged source. An unknown type
        /// also returns the source unchanged, and Replace ignores the source entirely.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            int result;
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
                        result = source / value;
                    }
                    catch
                    {
                        result = source;
                    }

                    break;
                case "Replace":
                    return value;
                default:
                    return source;
            }

            return result;
        }

        /// <summary>
        /// Turns the operation tag into the localized title used in the input prompt; an unknown
        /// tag gives null, which string.Format renders as an empty string.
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
        /// 物流渠道界面赋值
        /// </summary>
        private void PostType_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag is compared with each channel's Value; when nothing matches,
            // FirstOrDefault yields null and every row's channel is cleared.
            var m = (MenuItem)sender;
            var val = m.Tag.ToString();
            foreach (var item in _viewModel.OrderList)
            {
                item.Model = _viewModel.PostTypeList.FirstOrDefault(s => s.Value == val);
            }
        }


        /// <summary>
        /// 订单类型界面赋值
        /// </summary>
        private void OrderType_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as PostType_Click, but matched against OrderTypeList and assigned to
            // each row's OrderType.
            var m = (MenuItem)sender;
            var val = m.Tag.ToString();
            foreach (var item in _viewModel.OrderList)
            {
                item.OrderType = _viewModel.OrderTypeList.FirstOrDefault(s => s.Value == val);
            }
        }

        /// <summary>
        /// "Replace" sets every SKU on every row to the typed string, even an empty one. Any other
        /// tag opens FindAndReplace, and after an OK each existing SKU is passed through its
        /// Executed transform.
        /// </summary>
        private void SKUSetAs_Click(object sender, RoutedEventArgs e)
        {
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var v = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.SKUSetAsTitle, ref v))
                    foreach (var item in _viewModel.OrderList)
                    {
                        foreach (var item2 in item.ProductList) item2.Sku = v;
                    }
            }
            else
            {
                var f = new FindAndReplace { Owner = this };
                if (true == f.ShowDialog())
                {
                    foreach (var item in _viewModel.OrderList)
                    {
                        foreach (var item2 in item.ProductList) item2.Sku = f.Executed(item2.Sku);
                    }
                }
            }
        }

        /// <summary>
        /// 仓库选择
        /// </summary>
        private void StoreHouse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Assumes the combo box's SelectedValue is the JType item itself; its Value is the
            // warehouse code used as the key into the cached channel lists.
            var value = ((JType)((ComboBox)sender).SelectedValue).Value;
            _viewModel.GetHouse(value);
        }
        /// <summary>
        ///     视图模型对象
        /// </summary>
        private class ViewModel : INotifyPropertyChanged
        {
            private ReadOnlyCollection<LogisticsOrder2> _datas;
            private API.Contract.ShopType _shopType;
            private MainWindow _owner;
            private LogisticsCompany _company;
            /// <summary>
            /// Maps a warehouse code to its channels, where each JType carries the channel name as
            /// both name and value. It is filled by GetCurrency and read when a warehouse is
            /// chosen.
            /// </summary>
            private Dictionary<string, List<JType>> DicChannelDatas;  //声明一个字典对象
            private JType _pType;
            private ObservableCollection<JType> _orderTypeList;
            private ObservableCollection<JType> _storeHouseList;
            private JRegType[] _expe;
            private JType _storeHouse;
            /// <summary>
            /// Wraps each incoming LogisticsOrder2 in a JOrder in the same order. The warehouse
            /// fetch is deferred to the owner's Loaded event, so it runs only once the window is
            /// shown.
            /// </summary>
            public ViewModel(MainWindow owner, ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type,
                LogisticsCompany company)
            {

                _owner = owner;
                _datas = datas;
                _shopType = type;
                _company = company;
                var l = new List<JOrder>();
                foreach (var item in datas)
                    l.Add(new JOrder(item));
                OrderList = new ObservableCollection<JOrder>(l);
                _owner.Loaded += _owner_Loaded;
            }

            /// <summary>
            /// Makes one GET for the warehouse list, then one GET per warehouse for its channels.
            /// It returns the warehouse list on success; on any exception it shows the message and
            /// returns null. A warehouse whose channel query does not report success is still
            /// returned but gets no dictionary entry.
            /// </summary>
            private List<JType> GetCurrency()
            {
                //初始化仓库
                var returnValue = new List<JType>();
                try
                {
                    using (var client = new WebClient())
                    {
                        // The account array supplies the client id at index 0; md5 is computed
                        // over index 0 concatenated with index 1 and is sent with the client id in
                        // the headers.
                        var account = Common.GetAccount(0);
                        if (account == null) throw new Exception("账号信息不能为空!");
                        //设置Http请求头
                        client.Headers["Host"] = "api.j-net.cn";
                        client.Headers["clientId"] = account[0];
                        client.Headers["md5"] = Common.Md5(account[0] + account[1]);
                        client.Headers["Accept-Language"] = "zh-CN,zh;q=0.9";
                        var responseData = client.DownloadData(@"http://api.j-net.cn/take/depot");
                        var json = JObject.Parse(Encoding.UTF8.GetString(responseData));
                        // Unless the message equals the specific authorization-failure text, the
                        // data array is processed; otherwise the message is thrown below and shown
                        // by the catch.
                        if (json["message"].Value<string>() != "授权失败")
                        {
                            // Recreated on every call so a repeated load does not keep channels
                            // from an earlier fetch.
                            DicChannelDatas = new Dictionary<string, List<JType>>();  //声明一个字典对象
                            foreach (var item in json["data"].Value<JArray>())
                            {
                                var name = item.Value<string>("depot");
                                var code = item.Value<string>("depotCode");

                                returnValue.Add(new JType(name, code));

                                using (var client2 = new WebClient())
                                {
                                    //物流渠道接口
                                    var st = new List<JType>();
                                    if (account == null) throw new Exception("账号信息不能为空!");
                                    //设置Http请求头
                                    client.Headers["Host"] = "api.j-net.cn";
                                    client.Headers["clientId"] = account[0];
                                    client.Headers["md5"] = Common.Md5(account[0] + account[1]);
                                    client.Headers["Accept-Language"] = "zh-CN,zh;q=0.9";
                                    // type=1 is sent as a fixed query value with the warehouse
                                    // code to request that warehouse's channels.
                                    var url = "http://api.j-net.cn/take/model?depot=" + code + "&type=1";
                                    var responseData1 = client.DownloadData(url);
                                    var json1 = JObject.Parse(Encoding.UTF8.GetString(responseData1));
                                    if (json1["message"].Value<string>() == "查询成功")
                                    {
                                        foreach (var item1 in json1["data"].Value<JArray>())
                                        {
                                            var name1 = item1.Value<string>("model");//渠道名称
                                            st.Add(new JType(name1, name1));
                                        }
                                        // Dictionary.Add throws on a repeated warehouse code,
                                        // which lands in the catch and makes the whole call return
                                        // null.
                                        DicChannelDatas.Add(code, st);  //添加
                                    }
                                }                               
                            }
                            return returnValue;
                        }
                        // Throwing reuses the catch below, so the server's message is shown and
                        // null is returned.
                        throw new Exception(json["message"].Value<string>());
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowMessage(ex.Message);
                    return null;
                }
            }

            private void _owner_Loaded(object sender, RoutedEventArgs e)
            {
                GetWarehouse();
            }

            private void GetWarehouse()
            {
                IsWaiting = true;
                WaitMessage = "正在获取物流仓库信息……";
                // IsWaiting stays true until GetLogisticsWayCallback receives GetCurrency's
                // result.
                ThreadProxy.Execute(GetCurrency, GetLogisticsWayCallback);
            }

            /// <summary>
            /// A null result means the fetch failed, so StoreHouse and PostTypeList stay unset.
            /// Otherwise the user chooses a warehouse in WareHouseMap, which may return null.
            /// Mapping runs in every case, and with no channel list the rows simply get no channel.
            /// </summary>
            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                IsWaiting = false;
                if (obj.Result != null)
                {
                    StoreHouseList = new ObservableCollection<JType>(obj.Result as List<JType>);
                    //调出这个件接口仓库选择界面
                    if (StoreHouseList != null && StoreHouseList.Count != 0)
                    {
                        StoreHouse = WareHouseMap.ShowDialog(StoreHouseList, _owner);
                    }

                    // The indexer requires the chosen code to be a dictionary key, which holds
                    // only for warehouses whose channel query reported success.
                    if (StoreHouse != null) PostTypeList = new ReadOnlyCollection<JType>(DicChannelDatas[StoreHouse.Value]);
                }
                //  物流方式匹配
                MappingShippingWay();
            }


            /// <summary>
            /// 根据传递过来的ID 来匹配物流渠道
            /// </summary>
            public void GetHouse(string id)
            {
                // Called from the warehouse combo box; it has the same key precondition as the
                // callback, namely that the code must be in DicChannelDatas.
                PostTypeList = new ReadOnlyCollection<JType>(DicChannelDatas[id]);
            }

            #region 属性

            public ObservableCollection<JType> OrderTypeList
            {
                get => _orderTypeList;
                // Like the other setters here, this raises PropertyChanged only when the reference
                // actually changes, so assigning the same collection does not refresh bindings.
                set
                {
                    if (_orderTypeList != value)
                    {
                        _orderTypeList = value;
                        OnPropertyChanged(nameof(OrderTypeList));
                    }
                }
            }
            public ObservableCollection<JType> StoreHouseList
            {
                get => _storeHouseList;
                set
                {
                    if (_storeHouseList != value)
                    {
                        _storeHouseList = value;
                        OnPropertyChanged(nameof(StoreHouseList));
                    }
                }
            }
            public JRegType[] Expe
            {
                // Lazily builds and caches an array of all JRegType enum values, so later reads
                // return the same array.
                get { return _expe ?? (_expe = Enum.GetValues(typeof(JRegType)).Cast<JRegType>().ToArray()); }
            }

            public JType StoreHouse
            {
                get => _storeHouse;
                set
                {
                    if (_storeHouse != value)
                    {
                        _storeHouse = value;
                        OnPropertyChanged(nameof(StoreHouse));
                    }
                }
            }

            /// <summary>
            /// Collects the distinct original shipping ways and the current channel names, and asks
            /// LogisticsHelper for a mapping from shipping way to channel name. Each row whose way
            /// appears in the mapping gets the channel with that name, or null if none has it. Rows
            /// whose way is unmapped keep their channel. Two rows shipped by the same way
            /// contribute one entry to source.
            /// </summary>
            public void MappingShippingWay()
            {
                var source = OrderList.Select(o => o.Source.OldLogistics.ShippingWay).Distinct().ToArray();
                var sourceType = PostTypeList?.Select(o => o.Name).ToArray();
                var mappings = new LogisticsHelper().Mapping(_shopType, _company,
                    source,
                    sourceType, true);
                if (mappings != null)
                    foreach (var item in OrderList)
                    {
                        if (mappings.TryGetValue(item.Source.OldLogistics.ShippingWay, out var postType))
                            item.Model = PostTypeList?.FirstOrDefault(o => o.Name == postType);
                    }
            }
            #endregion

            #region INotifyPropertyChanged

            /// <summary>
            /// The handler delegate is kept in an explicit field so it can be marked NonSerialized;
            /// the event accessors below only add to or remove from it.
            /// </summary>
            [field: NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;

            public event PropertyChangedEventHandler PropertyChanged
            {
                add => _propertyChanged += value;

                remove => _propertyChanged -= value;
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            #endregion

            #region 等待状态

            private bool _isWaiting;

            private string _waitMessage;


            public bool IsWaiting
            {
                get => _isWaiting;
                // The private setter means only the fetch and submit paths toggle the busy state.
                private set
                {
                    if (_isWaiting != value)
                    {
                        _isWaiting = value;
                        OnPropertyChanged(nameof(IsWaiting));
                    }
                }
            }

            public string WaitMessage
            {
                get => _waitMessage;
                set
                {
                    if (_waitMessage != value)
                    {
                        _waitMessage = value;
                        OnPropertyChanged(nameof(WaitMessage));
                    }
                }
            }

            #endregion

            public ObservableCollection<JOrder> OrderList { get; private set; }

            private ReadOnlyCollection<JType> _postTypeList;

            public ReadOnlyCollection<JType> PostTypeList
            {
                get => _postTypeList;
                set
                {
                    if (_postTypeList != value)
                    {
                        _postTypeList = value;
                        OnPropertyChanged(nameof(PostTypeList));
                    }
                }
            }

            #region Commands

            /// <summary>
            /// Each row is reset first and then the channel mapping is reapplied, so channels come
            /// from the mapping again rather than staying empty.
            /// </summary>
            internal void RessetAll()
            {
                foreach (var item in OrderList) Reset(item);
                MappingShippingWay();
            }

            internal void Reset(JOrder item)
            {
                item.Reset();
            }

            /// <summary>
            /// Compares the row count with the number of submitted rows. An empty list counts as
            /// all submitted (0 equals 0). If all are submitted, Yes closes the dialog with true
            /// and No clears the list; otherwise only the submitted rows are removed.
            /// </summary>
            internal void RemoveSubmited()
            {
                JOrder[] submitedItems;

                // 如果全部提交完成，则弹出提醒并关闭窗口。否则只删除已提交的
                if (OrderList.Count == (submitedItems = OrderList.Where(o => o.IsSubmitted).ToArray()).Length)
                {
                    if (MessageBoxHelper.ConfirmYesNo(Lang.AllSubmittedIsCloseWindow))
                        _owner.DialogResult = true;
                    else
                        OrderList.Clear();
                }
                else foreach (var item in submitedItems) Remove(item);
            }

            internal void Remove(JOrder item)
            {
                OrderList.Remove(item);
            }

            internal void SubmitAll()
            {
                // Only rows not yet submitted are sent; if none remain, SubmitSelect shows a
                // message instead.
                SubmitSelect(OrderList.Where(o => !o.IsSubmitted).ToArray());
            }

            internal void Submit(JOrder item)
            {
                SubmitSelect(item);
            }


            /// <summary>
            /// 提交选择的物流渠道
            /// </summary>
            /// <param name="orderList">选中渠道</param>
            internal void SubmitSelect(params JOrder[] orderList)
            {
                // The batch is passed both as the work argument and as the Tag, so
                // SubmitedCallback can resend the same orders after a new login.
                if (orderList != null && orderList.Length > 0) ThreadProxy.Execute(submitSelect, orderList, SubmitedCallback, orderList);
                else MessageBoxHelper.ShowMessage(Lang.NotCanSubmitOrder);
            }

            /// <summary>
            /// An UnlicensedException offers a new login and, if it succeeds, resubmits the same
            /// batch; other errors are shown as a message. A true result means at least one order
            /// went through, so the user is offered removal of the submitted rows.
            /// </summary>
            private void SubmitedCallback(ThreadProxyCallbackResult obj)
            {
                if (obj.HasError)
                {
                    // 处理登录异常
                    if (obj.Error is UnlicensedException)
                    {
                        if (MessageBoxHelper.ConfirmYesNo("用户Id或密码有误，是否请重新输入？") && Login.ShowDialog(_owner))
                        {
                            SubmitSelect(obj.Tag as JOrder[]);
                        }
                    }
                    else MessageBoxHelper.ShowMessage(obj.Error.Message);
                }
                else if ((bool)obj.Result)
                {
                    // 如果成功提交了部分订单，则询问是否删除已提交的
                    if (MessageBoxHelper.ConfirmYesNo(Lang.IsRemoveSubmitted)) RemoveSubmited();
                }
            }

            /// <summary>
            /// Submits the rows one at a time. It returns true if any single submission succeeded,
            /// and the finally clears the busy state even if an exception escapes.
            /// </summary>
            private bool submitSelect(JOrder[] items)
            {
                IsWaiting = true;
                var result = false;
                try
                {
                    for (var i = 0; i < items.Length; i++)
                    {
                        // The progress fraction is the loop index over the whole row count, so
                        // with 4 rows the third item (i = 2) reports 0.5.
                        WaitMessage = string.Format(Formats.SubmittingOrder, i * 1d / OrderList.Count);
                        if (submitSingle(items[i])) result = true;
                    }
                }
                finally
                {
                    WaitMessage = string.Empty;
                    IsWaiting = false;
                }

                return result;
            }

            /// <summary>
            /// A non-empty validation Error on the row skips the request and is copied into
            /// ErrorMessage. Otherwise one POST is sent, and any exception is caught and recorded
            /// on the row, so the batch carries on with the next order.
            /// </summary>
            private bool submitSingle(JOrder item)
            {
                var error = item.Error;
                if (string.IsNullOrWhiteSpace(error))
                {
                    try
                    {
                        #region 使用WebClient提交数据，过程可控
                        using (var client = new WebClient())
                        {
                            // If GetAccount returns null, indexing it throws, and the catch below
                            // records that on the row.
                            var account = Common.GetAccount(0);
                            #region 设置Http请求头
                            client.Headers["Host"] = "api.j-net.cn";
                            client.Headers["clientId"] = account[0];
                            client.Headers["md5"] = Common.Md5(account[0] + account[1]);
                            client.Headers["Accept-Language"] = "zh-CN,zh;q=0.9";
                            client.Headers["Origin"] = "http://api.j-net.cn";
                            client.Headers["Accept-Encoding"] = "gzip, deflate";
                            client.Headers["User-Agent"] = " Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/67.0.3396.62 Safari/537.36";
                            client.Headers["Referer"] = " http://api.j-net.cn/swagger-ui.html";
                            #endregion
                            // The same form string goes both into the URL query and into the POST
                            // body.
                            var url = "http://api.j-net.cn/sendout?" + CreateData(item);
                            var responseData = client.UploadData(url, "POST", Encoding.UTF8.GetBytes(CreateData(item)));
                            var json = JObject.Parse(Encoding.UTF8.GetString(responseData));
                            // Success is judged only by the message not containing the failure
                            // marker text. On success the waybill number is read from
                            // data.waybillNum and stored together with the row's channel name.
                            if (!json["message"].Value<string>().Contains("失败"))
                            {
                                var res = json["data"]["waybillNum"].Value<string>();
                                //物流返回信息赋值
                                item.Source.NewLogistics = new LogisticsResult2(res, item.Model.Name, null, null, null,
                                    null, null, null);
                                //清空错误信息
                                item.ErrorMessage = string.Empty;
                                //订单是否提交成功  =  true
                                item.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                item.ErrorMessage = json["message"].Value<string>();
                                return false;
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        item.ErrorMessage = ex.Message;
                        return false;
                    }
                }

                item.ErrorMessage = error;
                return false;
            }

            /// <summary>
            /// Builds an application/x-www-form-urlencoded string with every value passed through
            /// HttpUtility.UrlEncode. The insurance flag becomes 1 or 0 depending on whether
            /// Insuraned's text equals the insured label. The client id and md5 match the ones sent
            /// in the request headers.
            /// </summary>
            private string CreateData(JOrder order)
            {
                var account = Common.GetAccount(0);
                var args = string.Empty;
                //渠道
                args += "model=" + HttpUtility.UrlEncode(order.Model.Value) + "&";
                //仓库
                args += "depot=" + HttpUtility.UrlEncode(StoreHouse.Value) + "&";
                //保险类型 保险值
                if (order.Insuraned.ToString() == "投保")
                    args += "insuraned=" + HttpUtility.UrlEncode("1") + "&";
                else
                    args += "insuraned=" + HttpUtility.UrlEncode("0") + "&";

                //自定义单号
                args += "referNo=" + HttpUtility.UrlEncode(order.ReferNo) + "&";
                //备注
                args += "memo=" + HttpUtility.UrlEncode(order.Memo) + "&";
                //收件人姓名
                args += "receiverName=" + HttpUtility.UrlEncode(order.ReceiverName) + "&";
                //地址
                args += "receiverAddr=" + HttpUtility.UrlEncode(order.ReceiverAddr) + "&";
                //城市
                args += "receiverCity=" + HttpUtility.UrlEncode(order.ReceiverCity) + "&";
                //邮编
                args += "receiverPostcode=" + HttpUtility.UrlEncode(order.ReceiverPostcode) + "&";
                //省份
                args += "receiverProvince=" + HttpUtility.UrlEncode(order.ReceiverProvince) + "&";
                //电话
                args += "receiverPhone=" + HttpUtility.UrlEncode(order.ReceiverPhone) + "&";
                //手机
                args += "receiverSms=" + HttpUtility.UrlEncode(order.ReceiverSms) + "&";
                //国家二字码
                args += "receiverCountry=" + HttpUtility.UrlEncode(order.ReceiverCountry) + "&";


                args += "clientId=" + HttpUtility.UrlEncode(account[0]) + "&";

                args += "source=" + HttpUtility.UrlEncode("全球海外仓") + "&";

                // This pair has no trailing separator; each product iteration below prepends its
                // own "&", so with no products the string ends with the md5 value.
                args += "md5=" + HttpUtility.UrlEncode(Common.Md5(account[0] + account[1]));

                // Products become indexed pairs with the brackets percent-encoded. Two products
                // A×2 and B×1 append
                // &sendoutItemList%5b0%5d.sku=A&sendoutItemList%5b0%5d.quantity=2&sendoutItemList%5b1%5d.sku=B&sendoutItemList%5b1%5d.quantity=1.
                for (var i = 0; i < order.ProductList.Count; i++)
                {
                    args += "&";
                    args += "sendoutItemList" + HttpUtility.UrlEncode("[" + i + "]") +
                            ".sku=" +
                            HttpUtility.UrlEncode(order.ProductList[i].Sku) + "&";

                    args += "sendoutItemList" + HttpUtility.UrlEncode("[" + i + "]") +
                            ".quantity=" +
                            HttpUtility.UrlEncode(order.ProductList[i].Quantity.ToString());
                }

                return args;
            }

            #endregion
        }
    }
}
