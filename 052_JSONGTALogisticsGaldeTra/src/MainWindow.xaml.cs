/*
 * Presents a modal window where a list of logistics orders is edited and submitted to a remote
 * shipping service. ShowDialog wraps each LogisticsOrder2 in an XPOrder inside the private
 * ViewModel, which serves as the window's DataContext. The click handlers either bulk-edit the
 * products of every order directly or delegate to the view model. When the window loads, the view
 * model fetches the service's shipping channels with the saved token and maps each order's
 * original shipping way to one of them. Submission posts one JSON request per order, records the
 * tracking result on the source order and marks it submitted; the dialog returns true only when
 * the view model sets DialogResult after every order is submitted.
 */
namespace JSON.GTA.Logistics.GaldeTra
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using JSON.GTA.API.Contract;
    using JSON.GTA.ControlLibrary;
    using JSON.GTA.Logistics.GaldeTra.Entity;
    using JSON.GTA.Logistics.GaldeTra.Properties;
    using JSON.GTA.Utilities;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : BaseWindow
    {
        /// <summary>
        /// The single view model created in the constructor; every handler below reads OrderList
        /// from it or calls into it.
        /// </summary>
        readonly ViewModel _viewModel;

        /// <summary>
        /// 启动方法
        /// </summary>
        /// <param name="datas"></param>
        /// <param name="type"></param>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // The window must be built on the UI thread; from any other thread the same method is
            // re-entered through the dispatcher, and its bool is unboxed from Invoke's result.
            if (App.Current.IsUIThread())
            {
                var wnd = new MainWindow(datas, type);
                // Only a DialogResult of true counts as success; closing the window or using the
                // exit button both give false.
                return wnd.ShowDialog() == true;
            }
            else
            {
                return (bool)App.Current.Dispatcher.Invoke(
                    new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog),
                    datas, type);
            }
        }

        /// <summary>
        /// Private so that windows are opened only through ShowDialog, which handles the thread
        /// switch.
        /// </summary>
        private MainWindow(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.InitializeComponent();
            // The same instance is stored in the field and in DataContext, so bindings and
            // handlers work on one set of orders.
            this.DataContext = _viewModel = new ViewModel(this, datas, type);
        }

        #region Button Events
        /// <summary>
        /// 设置账号事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // The account dialog's result is not used here.
            Login.ShowDialog(this);
        }

        /// <summary>
        /// 物流映射事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            this._viewModel.MappingShippingWay();
        }

        /// <summary>
        /// 重置事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            // Each bulk or single-item view-model action runs only after the user confirms it.
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                _viewModel.RessetAll();
            }
        }

        /// <summary>
        /// 删除已提交数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveSubmited_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                _viewModel.RemoveSubmited();
            }
        }

        /// <summary>
        /// 提交全部事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                _viewModel.SubmitAll();
            }
        }

        /// <summary>
        /// 提交单个对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The row button carries its XPOrder in Tag; a Tag of any other type becomes null
                // through the as cast.
                _viewModel.Submit(((Button)sender).Tag as XPOrder);
            }
        }

        /// <summary>
        /// 重置单个对象事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                _viewModel.Reset(((Button)sender).Tag as XPOrder);
            }
        }

        /// <summary>
        /// 删除单个对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                _viewModel.Remove(((Button)sender).Tag as XPOrder);
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false closes the modal window, so ShowDialog returns false.
            base.DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Checked each time the window loads; with no usable account the login dialog opens
            // before the user can submit.
            if (!Common.Current.CheckAccount())
            {
                Login.ShowDialog(this);
            }
        }

        #endregion

        #region Item_Button_Events

        /// <summary>
        /// 全部对象品名设置中文事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareNameSetAsCN_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag picks the mode. "Replace" overwrites every Chinese declaration
            // name with one entered value. Any other tag opens FindAndReplace and rewrites each
            // name through Executed.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string value = string.Empty;
                // Nothing changes if the input dialog is cancelled; an accepted empty value blanks
                // every name.
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
                {
                    foreach (XPOrder order in _viewModel.OrderList)
                    {
                        foreach (XPOrderProduct product in order.ProductList)
                        {
                            product.PkgCnName = value;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace complex = new FindAndReplace();
                complex.Owner = this;
                if (complex.ShowDialog() == true)
                {
                    foreach (XPOrder order in _viewModel.OrderList)
                    {
                        foreach (XPOrderProduct product in order.ProductList)
                        {
                            // Every product of every order is passed through the same
                            // find-and-replace rule.
                            product.PkgCnName = complex.Executed(product.PkgCnName);
                        }
                    }
                }
                complex = null;
            }
        }

        /// <summary>
        /// 全部对象品名设置英文事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same two modes as the Chinese name handler, applied to the English
            // declaration name.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (XPOrder order in _viewModel.OrderList)
                    {
                        foreach (XPOrderProduct product in order.ProductList)
                        {
                            product.PkgEnName = value;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace complex = new FindAndReplace();
                complex.Owner = this;
                if (complex.ShowDialog() == true)
                {
                    foreach (XPOrder order in _viewModel.OrderList)
                    {
                        foreach (XPOrderProduct product in order.ProductList)
                        {
                            product.PkgEnName = complex.Executed(product.PkgEnName);
                        }
                    }
                }
                complex = null;
            }
        }

        /// <summary>
        /// 全部对象件数设置事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the operation (Add, Subtract, Multiply, Divide, Replace) that Calc
            // applies to each product's current count using the entered value.
            string type = (e.OriginalSource as MenuItem).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat,Converter(type)), ref value))
            {
                foreach (XPOrder order in _viewModel.OrderList)
                {
                    foreach (XPOrderProduct product in order.ProductList)
                    {
                        int finalValue = Calc(product.Num, value, type);
                        // Counts below 1 are raised to 1. For example, 3 with Subtract 5 gives -2,
                        // which is stored as 1. An unknown tag keeps each count.
                        if (finalValue < 1)
                        {
                            product.Num = 1;
                        }
                        else
                        {
                            product.Num = finalValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 全部对象重量设置事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Weights use the double overload of Calc, so results are rounded to two decimals.
            string type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format("统一设置重量为：", Converter(type)), ref value))
            {
                foreach (XPOrder order in _viewModel.OrderList)
                {
                    foreach (XPOrderProduct product in order.ProductList)
                    {
                        double finalValue = Calc(product.Weight.GetValueOrDefault(), value, type);
                        // Only negative results are changed, and they become 1, while 0 is kept.
                        // A product with no weight is treated as 0.
                        if (finalValue < 0)
                        {
                            product.Weight = 1;
                        }
                        else
                        {
                            product.Weight = finalValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 全部对象价格设置事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Unlike counts and weights, prices get no lower bound, so Subtract can store a
            // negative unit price.
            string type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (XPOrder order in _viewModel.OrderList)
                {
                    foreach (XPOrderProduct product in order.ProductList)
                    {
                        product.UnitPrice = Calc(product.UnitPrice, value, type);
                    }
                }
            }
        }

        /// <summary>
        /// 设置件数计算通用方法
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private int Calc(int source, int value, string type)
        {
            // Integer arithmetic truncates on Divide, so 7 divided by 2 gives 3.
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
                        // Integer division by zero throws DivideByZeroException, which is caught
                        // so the count stays unchanged.
                        return source / value;
                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    // Tags not listed leave the value as it was.
                    return source;
            }
        }

        /// <summary>
        /// 设置价格，重量计算通用方法
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <param name="disits"></param>
        /// <returns></returns>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            // Every arithmetic result is rounded to disits decimal places. For example, 10
            // Multiply 0.3333 gives 3.333, which is stored as 3.33.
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
                        // Dividing a double by 0 does not throw, so a zero divisor keeps the
                        // source. Results are rounded to two decimals by default, for example
                        // 10 / 3 gives 3.33.
                        return value == 0 ? source : Math.Round(source / value, disits);
                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    // Replace returns the entered value without rounding.
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// 计算类型标题映射
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string Converter(string type)
        {
            // Maps the operation tag to the localized word shown in the input dialog title. An
            // unknown tag gives null, which string.Format inserts as an empty string.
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
        /// 删除对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            // The delete button carries only the product, not its order, so the product is removed
            // from the product list of every order.
            XPOrderProduct product = (sender as ImageButton).Tag as XPOrderProduct;
            if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
            {
                foreach (XPOrder order in _viewModel.OrderList)
                {
                    order.ProductList.Remove(product);
                }
            }
        }

        /// <summary>
        /// 物流方式选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PostType_Click(object sender, RoutedEventArgs e)
        {
            var menu = (MenuItem)sender;
            // The menu Tag holds a channel's Value, which is matched against PostTypeList.
            var tag = menu.Tag.ToString();

            foreach (var order in this._viewModel.OrderList)
            {
                // Every order gets the same channel; if no channel has that Value, each order's
                // PostType becomes null.
                order.PostType = this._viewModel.PostTypeList.FirstOrDefault(s => s.Value == tag);
            }
        }

        /// <summary>
        /// 海关编码全部设置为...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HaikwanCodeSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            // Starts from null; an accepted entry overwrites the customs code of every product in
            // every order.
            if (InputDialog.ShowInputDialog(Properties.Resources.HaikwanCodeSetAsTitle, ref value))
            {
                foreach (XPOrder order in _viewModel.OrderList)
                {
                    foreach (XPOrderProduct product in order.ProductList)
                    {
                        product.HaikwanCode = value;
                    }
                }
            }
        }

        private void SKUSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same Replace or find-and-replace modes as the name handlers, applied to
            // ItemCode, which CreateData sends as each item's code.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.SKUSetAsTitle, ref value))
                {
                    foreach (XPOrder order in _viewModel.OrderList)
                    {
                        foreach (XPOrderProduct product in order.ProductList)
                        {
                            product.ItemCode = value;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace complex = new FindAndReplace();
                complex.Owner = this;
                if (complex.ShowDialog() == true)
                {
                    foreach (XPOrder order in _viewModel.OrderList)
                    {
                        foreach (XPOrderProduct product in order.ProductList)
                        {
                            product.ItemCode = complex.Executed(product.ItemCode);
                        }
                    }
                }
                complex = null;
            }
        }

        /// <summary>
        /// 配货信息全部设置为...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DistributionSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            // Sets one distribution text on every product of every order.
            if (InputDialog.ShowInputDialog("统一设置配货信息为：", ref value))
            {
                foreach (XPOrder order in _viewModel.OrderList)
                {
                    foreach (XPOrderProduct product in order.ProductList)
                    {
                        product.Distribution = value;
                    }
                }
            }
        }

        /// <summary>
        /// 总重量全部设置为...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TotalWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            double value = 0.00;
            // Sets TotalWeight on each order; product weights are left untouched.
            if (InputDialog.ShowInputDialog("统一设置总重量为：", ref value))
            {
                foreach (var order in _viewModel.OrderList)
                {
                    order.TotalWeight = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// 主界面视图模型
        /// </summary>
        private class ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// 物流对象集合
            /// </summary>
            ReadOnlyCollection<LogisticsOrder2> _datas;
            /// <summary>
            /// 类型
            /// </summary>
            ShopType _shopType;
            /// <summary>
            /// 窗体
            /// </summary>
            MainWindow _owner;
            /// <summary>
            /// 物流方式集合
            /// </summary>
            ReadOnlyCollection<XPPostType> _postTypeList;
            /// <summary>
            /// 物品类型集合
            /// </summary>
            ObservableCollection<XPPostType> _goodsTypes;

            public ViewModel(MainWindow owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
            {
                // _owner serves as the owner of login prompts and closes the window through
                // DialogResult; _datas and _shopType keep the source orders and shop type for
                // mapping.
                this._owner = owner;
                this._datas = datas;
                this._shopType = type;
                // Must run before the orders are built, because each new XPOrder takes
                // GoodsTypes[3], the entry with code "O", as its default goods type.
                GetGoodsTypes();

                // One XPOrder is built per source order, in the same order; an empty source yields
                // an empty list.
                var listOrder = new XPOrder[this._datas.Count];
                for (int i = 0; i < listOrder.Length; i++)
                {
                    listOrder[i] = new XPOrder(this._datas[i]) { GoodsType = GoodsTypes[3] };
                }
                OrderList = new ObservableCollection<XPOrder>(listOrder);
                // Channel loading waits for the window's Loaded event, so the request starts only
                // once the window is shown.
                owner.Loaded += _owner_Loaded;
            }

            private List<XPPostType> GetCurrency()
            {
                try
                {
                    using (var web = new WebClient())
                    {
                        var ret = new List<XPPostType>();
                        // The channel request posts a JSON body holding only the token, and
                        // "listShipwayCodes" is placed into the URI template from
                        // Common.GetSubmitUri.
                        web.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                        var param = GetPostType();
                        var json = JObject.Parse(Encoding.UTF8.GetString(web.UploadData(string.Format(Common.GetSubmitUri(), "listShipwayCodes"), Encoding.UTF8.GetBytes(param))));
                        // Status is compared ignoring case. On "fail" the server's ErrorMessage is
                        // thrown, with one specific phrase replaced by a hint to check the
                        // account.
                        if (json.Value<string>("Status").Equals("fail", StringComparison.CurrentCultureIgnoreCase))
                        {
                            throw new Exception(json.Value<string>("ErrorMessage").Replace("口令环错误", "账号有误,请核对账号重启提交!"));
                        }
                        else
                        {
                            // Each Result entry supplies a Name and a Code and becomes one
                            // XPPostType, kept in server order.
                            foreach (var currency in json["Result"].Value<JArray>())
                            {
                                ret.Add(new XPPostType(currency["Name"].Value<string>(), currency["Code"].Value<string>()));
                            }
                        }
                        return ret;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including network and parsing errors, is rethrown as a plain
                    // Exception carrying only the message, which the callback then shows.
                    throw new Exception(ex.Message);
                }
            }

            public string GetPostType()
            {
                // Serializes to an object with a single Token property taken from the current
                // account.
                var labelToken = new
                {
                    Token = Common.Current.LableToken
                };
                return JsonConvert.SerializeObject(labelToken);
            }

            private void _owner_Loaded(object sender, RoutedEventArgs e)
            {
                // IsWaiting and WaitMessage are set for the bindings while ThreadProxy runs
                // GetCurrency and hands its outcome to GetLogisticsWayCallback.
                IsWaiting = true;
                WaitMessage = "正在获取物流渠道信息……";
                ThreadProxy.Execute<List<XPPostType>>(GetCurrency, GetLogisticsWayCallback);
            }

            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                // The wait flag is cleared first so that it is also cleared on error; on error
                // PostTypeList stays null and no mapping runs.
                IsWaiting = false;
                if (obj.HasError)
                {
                    MessageBoxHelper.ShowMessage(obj.Error.Message);
                    return;
                }
                PostTypeList = new ReadOnlyCollection<XPPostType>(obj.Result as List<XPPostType>);
                // Mapping runs as soon as the channels arrive, so orders get channels without the
                // user pressing the mapping button.
                MappingShippingWay();
            }


            public ReadOnlyCollection<XPPostType> PostTypeList
            {
                get
                {
                    return _postTypeList;
                }
                set
                {
                    // Change notification is raised only when a different collection is assigned,
                    // not when its contents change.
                    if (_postTypeList != value)
                    {
                        _postTypeList = value;
                        OnPropertyChanged("PostTypeList");
                    }
                }
            }


            public ObservableCollection<XPPostType> GoodsTypes
            {
                get
                {
                    return this._goodsTypes;
                }
                set
                {
                    if (this._goodsTypes != value)
                    {
                        this._goodsTypes = value;
                        OnPropertyChanged("GoodsTypes");
                    }
                }
            }

            private void GetGoodsTypes()
            {
                // These are fixed goods type choices, each a display name with a one-letter code;
                // CreateData sends that code as GoodsType.
                var goodsTypes = new List<XPPostType>() { 
                    new XPPostType("礼物","G"),
                    new XPPostType("文件","D"),
                    new XPPostType("商业样本","S"),
                    new XPPostType("其他","O")
                };
                GoodsTypes = new ObservableCollection<XPPostType>(goodsTypes);
            }

            public void MappingShippingWay()
            {
                // Keys are the distinct original shipping ways of the orders, so orders with the
                // same way share one mapping entry.
                var keys = OrderList.Select(o => o.Source.OldLogistics.ShippingWay).Distinct().ToArray();
                // Before the channel list has loaded, PostTypeList is null and values is null as
                // well.
                var values = PostTypeList?.Select(o => o.Name).ToArray();

                // The helper receives the shop type, the GaldeTra company, the source ways and the
                // channel names, and returns a way-to-name dictionary or null.
                var mapper = new LogisticsHelper().Mapping(this._shopType, LogisticsCompany.GaldeTra, keys, values, true);
                // A null mapper leaves every order's channel as it is.
                if (mapper == null) return;
                foreach (var order in OrderList)
                {
                    string value;
                    // Orders whose way has no entry keep their current PostType. A matched name is
                    // turned back into the XPPostType with that Name, or into null if none
                    // matches.
                    if (mapper.TryGetValue(order.Source.OldLogistics.ShippingWay, out value))
                    {
                        order.PostType = PostTypeList.FirstOrDefault(o => o.Name == value);
                    }
                }
            }

            /// <summary>
            /// 属性改变事件
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// 属性改变事件方法
            /// </summary>
            /// <param name="propertyName"></param>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                // With no subscribers, no event is raised.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            /// <summary>
            /// 是否在等待中
            /// </summary>
            bool _isWaiting;
            /// <summary>
            /// 是否在等待中
            /// </summary>
            public bool IsWaiting
            {
                get
                {
                    return this._isWaiting;
                }
                // The setter is private, so only the view model's loading and submitting code
                // switches waiting on and off.
                private set
                {
                    if (this._isWaiting != value)
                    {
                        this._isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }
            /// <summary>
            /// 等待消息
            /// </summary>
            string _waitMessage;
            /// <summary>
            /// 等待消息
            /// </summary>
            public string WaitMessage
            {
                get
                {
                    return this._waitMessage;
                }
                set
                {
                    if (this._waitMessage != value)
                    {
                        this._waitMessage = value;
                        OnPropertyChanged("WaitMessage");
                    }
                }
            }
            /// <summary>
            /// 物流对象集合
            /// </summary>
            public ObservableCollection<XPOrder> OrderList { get; private set; }

            /// <summary>
            /// Resets each order through XPOrder.Reset, then reruns the mapping so channels are
            /// assigned again from the original shipping ways.
            /// </summary>
            internal void RessetAll()
            {
                foreach (var item in OrderList)
                {
                    Reset(item);
                }
                MappingShippingWay();
            }

            /// <summary>
            /// 重置单个对象
            /// </summary>
            /// <param name="item"></param>
            internal void Reset(XPOrder item)
            {
                item.Reset();
            }
            /// <summary>
            /// 删除已提交对象
            /// </summary>
            internal void RemoveSubmited()
            {
                // Collected into an array first, because removing items from OrderList while
                // enumerating it would break the enumeration.
                var removeDatas = OrderList.Where(o => o.IsSubmitted).ToArray();
                // When every order is submitted, the user chooses between closing with
                // DialogResult true and just clearing the list. An empty list also takes this
                // branch, since 0 equals 0.
                if (OrderList.Count == removeDatas.Length)
                {
                    if (MessageBoxHelper.ConfirmYesNo(Lang.AllSubmittedIsCloseWindow))
                    {
                        _owner.DialogResult = true;
                    }
                    else
                    {
                        OrderList.Clear();
                    }
                }
                else
                {
                    foreach (var item in removeDatas)
                    {
                        Remove(item);
                    }
                }
            }
            /// <summary>
            /// 删除单个对象
            /// </summary>
            /// <param name="item"></param>
            internal void Remove(XPOrder item)
            {
                OrderList.Remove(item);
            }
            /// <summary>
            /// 提交所以对象
            /// </summary>
            internal void SubmitAll()
            {
                // Only orders not yet submitted are sent; if none remain, SubmitSelect shows the
                // NotCanSubmitOrder message instead.
                SubmitSelect(OrderList.Where(o => !o.IsSubmitted).ToArray());
            }
            /// <summary>
            /// 提交单个对象
            /// </summary>
            /// <param name="item"></param>
            internal void Submit(XPOrder item)
            {
                SubmitSelect(item);
            }
            /// <summary>
            /// 提交选中对象
            /// </summary>
            /// <param name="orderList"></param>
            internal void SubmitSelect(params XPOrder[] orderList)
            {
                if (orderList != null && orderList.Length > 0)
                {
                    // The array is passed both as the argument of submitSelect and as the callback
                    // Tag, so a retry after login resends exactly the same orders.
                    ThreadProxy.Execute<XPOrder[], bool>(submitSelect, orderList, SubmitedCallback, orderList);
                }
                else
                {
                    MessageBoxHelper.ShowMessage(Lang.NotCanSubmitOrder);
                }
            }
            /// <summary>
            /// 提交回调方法
            /// </summary>
            /// <param name="obj"></param>
            private void SubmitedCallback(ThreadProxyCallbackResult obj)
            {
                if (obj.HasError)
                {
                    // On UnlicensedException the user may log in again, and a confirmed login
                    // resubmits the orders from Tag; any other error is only shown.
                    if (obj.Error is UnlicensedException)
                    {
                        if (MessageBoxHelper.ConfirmYesNo("用户Id或密码有误，是否请重新输入？")
                            && Login.ShowDialog(this._owner))
                        {
                            SubmitSelect(obj.Tag as XPOrder[]);
                        }
                    }

                    else
                    {
                        MessageBoxHelper.ShowMessage(obj.Error.Message);
                    }
                }
                else
                {
                    // Result is true when at least one order succeeded, and only then is the user
                    // offered removal of submitted orders.
                    if ((bool)obj.Result)
                    {
                        if (MessageBoxHelper.ConfirmYesNo(Lang.IsRemoveSubmitted))
                        {
                            RemoveSubmited();
                        }
                    }
                }
            }
            /// <summary>
            /// 提交选中方法
            /// </summary>
            /// <param name="items"></param>
            /// <returns></returns>
            private bool submitSelect(XPOrder[] items)
            {
                IsWaiting = true;
                bool isOk = false;
                try
                {
                    // Orders are sent one at a time, and a failure is recorded on the order
                    // without stopping the loop.
                    for (int i = 0; i < items.Length; i++)
                    {
                        // The progress value is the fraction done before each order, for example
                        // 0, 0.25, 0.5 and 0.75 for four orders, so it never reaches 1.
                        WaitMessage = string.Format(Formats.SubmittingOrder, i * 1D / items.Length);
                        if (submitSingle(items[i]))
                        {
                            isOk = true;
                        }
                    }
                }
                finally
                {
                    // Runs even when the loop throws, so the waiting state is always cleared.
                    WaitMessage = string.Empty;
                    IsWaiting = false;
                }
                return isOk;
            }

            /// <summary>
            /// 提交单个方法
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            private bool submitSingle(XPOrder item)
            {
                // item.Error holds the order's validation text; a non-blank text is stored as
                // ErrorMessage and no request is sent.
                var checkResult = item.Error;
                if (string.IsNullOrWhiteSpace(checkResult))
                {
                    try
                    {
                        using (var web = new WebClient())
                        {
                            item.ErrorMessage = string.Empty;
                            web.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                            // Any exception from here on becomes the order's ErrorMessage and a
                            // false result. This includes a null PostType or GoodsType reached in
                            // CreateData and a failed request.
                            var data = CreateData(item);
                            // Each request holds one order, so only the first entry of the
                            // response's Result array is read.
                            var orders = JObject.Parse(Encoding.UTF8.GetString(web.UploadData(string.Format(Common.GetSubmitUri(), "addOrUpdateOrder"), "POST", Encoding.UTF8.GetBytes(data))))["Result"].Value<JArray>();
                            if (orders[0].Value<string>("Status") == "success")
                            {
                                var postCode = orders[0].Value<string>("TrackingNo");
                                var parcelId = orders[0].Value<string>("ParcelId");
                                // Totals are summed over the products; for example, unit prices
                                // 2.5 × 4 and 1 × 3 give 13. The weight is nullable, so one
                                // product without a weight makes the total weight null.
                                var total = 0d;
                                double? weight = 0d;
                                foreach (var product in item.ProductList)
                                {
                                    total += product.UnitPrice * product.Num;
                                    weight += product.Weight * product.Num;
                                }
                                // The tracking number, channel name, totals and customer order
                                // number are stored as the source order's new logistics result.
                                item.Source.NewLogistics = new LogisticsResult2(postCode, item.PostType.Name, total, weight, item.CustomerOrderNo);
                                item.ErrorMessage = string.Empty;
                                // SubmitAll filters on IsSubmitted and RemoveSubmited removes by
                                // it, so it is set only on success.
                                item.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                // On a non-success status, the server's Error text is stored on
                                // the order.
                                item.ErrorMessage = orders[0].Value<string>("Error");
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        item.ErrorMessage = ex.Message;
                        return false;
                    }
                }
                else
                {
                    item.ErrorMessage = checkResult;
                    return false;
                }
            }

            /// <summary>
            /// 创建提交数据方法
            /// </summary>
            /// <param name="order"></param>
            /// <returns></returns>
            private string CreateData(XPOrder order)
            {
                // Anonymous objects give the JSON shape. The ArrayList fields are filled after
                // construction, because anonymous properties cannot be reassigned while their
                // lists can still be added to.
                var wp = new
                {
                    Token = Common.Current.LableToken,
                    OrderList = new System.Collections.ArrayList()
                };

                // Sends PostType.Value as the channel code, empty first and last names, a fixed
                // USD currency and the one-letter code of the order's goods type.
                var o1 = new
                {
                    CustomOrderNum = order.CustomerOrderNo,
                    PostType = order.PostType.Value,
                    FirstName = "",
                    LastName = "",
                    ReceiverName = order.ReceiverName,
                    Address1 = order.Address1,
                    Address2 = order.Address2,
                    City = order.City,
                    State = order.State,
                    Country = order.Country,
                    Phone = order.Phone,
                    Zip = order.Zip,
                    Email = order.Email,
                    BuyerNotesToSeller = "",
                    OrderItemList = new System.Collections.ArrayList(),
                    OrderCustoms = new
                    {
                        Currency = "USD",
                        GoodsType = order.GoodsType.Value,
                        CustomsItemList = new System.Collections.ArrayList()
                    }
                };

                wp.OrderList.Add(o1);
                // Each product adds one sales item and one customs item at the same position, both
                // using the product's Num as quantity.
                foreach (var item in order.ProductList)
                {
                    var oi = new
                    {
                        Name = item.ProductName,
                        ImageUrl = item.ProductImage,
                        TradeUrl = item.ProductUrl,
                        ItemCode = item.ItemCode,
                        Qty = item.Num
                    };
                    var ci = new
                    {
                        Qty = item.Num,
                        ValueEN = item.PkgEnName,
                        ValueCN = item.PkgCnName,
                        Weight = item.Weight,
                        DeclaredValue = item.UnitPrice
                    };
                    o1.OrderItemList.Add(oi);
                    o1.OrderCustoms.CustomsItemList.Add(ci);
                }
                // The whole wrapper, holding the token and a one-order list, is serialized as the
                // request body.
                return JsonConvert.SerializeObject(wp);
            }
        }
    }
}
