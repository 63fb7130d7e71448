/*
 * Runs a modal WPF window where the user reviews shipping orders, edits them in bulk, picks a
 * warehouse and shipping channel from the carrier's HTTP API, and submits each order as JSON.
 * ShowDialog moves the call onto the UI thread and builds the window. The window builds a
 * ViewModel that wraps every LogisticsOrder2 in a BOrder, merging products or not according to a
 * saved preference. When the window loads, the warehouse list is fetched on a background thread
 * through ThreadProxy. The order-type and warehouse combo boxes then refresh PostTypeList and
 * rerun the channel mapping. Submission also runs in the background and stores each result on the
 * order's Source.NewLogistics. The static Company field is shared by all instances and is
 * overwritten by each new window.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.DranoRo.Entity;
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
using System.Windows.Controls;

namespace JSON.GTA.Logistics.DranoRo {
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : BaseWindow {
        /// <summary>
        /// The ViewModel is also the DataContext, so the XAML bindings and every button handler
        /// below work on the same instance.
        /// </summary>
        readonly ViewModel _viewModel;
        /// <summary>
        /// Static, so each newly constructed window overwrites it. Window_Loaded reads it to check
        /// for stored credentials.
        /// </summary>
        public static LogisticsCompany Company;
        /// <summary>
        /// The ViewModel constructor can show a confirm dialog and hooks this window's Loaded
        /// event. The Merge checkbox is set afterwards from the first saved preference entry, where
        /// "1" means checked. For companies other than Wenjun, that constructor saves a preference
        /// first if none exists.
        /// </summary>
        private MainWindow(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company) {
            Company = company;
            this.Title = string.Format("提交到{0}", company.GetDisplayName());
            InitializeComponent();
            this.DataContext = _viewModel = new ViewModel(this, datas, type, company);
            Merge.IsChecked = LogisticsClientHelper.Read()[0] == "1" ? true : false;
        }

        /// <summary>
        /// 用于显示模态窗口，并返回是否提交
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company) {
            // Returns true only when DialogResult ends as true. A null or false result counts as
            // not submitted.
            if (Application.Current.IsUIThread()) {
                return new MainWindow(datas, type, company).ShowDialog() == true;
            }
            // When called off the UI thread, the method invokes itself through the dispatcher and
            // blocks until it returns. The nested call then takes the UI-thread branch above.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, LogisticsCompany, bool>(ShowDialog), datas, type, company);
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e) {
            // The login dialog's result is ignored here; credentials are read again from
            // Common.GetAccount before each request.
            Login.ShowDialog(this);
        }
        /// <summary>
        /// 匹配物流方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MappingWays_Click(object sender, RoutedEventArgs e) {
            // Reruns the automatic mapping of each order's old shipping way onto the current
            // PostTypeList.
            this._viewModel.MappingShippingWay();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems)) {
                this._viewModel.RessetAll();
            }
        }

        private void RemoveSubmited_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted)) {
                this._viewModel.RemoveSubmited();
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems)) {
                this._viewModel.SubmitAll();
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e) {
            // Setting DialogResult closes the modal window and makes ShowDialog return false.
            this.DialogResult = false;
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem)) {
                // Each row's button carries its BOrder in Tag. The cast throws if the Tag holds
                // anything else.
                this._viewModel.Submit((BOrder)((Button)sender).Tag);
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem)) {
                this._viewModel.Reset((BOrder)((Button)sender).Tag);
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem)) {
                this._viewModel.Remove((BOrder)((Button)sender).Tag);
            }
        }

        /// <summary>
        /// 检查是否存在账号密码
        /// 否，显示登录窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Opens the login dialog on first display when no account is stored for the current
            // company.
            if (!Common.CheckAccount(Company) ) {
                Login.ShowDialog(this);
            }
        }
        /// <summary>
        /// 设置声报中文品名批量替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareNameSetAsCN_Click(object sender, RoutedEventArgs e) {
            // A menu Tag of "Replace" asks for one value and writes it to every product. Any other
            // Tag opens the find-and-replace dialog and passes each existing name through its
            // Executed transform.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace") {
                string msg = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref msg)) {
                    foreach (BOrder order in _viewModel.OrderList) {
                        foreach (BOrderProduct item in order.ProductList) {
                            item.PkgCnName = msg;
                        }
                    }
                }
            } else {
                FindAndReplace frw = new FindAndReplace {
                    Owner = this
                };
                if (frw.ShowDialog() == true) {
                    foreach (BOrder order in _viewModel.OrderList) {
                        foreach (BOrderProduct item in order.ProductList) {
                            item.PkgCnName = frw.Executed(item.PkgCnName);
                        }
                    }
                }
                // Only drops the local reference; the dialog has already closed.
                frw = null;
            }
        }

        /// <summary>
        /// 设置报关英文品名批量替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e) {
            // Same two modes as the Chinese name handler, applied to the English customs name that
            // CreateData sends as pkgEnName.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace") {
                string msg = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref msg)) {
                    foreach (BOrder order in _viewModel.OrderList) {
                        foreach (BOrderProduct item in order.ProductList) {
                            item.PkgEnName = msg;
                        }
                    }
                }
            } else {
                FindAndReplace frw = new FindAndReplace {
                    Owner = this
                };
                if (frw.ShowDialog() == true) {
                    foreach (BOrder order in _viewModel.OrderList) {
                        foreach (BOrderProduct item in order.ProductList) {
                            item.PkgEnName = frw.Executed(item.PkgEnName);
                        }
                    }
                }
                frw = null;
            }
        }
        /// <summary>
        /// 报关数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e) {
            // The menu Tag picks the Calc operation, and Converter turns it into the prompt's
            // verb. Results below 1 are clamped to 1. For example, Num 3 with "Subtract" 5 gives
            // -2, which is stored as 1. "Multiply" by 0 gives 0, which is also stored as 1.
            string Tag = (e.OriginalSource as MenuItem).Tag as string;
            int num = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(Tag)), ref num)) {
                foreach (BOrder order in _viewModel.OrderList) {
                    foreach (var item in order.ProductList) {
                        var tempnum = Calc(item.Num, num, Tag);
                        if (tempnum < 1) {
                            item.Num = 1;
                        } else {
                            item.Num = tempnum;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 声报重量重量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e) {
            string Tag = (e.OriginalSource as MenuItem).Tag as string;
            double num = 0;
            // This prompt text has no placeholder, so string.Format ignores the Converter result
            // and the title shows no operation name.
            if (InputDialog.ShowInputDialog(string.Format("统一设置重量为：", Converter(Tag)), ref num)) {
                foreach (BOrder order in _viewModel.OrderList) {
                    foreach (BOrderProduct item in order.ProductList) {
                        // Weight.Value requires every product to have a weight. Only negative
                        // results are reset to 1, so zero is kept. For example, 0.5 with
                        // "Subtract" 0.8 gives -0.3, which becomes 1.
                        var tempnum = Calc(item.Weight.Value, num, Tag);
                        if (tempnum < 0) {
                            item.Weight = 1;
                        } else {
                            item.Weight = tempnum;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 声报价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e) {
            string Tag = (e.OriginalSource as MenuItem).Tag as string;
            double num = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(Tag)), ref num)) {
                foreach (BOrder order in _viewModel.OrderList) {
                    foreach (BOrderProduct item in order.ProductList) {
                        // The price goes through a string round trip into a double. Calc rounds it
                        // to two decimals. There is no clamp here, so a subtraction can leave a
                        // negative price.
                        item.UnitPrice = Calc(double.Parse(item.UnitPrice.ToString()), num, Tag);
                    }
                }
            }
        }

        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private int Calc(int source, int value, string type) {
            // Integer version used for quantities. "Divide" truncates, so 7 "Divide" 2 gives 3. A
            // zero divisor throws DivideByZeroException, which is caught and returns source
            // unchanged. An unknown or null type also returns source.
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
                    } catch {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <param name="disits">保留小数个数</param>
        /// <returns></returns>
        private double Calc(double source, double value, string type, int disits = 2) {
            // Double version rounds every arithmetic result to disits places, two by default. For
            // example, 1.234 "Multiply" 3 gives 3.702, rounded to 3.7. A zero divisor is checked
            // explicitly because double division would give Infinity rather than throw. "Replace"
            // returns the value without rounding.
            switch (type) {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    try {
                        return value == 0 ? source : Math.Round(source / value, disits);
                    } catch {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps an operation Tag to its localized title. Any other Tag returns null, which
        /// string.Format renders as an empty string.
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
            }
            return null;
        }
        /// <summary>
        /// 预览界面里删除单个产品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteItem_Click(object sender, RoutedEventArgs e) {
            // The owning order is not known here, so removal is tried on every order's product
            // list.
            BOrderProduct product = (((ImageButton)sender).Tag) as BOrderProduct;
            if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts)) {
                foreach (BOrder order in _viewModel.OrderList) {
                    order.ProductList.Remove(product);
                }
            }
        }

        private void PostType_Click(object sender, RoutedEventArgs e) {
            // Reads the Tag from sender, the MenuItem whose handler is attached, not from
            // OriginalSource. When no entry in PostTypeList has that Value, FirstOrDefault sets
            // every order's PostType to null.
            MenuItem MuItem = (MenuItem)sender;
            string Tag = MuItem.Tag.ToString();
            foreach (BOrder order in _viewModel.OrderList) {
                order.PostType = _viewModel.PostTypeList.FirstOrDefault((BPostType s) => s.Value == Tag);
            }
        }

        private void OrderType_Click(object sender, RoutedEventArgs e) {
            MenuItem MuItem = (MenuItem)sender;
            string Tag = MuItem.Tag.ToString();
            foreach (BOrder order in _viewModel.OrderList) {
                // Tags are expected to be the order type values "1", "2" or "3" built in
                // GetOrderType. Any other Tag sets OrderType to null.
                order.OrderType = _viewModel.OrderTypeList.FirstOrDefault((BPostType s) => s.Value == Tag);
            }
        }
        /// <summary>
        /// 海关商品编码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HaikwanCodeSetAs_Click(object sender, RoutedEventArgs e) {
            // The text starts as null, and whatever is accepted, including empty text, overwrites
            // every product's customs code (sent as gxbm).
            string msg = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.HaikwanCodeSetAsTitle, ref msg)) {
                foreach (BOrder order in _viewModel.OrderList) {
                    foreach (BOrderProduct item in order.ProductList) {
                        item.HaikwanCode = msg;
                    }
                }
            }
        }
        /// <summary>
        /// SKU替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SKUSetAs_Click(object sender, RoutedEventArgs e) {
            // Same two modes as the name handlers, applied to ItemCode. CreateData sends ItemCode
            // per product line, and the "SKU" distribution option copies it.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace") {
                string msg = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.SKUSetAsTitle, ref msg)) {
                    foreach (BOrder order in _viewModel.OrderList) {
                        foreach (BOrderProduct item in order.ProductList) {
                            item.ItemCode = msg;
                        }
                    }
                }
            } else {
                FindAndReplace frw = new FindAndReplace {
                    Owner = this
                };
                if (frw.ShowDialog() == true) {
                    foreach (BOrder order in _viewModel.OrderList) {
                        foreach (BOrderProduct item in order.ProductList) {
                            item.ItemCode = frw.Executed(item.ItemCode);
                        }
                    }
                }
                frw = null;
            }
        }
        /// <summary>
        /// 配货信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DistributionSetAs_Click(object sender, RoutedEventArgs e) {
            // A Tag of "SKU" copies each product's ItemCode into Distribution, and "attr" copies
            // Property. Any other Tag prompts for one text that is written to every product.
            string Tag = (e.OriginalSource as MenuItem).Tag as string;
            string distribution = null;
            if (Tag == "SKU") { //自动获取
                foreach (BOrder Order in _viewModel.OrderList) {
                    foreach (BOrderProduct product in Order.ProductList) {
                        product.Distribution = product.ItemCode;
                    }
                }
            } else if (Tag == "attr") {
                foreach (BOrder order in _viewModel.OrderList) {
                    foreach (BOrderProduct product in order.ProductList) {
                        product.Distribution = product.Property;
                    }
                }
            } else {
                if (InputDialog.ShowInputDialog("统一设置配货信息为：", ref distribution)) {
                    foreach (BOrder order in _viewModel.OrderList) {
                        foreach (BOrderProduct product in order.ProductList) {
                            product.Distribution = distribution;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 实重替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TotalWeightSetAs_Click(object sender, RoutedEventArgs e) {
            double actualWeight = 0;
            // The actual weight is stored per order, not per product. CreateData sends it as
            // actual_Weight in the volume block.
            if (InputDialog.ShowInputDialog("统一设置实重为：", ref actualWeight)) {
                foreach (BOrder item in _viewModel.OrderList) {
                    item.ActualWeight = actualWeight;
                }
            }
        }

        /// <summary>
        /// 寄件人地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sendaddress_Click(object sender, RoutedEventArgs e) {
            SendAddressInfo ad = null;
            // A sender address is loaded only when the file at Common.SaveUrl exists; otherwise
            // null is passed. The dialog is owned by this window's owner, not by this window.
            if (File.Exists(Common.SaveUrl)) {
                ad = Common.ReadAddess();
            }
            AddressInfo.ShowDialog(ad, base.Owner, "填写寄件人地址");
        }
        /// <summary>
        /// Combox选框变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // The order type combo passes its selected value to GetChannel. The warehouse combo is
            // enabled only for value "3" (仓储订单). A null SelectedValue would make comb.Value throw.
            var comb = (sender as ComboBox).SelectedValue as BPostType;
            var id = comb.Value;
            _viewModel.GetChannel(id);
            if (id != "3") {
                StoreHouse.IsEnabled = false;
                return;
            }
            StoreHouse.IsEnabled = true;
        }

        private void StoreHouse_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            var comb = (sender as ComboBox).SelectedValue as BPostType;
            // The selected warehouse code is used as a key into the channel dictionary filled by
            // GetCurrency.
            var id = comb.Value;
            _viewModel.GetHouse(id);
        }

        /// <summary>
        /// 总价替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TotalPriceSetAs_Click(object sender, RoutedEventArgs e) {
            double TotalPrices = 0;
            // Sets each order's TotalPrice, which CreateData sends as totalvalue.
            if (InputDialog.ShowInputDialog("统一设置总价为：", ref TotalPrices)) {
                foreach (BOrder item in _viewModel.OrderList) {
                    item.TotalPrice = TotalPrices;
                }
            }
        }

        private void Leght_Click(object sender, RoutedEventArgs e) {
            double Lenght = 0;
            // Length, width and height are stored per order. CreateData sends them only for order
            // type "2" and sends 0 otherwise.
            if (InputDialog.ShowInputDialog("统一设置长为：", ref Lenght)) {
                foreach (BOrder item in _viewModel.OrderList) {
                    item.LengthDu = Lenght;
                }
            }
        }

        private void Width_Click(object sender, RoutedEventArgs e) {
            double Widths = 0;
            if (InputDialog.ShowInputDialog("统一设置宽为：", ref Widths)) {
                foreach (BOrder item in _viewModel.OrderList) {
                    item.WidthDu = Widths;
                }
            }
        }

        private void Height_Click(object sender, RoutedEventArgs e) {
            double Heights = 0;
            if (InputDialog.ShowInputDialog("统一设置高为：", ref Heights)) {
                foreach (BOrder item in _viewModel.OrderList) {
                    item.HeightDu = Heights;
                }
            }
        }

        /// <summary>
        /// 合并相同的报关名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Merge_Click(object sender, RoutedEventArgs e) {
            // Flips the checkbox and persists "1" or "0". The orders in this window were already
            // built in the ViewModel constructor, so the new setting applies when the window is
            // next opened.
            if (Merge.IsChecked) {
                Merge.IsChecked = false;
                LogisticsClientHelper.Save("0");
            } else {
                Merge.IsChecked = true;
                LogisticsClientHelper.Save("1");
            }
        }

        /// <summary>
        /// Holds the wrapped orders, the order type, warehouse and channel lists, and the busy
        /// state shown by the window. Changes are raised through PropertyChanged for the bindings.
        /// </summary>
        class ViewModel : INotifyPropertyChanged {
            readonly ReadOnlyCollection<LogisticsOrder2> _datas;
            private ShopType _shopType;
            private MainWindow _owner;
            private LogisticsCompany _company;
            /// <summary>
            /// Maps a warehouse code to its channel list. It stays null until GetCurrency runs, and
            /// indexing it with an unknown code throws KeyNotFoundException.
            /// </summary>
            Dictionary<string, List<BPostType>> DicChannelDatas;
            /// <summary>
            /// GetOrderType must run before GetType, which indexes OrderTypeList. Wenjun orders are
            /// never merged. Other companies ask once and save the answer, and later reuse the
            /// saved "0" or "1". Every order starts with the default order type, and the warehouse
            /// fetch is deferred to the window's Loaded event.
            /// </summary>
            public ViewModel(MainWindow owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company) {
                _owner = owner;
                _datas = datas;
                _shopType = type;
                _company = company;
                GetOrderType();
                GetType(company);
                var list = new List<BOrder>();
                if (company != LogisticsCompany.Wenjun) {
                    if (!LogisticsClientHelper.Exists()) {
                        if (MessageBoxHelper.Confirm("是否合并英文品名相同的产品！")) {
                            LogisticsClientHelper.Save("1");
                            foreach (var item in datas) {
                                list.Add(new BOrder(item, true));
                            }
                        } else {
                            LogisticsClientHelper.Save("0");
                            foreach (var item in datas) {
                                list.Add(new BOrder(item, false));
                            }
                        }
                    } else {
                        if (LogisticsClientHelper.Read()[0] == "0") {
                            foreach (var item in datas) {
                                list.Add(new BOrder(item, false));
                            }
                        } else {
                            foreach (var item in datas) {
                                list.Add(new BOrder(item, true));
                            }
                        }
                    }
                } else {
                    foreach (var item in datas) {
                        list.Add(new BOrder(item, false));
                    }
                }
                foreach (var item in list) {
                    item.OrderType = _pType;
                }
                OrderList = new ObservableCollection<BOrder>(list);
                _owner.Loaded += _owner_Loaded;
            }

            /// <summary>
            /// Requires OrderTypeList to already hold its three entries, because both branches
            /// index into it.
            /// </summary>
            private void GetType(LogisticsCompany company) {
                switch (company) {
                    case LogisticsCompany.DranoRo2:
                    case LogisticsCompany.DranoRo3:
                    case LogisticsCompany.DranoRo4:
                    case LogisticsCompany.DranoRo5:
                        // DranoRo2 to DranoRo5 default to 快件订单, index 0. Every other company defaults to
                        // 仓储订单, index 2.
                        _pType = OrderTypeList[0];
                        break;
                    default:
                        _pType = OrderTypeList[2];
                        break;
                }
            }

            /// <summary>
            /// Runs on a ThreadProxy worker. It rebuilds DicChannelDatas and posts the login JSON
            /// to the searchStartHouse endpoint. On "success", each returned entry becomes a
            /// warehouse, and its channelDatas are stored under the warehouse code; a duplicate
            /// code makes Dictionary.Add throw. Otherwise the server message is thrown. The catch
            /// rethrows with only the message text, which the callback matches on.
            /// </summary>
            List<BPostType> GetCurrency() {
                try {
                    using (WebClient client = new WebClient()) {
                        List<BPostType> PostList = new List<BPostType>(); DicChannelDatas = new Dictionary<string, List<BPostType>>();
                        client.Headers.Add("Content-Type", "application/xml");
                        var account = Common.GetAccount(_company);
                        // Common.GetAccount returns a string array; null means no stored
                        // credentials.
                        if (account == null) { throw new Exception("账号信息不能为空!"); }
                        var json = GetHouseJson(account);
                        // GetSubmitUri returns a format string whose placeholder receives the API
                        // action name.
                        var value = client.UploadData(string.Format(Common.GetSubmitUri(_company), "searchStartHouse"), Encoding.UTF8.GetBytes(json));
                        JObject JObject = JObject.Parse(Encoding.UTF8.GetString(value));
                        if (JObject["statusCode"].Value<string>() == "success") {
                            foreach (JToken item in JObject["returnDatas"].Value<JArray>()) {
                                var name = item.Value<string>("name");
                                var code = item.Value<string>("code");
                                PostList.Add(new BPostType(name, code));
                                var datas = item["channelDatas"].Value<JArray>();
                                var list = new List<BPostType>();
                                foreach (var i in datas) {
                                    list.Add(new BPostType(i.Value<string>("channelName"), i.Value<string>("channelCode")));
                                }
                                DicChannelDatas.Add(code, list);
                            }
                            return PostList;
                        }
                        throw new Exception(JObject["message"].Value<string>());
                    }
                } catch (Exception ex) {
                    throw new Exception(ex.Message);
                }
            }
            /// <summary>
            /// Expects index 0 to be the login name and index 1 the password. Produces
            /// {"openapi":{"login_name":...,"passwd":...}}, which is sent as the body of both
            /// lookup calls.
            /// </summary>
            private string GetHouseJson(string[] strs) {
                var LoginJson = new {
                    openapi = new {
                        login_name = strs[0],
                        passwd = strs[1]
                    }
                };
                var json = JsonConvert.SerializeObject(LoginJson);
                return json;
            }
            public List<BPostType> PostTypes {
                get; set;
            }

            private void _owner_Loaded(object sender, RoutedEventArgs e) {
                // The warehouse lookup starts only once the window is shown, so its selection
                // dialog has a visible owner.
                GetWarehouse();
            }

            private void GetWarehouse() {
                // These are set before starting the background work so the busy overlay appears
                // right away. The callback clears IsWaiting.
                IsWaiting = true;
                WaitMessage = "正在获取物流仓库信息……";
                ThreadProxy.Execute<List<BPostType>>(GetCurrency, GetLogisticsWayCallback, null);
            }

            /// <summary>
            /// A server message saying no warehouse is configured is not shown as an error. Instead
            /// it falls back to GetChannel with the default order type. For DranoRo2–5 that value
            /// is "1", which loads every channel. For other companies it is "3", and with no
            /// StoreHouse that shows the warning. Other errors are shown as is.
            /// </summary>
            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj) {
                IsWaiting = false;
                if (obj.HasError) {
                    if (obj.Error.Message.Contains("系统中还未设置仓库")) {
                        GetChannel(_pType.Value); return;
                    }
                    MessageBoxHelper.ShowMessage(obj.Error.Message);
                    return;
                }
                if (obj.Result != null) {
                    // A non-empty warehouse list opens WareHouseMap for the user to pick one.
                    // Channels are then loaded from the dictionary only if a warehouse was chosen.
                    // This path does not rerun MappingShippingWay.
                    StoreHouseList = new ObservableCollection<BPostType>(obj.Result as List<BPostType>);
                    if (StoreHouseList != null && StoreHouseList.Count != 0) {
                        StoreHouse = WareHouseMap.ShowDialog(StoreHouseList, _owner);
                    }
                    if (StoreHouse != null) {
                        PostTypeList = new ReadOnlyCollection<BPostType>(DicChannelDatas[StoreHouse.Value]);
                    }
                }
            }
            /// <summary>
            /// Value "3" uses the selected warehouse's channels and requires StoreHouse. Other
            /// values post synchronously, on the calling thread, to searchStartChannel. "2" keeps
            /// only channels with status "1", "1" keeps all of them, and any other value yields an
            /// empty list. A non-success status leaves PostTypeList unchanged without any message.
            /// </summary>
            public void GetChannel(string id) {
                if (id == "3") {
                    //仓储就把物流公司设置为仓库的方式
                    if (StoreHouse == null) {
                        MessageBoxHelper.ShowMessage("该物流公司未配置仓库,无法提交仓储订单,请切换回去否则导致无法提交订单!");
                        return;
                    }
                    PostTypeList = new ReadOnlyCollection<BPostType>(DicChannelDatas[StoreHouse.Value]);
                    MappingShippingWay();
                    return;
                }
                try {
                    using (WebClient client = new WebClient()) {
                        List<BPostType> PostList = new List<BPostType>();
                        client.Headers.Add("Content-Type", "application/xml");
                        var account = Common.GetAccount(_company);
                        if (account == null) { throw new Exception("账号信息不能为空!"); }
                        var json = GetHouseJson(account);
                        var value = client.UploadData(string.Format(Common.GetSubmitUri(_company), "searchStartChannel"), Encoding.UTF8.GetBytes(json));
                        JObject JObject = JObject.Parse(Encoding.UTF8.GetString(value));
                        if (JObject["statusCode"].Value<string>() == "success") {
                            foreach (JToken item in JObject["returnDatas"].Value<JArray>()) {
                                var name = item.Value<string>("cnname");
                                var code = item.Value<string>("code");
                                var status = item.Value<string>("status");
                                if (id == "2") { //可用的
                                    if (status == "1")
                                        PostList.Add(new BPostType(name, code));
                                } else if (id == "1") {
                                    PostList.Add(new BPostType(name, code));
                                }
                            }
                            PostTypeList = new ReadOnlyCollection<BPostType>(PostList);
                            MappingShippingWay();
                        }
                    }
                } catch (Exception ex) {
                    // Network, parsing and missing-account errors all end here as a message box.
                    // PostTypeList keeps its previous value.
                    MessageBoxHelper.ShowMessage(ex.Message);
                }
            }
            public void GetHouse(string id) {
                // Throws KeyNotFoundException if the code was not returned by the last warehouse
                // lookup.
                PostTypeList = new ReadOnlyCollection<BPostType>(DicChannelDatas[id]);
                MappingShippingWay();
            }
            /// <summary>
            /// The default order type chosen by GetType and assigned to every order in the
            /// constructor.
            /// </summary>
            private BPostType _pType;

            private ObservableCollection<BPostType> _orderTypeList;
            public ObservableCollection<BPostType> OrderTypeList {
                get { return _orderTypeList; }
                set {
                    if (_orderTypeList != value) {
                        _orderTypeList = value;
                        OnPropertyChanged("OrderTypeList");
                    }
                }
            }
            /// <summary>
            /// The values "1", "2" and "3" are the codes compared elsewhere: "2" enables dimensions
            /// in CreateData, and "3" triggers warehouse handling.
            /// </summary>
            private void GetOrderType() {
                List<BPostType> orderTypes = new List<BPostType>() {
                    new BPostType("快件订单","1"),
                    new BPostType("快递制单","2"),
                    new BPostType("仓储订单","3"),};
                OrderTypeList = new ObservableCollection<BPostType>(orderTypes);
            }

            private ObservableCollection<BPostType> _storeHouseList;
            public ObservableCollection<BPostType> StoreHouseList {
                get { return _storeHouseList; }
                set {
                    if (_storeHouseList != value) {
                        _storeHouseList = value;
                        OnPropertyChanged("StoreHouseList");
                    }
                }
            }

            /// <summary>
            /// The warehouse chosen in WareHouseMap or the combo box. CreateData sends its Value as
            /// store_code for order type "3".
            /// </summary>
            private BPostType _storeHouse;
            public BPostType StoreHouse {
                get { return _storeHouse; }
                set {
                    if (_storeHouse != value) {
                        _storeHouse = value;
                        OnPropertyChanged("StoreHouse");
                    }
                }
            }

            /// <summary>
            /// 匹配物流方式
            /// </summary>
            public void MappingShippingWay() {
                // Collects the distinct old shipping way names and the names of the current
                // channels. LogisticsHelper.Mapping returns an old-to-new name dictionary or null.
                // Each order whose old way has an entry gets the first channel with that name, or
                // null if no channel matches. Orders without an entry keep their PostType.
                var oldWays = OrderList.Select(o => o.Source.OldLogistics.ShippingWay).Distinct().ToArray();
                var eWays = this.PostTypeList?.Select(o => o.Name).ToArray();
                var dic = new LogisticsHelper().Mapping(_shopType, _company, oldWays, eWays, true);
                if (dic != null) {
                    foreach (var order in this.OrderList) {
                        if (dic.TryGetValue(order.Source.OldLogistics.ShippingWay, out var p)) {
                            order.PostType = PostTypeList?.FirstOrDefault(o => o.Name == p);
                            
                        }
                    }
                }
            }
            /// <summary>
            /// The backing delegate is held explicitly so the attribute can mark it non-serialized.
            /// The event accessors below add and remove on this field.
            /// </summary>
            [field: NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged {
                add {
                    _propertyChanged += value;
                }
                remove {
                    _propertyChanged -= value;
                }
            }

            protected virtual void OnPropertyChanged(string propertyName) {
                if (_propertyChanged != null) {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            private bool _isWaiting;
            /// <summary>
            /// The private setter keeps the busy state controlled by the load and submit paths
            /// only.
            /// </summary>
            public bool IsWaiting {
                get {
                    return _isWaiting;
                }
                private set {
                    if (_isWaiting != value) {
                        _isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }
            private string _waitMessage;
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
            /// Assigned once in the constructor. Removal and clearing then change the collection in
            /// place, so the bound view updates.
            /// </summary>
            public ObservableCollection<BOrder> OrderList {
                get;
                private set;
            }
            private ReadOnlyCollection<BPostType> _postTypeList;

            /// <summary>
            /// Replaced as a whole, never edited in place. Each new list raises PostTypeList, so
            /// the channel choices shown are refreshed.
            /// </summary>
            public ReadOnlyCollection<BPostType> PostTypeList {
                get { return _postTypeList; }
                set {
                    if (_postTypeList != value) {
                        _postTypeList = value;
                        OnPropertyChanged("PostTypeList");
                    }
                }
            }

            /// <summary>
            /// Resets every order, then reapplies the automatic channel mapping against the current
            /// PostTypeList.
            /// </summary>
            internal void RessetAll() {
                foreach (var item in OrderList) {
                    this.Reset(item);
                }
                MappingShippingWay();
            }

            internal void Reset(BOrder item) {
                item.Reset();
            }

            /// <summary>
            /// When every order is submitted, the user can close the dialog with a true result or
            /// just clear the list. An empty list also counts as all submitted, since 0 equals 0.
            /// Otherwise only the submitted orders are removed; for example, 5 orders with 2
            /// submitted leave 3.
            /// </summary>
            internal void RemoveSubmited() {
                var removeItems = this.OrderList.Where(o => o.IsSubmitted).ToArray();
                if (this.OrderList.Count == removeItems.Length) {
                    if (MessageBoxHelper.ConfirmYesNo(Lang.AllSubmittedIsCloseWindow)) {
                        this._owner.DialogResult = true;
                    } else {
                        this.OrderList.Clear();
                    }
                    return;
                }
                foreach (var item in removeItems) {
                    this.Remove(item);
                }
            }

            internal void Remove(BOrder item) {
                this.OrderList.Remove(item);
            }

            internal void SubmitAll() {
                // Only unsubmitted orders are sent. If none remain, the empty array makes
                // SubmitSelect show NotCanSubmitOrder.
                this.SubmitSelect(this.OrderList.Where(o => !o.IsSubmitted).ToArray());
            }

            internal void Submit(BOrder item) {
                this.SubmitSelect(item);
            }

            /// <summary>
            /// A null or empty array is rejected before any thread starts. The same array is passed
            /// as the callback tag so a failed login can resubmit exactly these orders.
            /// </summary>
            internal void SubmitSelect(params BOrder[] orderList) {
                if (orderList == null || orderList.Length == 0) {
                    MessageBoxHelper.ShowMessage(Lang.NotCanSubmitOrder);
                    return;
                }
                ThreadProxy.Execute<BOrder[], bool>(this.submitSelect, orderList, this.SubmitedCallback, orderList);
            }

            /// <summary>
            /// An UnlicensedException asks whether to log in again, and resubmits only when the
            /// user agrees and the login dialog returns true. A true result means at least one
            /// order went through, and the user is then offered removal of the submitted orders.
            /// </summary>
            private void SubmitedCallback(ThreadProxyCallbackResult obj) {
                if (obj.HasError) {
                    if (obj.Error is UnlicensedException) {
                        if (MessageBoxHelper.ConfirmYesNo("用户Id或密码有误，是否请重新输入？") && Login.ShowDialog(this._owner)) {
                            this.SubmitSelect(obj.Tag as BOrder[]);
                        }
                    } else {
                        MessageBoxHelper.ShowMessage(obj.Error.Message);
                    }
                } else {
                    if ((bool)obj.Result && MessageBoxHelper.ConfirmYesNo(Lang.IsRemoveSubmitted)) {
                        this.RemoveSubmited();
                    }
                }
            }

            /// <summary>
            /// Runs on a worker thread. Progress is the index divided by the full OrderList count,
            /// not by items.Length. For example, the third order of 10 reports 0.2. Returns true if
            /// any order succeeded, and the finally block clears the busy state even when an
            /// exception escapes.
            /// </summary>
            private bool submitSelect(BOrder[] items) {
                this.IsWaiting = true;
                var r = false;
                try {
                    for (int i = 0; i < items.Length; i++) {
                        this.WaitMessage = string.Format(Formats.SubmittingOrder, i * (1.0 / this.OrderList.Count));
                        if (submitSingle(items[i])) {
                            r = true;
                        }
                    }
                } finally {
                    this.WaitMessage = string.Empty;
                    this.IsWaiting = false;
                }
                return r;
            }

            /// <summary>
            /// A non-empty validation text from item.Error skips the request and is copied to
            /// ErrorMessage. Otherwise the order is posted to createOrder. The first returned entry
            /// with "success" records the result and returns true. Failed entries append their
            /// messages, separated by CRLF. A top-level failure concatenates messages with no
            /// separator. Any exception is stored as the error message.
            /// </summary>
            private bool submitSingle(BOrder item) {
                var err = item.Error;
                if (string.IsNullOrWhiteSpace(err)) {
                    try {
                        using (var webClient = new WebClient()) {
                            item.ErrorMessage = string.Empty;
                            webClient.Headers.Add("Content-Type", "application/xml");
                            var account = Common.GetAccount(_company);
                            if (account == null) { throw new Exception("账号信息不能为空!"); }
                            string dataJson = CreateData(item, account);
                            byte[] uploadData = Encoding.UTF8.GetBytes(dataJson);
                            var value = webClient.UploadData(string.Format(Common.GetSubmitUri(_company), "createOrder"), "POST", uploadData);
                            JObject jObject = JObject.Parse(Encoding.UTF8.GetString(value));
                            if (jObject["statusCode"].Value<string>() == "success") {
                                foreach (var item2 in jObject["returnDatas"].Value<JArray>()) {
                                    if (item2.Value<string>("statusCode") == "success") {
                                        var corpBillid = item2.Value<string>("corpBillid");
                                        var customerNumber = item2.Value<string>("customerNumber");
                                        var trackNumber = item2.Value<string>("trackNumber");
                                        // Records the tracking number, channel name, total price
                                        // (sum of UnitPrice × Num) and total weight (sum of Weight
                                        // × Num). The remark joins the non-blank corpBillid,
                                        // channel code and order type code with commas. For
                                        // example, "A1", "X" and "1" give "A1,X,1", and a blank
                                        // corpBillid gives "X,1".
                                        item.Source.NewLogistics = new LogisticsResult2(trackNumber, item.PostType.Name, item.ProductList.Select(t => t.UnitPrice * t.Num).Sum(),
                                            item.ProductList.Select(t => t.Weight * t.Num).Sum(), string.Join(",", new[] { corpBillid, item.PostType.Value, item.OrderType.Value }.Where(t => !string.IsNullOrWhiteSpace(t))));
                                        item.ErrorMessage = string.Empty;
                                        item.IsSubmitted = true;
                                        return true;
                                    } else {
                                        item.ErrorMessage += item2.Value<string>("message") + "\r\n";
                                    }
                                }
                            } else {
                                foreach (var item2 in jObject["returnDatas"].Value<JArray>()) {
                                    item.ErrorMessage += item2.Value<string>("message");
                                }
                            }
                            return false;
                        }
                    } catch (Exception ex) {
                        item.ErrorMessage = ex.Message;
                        return false;
                    }
                }
                item.ErrorMessage = err;
                return false;
            }
            /// <summary>
            /// Builds one createOrder request holding a single order. The order type value becomes
            /// interface_type. The order-level weight sums each product's Weight without
            /// multiplying by Num, while quantity sums Num. store_code is sent only for type "3"
            /// and is null when no warehouse is selected. The anonymous objects are immutable, but
            /// their ArrayList members can still be filled after construction.
            /// </summary>
            private string CreateData(BOrder order, string[] strs) {
                var loginData = new { openapi = new { login_name = strs[0], passwd = strs[1] }, interface_type = order.OrderType.Value, OrderDatas = new ArrayList() };
                var data = new {
                    customerOrderNo = order.CustomerOrderNo,
                    trackNum = string.IsNullOrWhiteSpace(order.TrackNum) ? "" : order.TrackNum,
                    warehouse = order.PostType.Value,
                    country = order.Country,
                    store_code = order.OrderType.Value == "3" ? this.StoreHouse?.Value : string.Empty,
                    weight = order.ProductList.Sum(t => t.Weight),
                    totalvalue = order.TotalPrice,
                    quantity = order.ProductList.Sum(t => t.Num),
                    taxIndicator = 0,
                    insurance_type = string.Empty,
                    toAddress = new {
                        name = order.ReceiverName,
                        company = string.IsNullOrWhiteSpace(order.CompanyName) ? string.Empty : order.CompanyName,
                        street1 = string.IsNullOrWhiteSpace(order.Address1) ? string.Empty : order.Address1,
                        street2 = string.IsNullOrWhiteSpace(order.Address2) ? string.Empty : order.Address2,
                        phone = order.Tel,
                        mobile = order.Phone,
                        state = order.State,
                        city = order.City,
                        zip = order.Zip,
                        email = order.Email,
                        par_VATNumber = string.Empty
                    },
                    OrderItems = new ArrayList(),
                    Volumes = new ArrayList()
                };
                loginData.OrderDatas.Add(data);
                foreach (var item in order.ProductList) {
                    // One line per product. unitName reads item.Unit.Value, so every product needs
                    // a unit, and a blank customs code is sent as an empty string.
                    var PData = new {
                        ItemCode = item.ItemCode,
                        pkgCnName = item.PkgCnName,
                        pkgEnName = item.PkgEnName,
                        unitPrice = item.UnitPrice,
                        weight = item.Weight,
                        qty = item.Num,
                        unitName = item.Unit.Value,
                        brand = string.Empty,
                        color = string.Empty,
                        material = string.Empty,
                        model = string.Empty,
                        size = string.Empty,
                        gxbm = string.IsNullOrWhiteSpace(item.HaikwanCode) ? string.Empty : item.HaikwanCode,
                        par_Distribution = item.Distribution
                    };
                    data.OrderItems.Add(PData);
                }
                // boxNumber repeats the total product quantity. Dimensions are sent only for order
                // type "2" and are 0 otherwise.
                var volumeData = new {
                    actual_Weight = order.ActualWeight,
                    boxNumber = order.ProductList.Sum(t => t.Num),
                    vLength = order.OrderType.Value == "2" ? order.LengthDu : 0,
                    vWidth = order.OrderType.Value == "2" ? order.WidthDu : 0,
                    vHeight = order.OrderType.Value == "2" ? order.HeightDu : 0
                };
                data.Volumes.Add(volumeData);
                // Serialized with Newtonsoft default settings, so JSON property names match the
                // anonymous member names exactly, including their mixed casing.
                return JsonConvert.SerializeObject(loginData);
            }
        }
    }
}
