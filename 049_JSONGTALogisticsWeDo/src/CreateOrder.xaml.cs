/*
 * Shows the given LogisticsOrder2 records as editable Order rows in a dialog, lets the user
 * bulk-edit declared weight, names, piece counts and prices, and submits orders through the
 * logistics service created for LogisticsCompanyLDO.WEDO. The nested ViewModels is the
 * DataContext: it wraps each source record, loads sender and pickup addresses from XML files at
 * construction, and once the window is Loaded fetches channels in the background and maps each
 * order's old shipping way to a channel. Submit handlers check both addresses, login and a
 * confirmation, then run ViewModels.Submit through ThreadProxy; DefaultCallback offers to remove
 * submitted rows, and the dialog closes with true once no rows remain. Addresses are saved when
 * the editor is confirmed and reloaded from file when it is cancelled.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.WeDo.Properties;
using JSON.GTA.Utilities;
using JSON.LogisticsDock;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// The view model holds Orders, both addresses and the submit logic; the event handlers
        /// reach it through this field rather than through DataContext.
        /// </summary>
        private ViewModels _viewModels;
        /// <summary>
        /// Each LogisticsOrder2 in datas becomes one editable Order. The original collection stays
        /// available as ViewModels.Source, which channel mapping and submission still use.
        /// </summary>
        public CreateOrder(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.InitializeComponent();
            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the dialog closed with DialogResult true, which RemoveSubmit and
        /// RemoveSingle_Click set once every row is gone. When IsUIThread reports false, the method
        /// calls itself again through the application dispatcher, so the window is created on the
        /// UI thread.
        /// </summary>
        public static bool ShowDialog(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if(Application.Current.IsUIThread())
                return new CreateOrder(datas, type).ShowDialog() == true;

            // Dispatcher.Invoke blocks until the nested call finishes and returns its result as
            // object, hence the cast to bool.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // An address that still has errors after the prompt produces a message and
            // submission stops.
            if (!VerifyAddress(_viewModels.SenderAddr, "寄件人地址信息配置", "WeDoSenderAddress.xml"))
            { MessageBox.Show("寄件人地址信息配置有误！"); return; }
            // The pickup address is checked only after the sender address has passed, and both
            // must pass before login is checked.
            if (!VerifyAddress(_viewModels.PickUpAddr, "揽件人地址信息配置", "WeDoPickUpAddress.xml"))
            { MessageBox.Show("揽件人地址信息配置有误！"); return; }

            //验证登录
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The row's Button carries its Order in Tag, so only that row is submitted.
                var orderInfo = (Order)((Button)sender).Tag;
                ThreadProxy.Execute(_viewModels.Submit, orderInfo, DefaultCallback);
            }
        }

        /// <summary>
        /// Result is the bool that Submit returned, and the offer to remove submitted rows follows
        /// only when it is true.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        /// <summary>
        /// 验证地址是否正确
        /// </summary>
        private bool VerifyAddress(SenderAddress address, string titel, string fileName)
        {
            // && binds before ||, so the check passes either when Error is blank, or when the user
            // agrees to edit and then confirms the address editor. Cancelling the editor reloads
            // the address from file and fails the check.
            var errorResult = address.Error;
            //校验地址信息是否正确
            return string.IsNullOrWhiteSpace(errorResult) || MessageBoxHelper.ConfirmYesNo(string.Format("提交的地址信息有误，是否编辑", errorResult), this) && PickupSetter(address, titel, fileName);
        }

        /// <summary>
        /// 删除已经提交的常规
        /// </summary>
        private void RemoveSubmit()
        {
            // ToArray snapshots the submitted rows first, because removing items from the
            // ObservableCollection while the Where query enumerates it would invalidate the
            // enumerator.
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                    _viewModels.Orders.Remove(item);
                // Emptying the list closes the dialog with true, and the static ShowDialog returns
                // that to its caller.
                if (_viewModels.Orders.Count == 0)
                    this.DialogResult = true;
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                // Tag holds this row's Order, and only that order is reset.
                var data = (Order)((sender as Button).Tag);
                data.reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var data = (Order)((sender as Button).Tag);
                // Removing a row only takes it out of Orders. Source still holds the original
                // record, so MappingWays keeps including its shipping way.
                _viewModels.Orders.Remove(data);
                if (_viewModels.Orders.Count == 0)
                    this.DialogResult = true;
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // Opens the account window. The submit handlers call Helper.ValidationLogin themselves
            // instead of depending on this button.
            LoginWindow.ShowWindow();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // Runs the channel mapping again, using the Channels and WareHouse values fetched when
            // the window loaded.
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            // The reset covers every row, submitted or not.
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var order in _viewModels.Orders)
                {
                    order.reset();
                }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same address, login and confirmation gate as a single submit. Every row is
            // handed over as an array snapshot, so later removals from Orders do not touch the
            // batch being sent.
            if (!VerifyAddress(_viewModels.SenderAddr, "寄件人地址信息配置", "WeDoSenderAddress.xml")) { MessageBox.Show("寄件人地址信息配置有误！"); return; }
            if (!VerifyAddress(_viewModels.PickUpAddr, "揽件人地址信息配置", "WeDoPickUpAddress.xml")) { MessageBox.Show("揽件人地址信息配置有误！"); return; }

            //验证登录
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
        }

        /// <summary>
        /// If DialogResult was never set, closing makes ShowDialog return false.
        /// </summary>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // rev starts at 0 and is passed by ref. Only when the input dialog returns true is the
            // value written to every product of every order, overwriting earlier weights.
            var rev = 0d;
            if (InputDialog.ShowInputDialog(Properties.Resources.WeightSetAsTitle, ref rev))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var position in item.ContainProduct)
                    {
                        position.DelcareWeigth = rev;
                    }
                }
            }
        }

        /// <summary>
        /// 设置中文报关名称批量修改
        /// </summary>
        private void DeclareNameSetAsCN_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The menu item's Tag selects the mode. "Replace" asks for one name and gives it to
            // every product; any other tag opens FindAndReplace and passes each name through
            // Executed.
            if ((e.OriginalSource as MenuItem).Tag.ToString() == "Replace")
            {
                var rev = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref rev))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var position in item.ContainProduct)
                        {
                            position.CnName = rev;
                        }
                    }
                }
            }
            else
            {
                // Owner is set to this window so the find-and-replace dialog opens as its child.
                var frpd = new FindAndReplace() { Owner = this };
                if (frpd.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var position in item.ContainProduct)
                        {
                            // Executed receives the current Chinese name and its return value
                            // becomes the new name, product by product.
                            position.CnName = frpd.Executed(position.CnName);
                        }
                    }
                }
                frpd = null;
            }
        }
        /// <summary>
        /// 设置英文报关名称批量修改
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same two modes as the Chinese-name handler, applied to EnName.
            if ((e.OriginalSource as MenuItem).Tag.ToString() == "Replace")
            {
                var rev = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref rev))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var position in item.ContainProduct)
                        {
                            position.EnName = rev;
                        }
                    }
                }
            }
            else
            {
                var frpd = new FindAndReplace() { Owner = this };
                if (frpd.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var position in item.ContainProduct)
                        {
                            position.EnName = frpd.Executed(position.EnName);
                        }
                    }
                }
                frpd = null;
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the operation ("Add", "Subtract", "Multiply", "Divide" or "Replace"),
            // and Converter turns it into the localized label inserted into the prompt title.
            var tag = (e.OriginalSource as MenuItem).Tag as string;
            var rev = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(tag)), ref rev))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var position in item.ContainProduct)
                    {
                        // Uses the integer Calc, and results below 1 are stored as 1. Examples:
                        // count 2 with "Subtract" 5 gives -3, stored as 1; count 5 with "Divide" 2
                        // gives 2, because integer division truncates.
                        var calc = Calc(position.Count, rev, tag);
                        if (calc < 1)
                            position.Count = 1;
                        else
                            position.Count = calc;
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var tag = (e.OriginalSource as MenuItem).Tag as string;
            var rev = 0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(tag)), ref rev))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var position in item.ContainProduct)
                    {
                        // Uses the double Calc rounded to 2 decimals; for example, 10 with
                        // "Multiply" 0.333 gives 3.33. There is no lower bound here, so "Subtract"
                        // can leave a negative declared value.
                        position.DelcareValue = Calc(position.DelcareValue, rev, tag, 2);
                    }
                }
            }
        }


        /// <summary>
        /// Integer arithmetic for piece counts. A tag that matches no case returns source
        /// unchanged.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add": return source + value;
                case "Subtract": return source - value;
                case "Multiply": return source * value;
                case "Divide":
                    {
                        // Integer division by zero throws DivideByZeroException, and the catch
                        // returns source instead. For example, 7 / 0 gives 7, and 7 / 2 gives 3.
                        try { return source / value; }
                        catch { return source; }
                    }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Double version for prices. Dividing a double by zero does not throw, so a zero divisor
        /// keeps the source value.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            switch (type)
            {
                // Math.Round(double, int) rounds midpoints to even by default.
                case "Add": return Math.Round(source + value, disits);
                case "Subtract": return Math.Round(source - value, disits);
                case "Multiply": return Math.Round(source * value, disits);
                case "Divide":
                    {
                        try { return value == 0 ? source : Math.Round(source / value, disits); }
                        catch { return source; }
                    }
                // "Replace" returns the entered value as it is, with no rounding.
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Maps an operation tag to its resource label for the prompt titles. Any other tag,
        /// including null, gives null, which string.Format renders as an empty string.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add": return Properties.Resources.AddTitle;
                case "Subtract": return Properties.Resources.SubtractTitle;
                case "Multiply": return Properties.Resources.MultiplyTitle;
                case "Divide": return Properties.Resources.DivideTitle;
                case "Replace": return Properties.Resources.ReplaceTitle;
                default: return null;
            }
        }

        /// <summary>
        /// 设置寄件人地址信息
        /// </summary>
        private void SetSender_Click(object sender, RoutedEventArgs e)
        {
            // Opens the address editor for the sender. Whether it was saved or reloaded is not
            // checked here.
            PickupSetter(_viewModels.SenderAddr, "寄件人地址信息配置", "WeDoSenderAddress.xml");
        }

        /// <summary>
        /// 设置揽件人地址信息
        /// </summary>
        private void SetPickUp_Click(object sender, RoutedEventArgs e)
        {
            PickupSetter(_viewModels.PickUpAddr, "揽件人地址信息配置", "WeDoPickUpAddress.xml");
        }

        /// <summary>
        /// When the editor is confirmed, the address is written to flieName as XML and the method
        /// returns true. Otherwise the matching view-model property is reloaded from flieName,
        /// replacing the in-memory object, and the method returns false.
        /// </summary>
        private bool PickupSetter(SenderAddress Addr, string titel, string flieName)
        {
            if (AddressInfo.ShowDialog(Addr, this, titel) == true)
            {
                _viewModels.SaveAddress(Addr, flieName);
                return true;
            }
            // The reference comparison decides which property to reload: any Addr that is not the
            // current SenderAddr object is reloaded as the pickup address.
            if (Addr == _viewModels.SenderAddr)
                _viewModels.LoadSenderAddress(flieName);
            else
                _viewModels.LoadPickupAddress(flieName);
            return false;
        }

        /// <summary>
        /// Private view model bound to one CreateOrder window. It raises PropertyChanged for its
        /// bindable properties and reports address problems through IDataErrorInfo.
        /// </summary>
        private class ViewModels : INotifyPropertyChanged, IDataErrorInfo
        {
            private readonly CreateOrder _owner;
            private System.Collections.ObjectModel.ReadOnlyCollection<TransportWay> _channels;
            private Dictionary<string, string> _wareHouse;
            private bool _isWaiting;
            private string _waitMessage;
            private IList<Country2> _countrys;
            /// <summary>
            /// Maps currency display names to currency codes. owner_Loaded reads the 美元 entry to
            /// give every order its starting currency code.
            /// </summary>
            private Dictionary<string, string> _currencys = new Dictionary<string, string>
            {
                {"美元","USD"},
                {"欧元","EUR"},
                {"英镑","GBP"}
            };

            /// <summary>
            /// Wraps each source record in an Order, keeping the same order, and then loads the
            /// pickup and sender addresses from their XML files. Loading channels waits for the
            /// window's Loaded event.
            /// </summary>
            public ViewModels(CreateOrder owner, System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
            {
                _owner = owner;
                ShopType = type;
                Source = datas;
                var source = new List<Order>();
                foreach (var item in datas)
                    source.Add(new Order(item));
                Orders = new System.Collections.ObjectModel.ObservableCollection<Order>(source);
                owner.Loaded += owner_Loaded;
                LoadPickupAddress("WeDoPickUpAddress.xml");
                LoadSenderAddress("WeDoSenderAddress.xml");
            }
            public Dictionary<string, string> Currencys { get { return _currencys; } }

            private void owner_Loaded(object sender, RoutedEventArgs e)
            {
                // Every order's Currency is set to the USD code when the window loads. Then the
                // wait indicator is shown and channel loading starts through ThreadProxy.
                Orders.ToList().ForEach(t => t.Currency = Currencys["美元"]);
                IsWaiting = true;
                WaitMessage = Lang.LoadingShippingWays;
                ThreadProxy.Execute(GetLogisticsWays, GetLogisticsWayCallback);
            }

            /// <summary>
            /// 获取发货方式回调
            /// </summary>
            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                // The wait indicator is cleared before the outcome is handled. On an error the
                // message is shown, and the dialog closes with false if it is still open. A null
                // result, which GetLogisticsWays returns when the login check fails, also closes
                // it with false.
                IsWaiting = false;
                WaitMessage = string.Empty;
                if (obj.HasError)
                {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                    if (_owner.IsOpen())
                        _owner.DialogResult = false;
                    return;
                }
                var result = (LogisticsChannelLDO[])obj.Result;
                if (result == null)
                {
                    _owner.DialogResult = false;
                    return;
                }
                // Each channel becomes a TransportWay. Warehouses are deduplicated by name, and
                // the first code seen for a name is kept: two channels from warehouse "A" with
                // codes X and Y keep A→X.
                var wareHouse = new Dictionary<string, string>();
                var channels = new List<TransportWay>();
                foreach (var item in result)
                {
                    channels.Add(new TransportWay { Code = item.Value, Name = item.Name });
                    if (!wareHouse.ContainsKey(item.WHName))
                        wareHouse.Add(item.WHName, item.WHCode);
                }
                // Both setters raise PropertyChanged, and MappingWays reads both values straight
                // afterwards.
                WareHouse = wareHouse;
                Channels = new System.Collections.ObjectModel.ReadOnlyCollection<TransportWay>(channels);
                MappingWays();
            }

            /// <summary>
            /// LogisticsHelper maps each distinct old shipping way in Source to one of the channel
            /// names. When a mapping comes back, each order gets its country from the receiver's
            /// country code, the first warehouse code, and the channel whose name the mapping gives
            /// for its old shipping way. When Mapping returns null, no order changes.
            /// </summary>
            public void MappingWays()
            {
                var helper = new LogisticsHelper();
                var result = helper.Mapping(ShopType, LogisticsCompany.WEDO, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.Name).ToArray(), true);
                if (result != null)
                {
                    foreach (var order in Orders)
                    {
                        try
                        {
                            // When no country has the receiver's code, First throws and the empty
                            // catch leaves order.Country as it was.
                            order.Country = Countrys.Where(p => p.Code == order.Source.Receiver.Country.Code).Select(s => s).First();
                        }
                        catch
                        {

                        }
                        // Every order gets the first code enumerated from WareHouse.Values,
                        // whatever its channel.
                        order.WhCode = WareHouse.Values.ToList()[0];
                        order.Channel = Channels.First(p => p.Name == result[order.Source.OldLogistics.ShippingWay]);
                    }
                }
            }

            /// <summary>
            /// 获取发货方式
            /// </summary>
            private LogisticsChannelLDO[] GetLogisticsWays()
            {
                try
                {
                    // Returns null when the login check fails. Any exception is thrown again as a
                    // plain Exception that keeps only the message text.
                    if (Helper.ValidationLogin())
                        return LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WEDO, false).GetChannels(Helper.Account).ToArray();
                    return null;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }

            /// <summary>
            /// 发货方式
            /// </summary>
            public System.Collections.ObjectModel.ReadOnlyCollection<TransportWay> Channels
            {
                get
                {
                    return _channels;
                }
                set
                {
                    // The value is assigned and PropertyChanged raised only when the reference
                    // differs, so assigning the same collection again raises no event; WareHouse's
                    // setter works the same way.
                    if (_channels != value)
                    {
                        _channels = value;
                        OnPropertyChanged("Channels");
                    }
                }
            }
            /// <summary>
            /// 仓库
            /// </summary>
            public Dictionary<string, string> WareHouse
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

            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                // The null check skips raising the event when no handler is attached.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            #endregion

            /// <summary>
            /// 是否正在等待中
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

            /// <summary>
            /// 等待提示信息
            /// </summary>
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
            /// 寄件人地址
            /// </summary>
            public SenderAddress SenderAddr { get; private set; }

            /// <summary>
            /// Set once in the constructor and passed to LogisticsHelper.Mapping.
            /// </summary>
            public ShopType ShopType { get; private set; }

            public System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

            public System.Collections.ObjectModel.ObservableCollection<Order> Orders { get; private set; }

            public ShopType Type { get; private set; }
            /// <summary>
            /// 揽件人地址
            /// </summary>
            public SenderAddress PickUpAddr { get; private set; }

            /// <summary>
            /// 保存地址信息
            /// </summary>
            public void SaveAddress(SenderAddress addr, string fileName)
            {
                // Writes XML to the path Helper.GetFileName builds from the file name, which is
                // the same path LoadAddress reads.
                SerializeHelper.Serialize(addr, Helper.GetFileName(fileName), SerializeType.Xml);
            }
            /// <summary>
            /// 读取揽件人地址信息
            /// </summary>
            public void LoadPickupAddress(string fileName)
            {
                PickUpAddr = LoadAddress(fileName);
            }

            /// <summary>
            /// 读取寄件人地址信息
            /// </summary>
            public void LoadSenderAddress(string fileName)
            {
                SenderAddr = LoadAddress(fileName);
            }

            private SenderAddress LoadAddress(string fileName)
            {
                try
                {
                    // If deserialization throws, for example because the file is missing, the
                    // method returns a new SenderAddress instead of passing the exception on.
                    return SerializeHelper.Deserialize<SenderAddress>(Helper.GetFileName(fileName), SerializeType.Xml);
                }
                catch
                {
                    return new SenderAddress();
                }
            }

            /// <summary>
            /// Caches Country2Collection.Current on first access, and later reads return the cached
            /// list.
            /// </summary>
            public IList<Country2> Countrys
            {
                get
                {
                    Country2Collection country2s;
                    if (this._countrys == null)
                    {
                        country2s = Country2Collection.Current;
                        this._countrys = country2s;
                    }
                    return this._countrys;
                }
            }

            /// <summary>
            /// 单个提交
            /// </summary>
            /// <param name="order"></param>
            /// <returns>发起请求成功，就返回True，否则返回False</returns>
            public bool Submit(Order order)
            {
                // Shows the wait indicator around one submit. The result is true only when the
                // service returned a result for the order.
                IsWaiting = true;
                var result = submit(order);
                IsWaiting = false;
                return result;
            }

            /// <summary>
            /// 批量提交
            /// </summary>
            /// <param name="orders"></param>
            /// <returns>发起请求成功，就返回True，否则返回False</returns>
            public bool Submit(Order[] orders)
            {
                // Returns true when at least one order was submitted, so submitted orders can be
                // removed.
                var result = false;
                IsWaiting = true;
                foreach (var order in orders)
                    result = submit(order) | result;
                IsWaiting = false;
                return result;
            }

            private bool submit(Order order)
            {
                // An order with validation errors is not sent. Its Error text is copied to
                // ErrorMessage for display, and the method returns false.
                if (!string.IsNullOrWhiteSpace(order.Error))
                {
                    order.ErrorMessage = order.Error;
                    return false;
                }
                try
                {
                    SubmitResultLDO result = LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WEDO, false).SubmitOrder(Helper.Account, OrderConverter(order));
                    if (result != null)
                    {
                        // On success, the tracking number and channel name are stored on the
                        // source LogisticsOrder2, and the row is marked IsSubmitted so
                        // RemoveSubmit can drop it. A null result returns false without setting
                        // ErrorMessage.
                        order.Source.NewLogistics = new LogisticsResult2(result.TrackNo, order.Channel.Name);
                        //提交成功后修改订单状态
                        order.IsSubmitted = true;
                        return true;
                    }
                    return false;
                }
                catch (Exception err)
                {
                    // A service exception is kept on this order as ErrorMessage, so a batch goes
                    // on with the next order.
                    order.ErrorMessage = err.Message;
                    return false;
                }
            }

            /// <summary>
            /// Builds the request from an Order plus the current sender and pickup addresses. Value
            /// and weight are converted to decimal. ReturnWay, PackageType and PickWay are each
            /// sent plus one, so a stored 0 goes out as 1. SalesOrderId is always empty.
            /// </summary>
            private WedoLogisticsOrderLDO OrderConverter(Order order)
            {
                return new WedoLogisticsOrderLDO(new LogisticsOrderLDO())
                {
                    City = order.RecvAddress.City,
                    Company = order.RecvAddress.Company,
                    Contact = order.RecvAddress.Name,
                    CountryCn = order.Country.NameCN,
                    CountryCode = order.Country.Code,
                    CountryEn = order.Country.NameEN,
                    DeclaleValue = (decimal)order.TotalValue,
                    DeclaleWeight = (decimal)order.Weight,
                    Email = order.RecvAddress.Email,
                    LogisticsWay = new LogisticsChannelLDO(order.Channel.Name, order.Channel.Code),
                    Mobile = order.RecvAddress.Mobile,
                    Number = order.RefrenceId,
                    Pickup = AddressInfoConverter.AddressToAddressLDO(PickUpAddr),
                    Postcode = order.RecvAddress.PostCode,
                    ProductList = ProductToProductLDO.ToProductListLDO(order.ContainProduct.ToList()),
                    Province = order.RecvAddress.Province,
                    Remark = order.Notes,
                    Sender = AddressInfoConverter.AddressToAddressLDO(SenderAddr),
                    Street1 = order.RecvAddress.Address1,
                    Street2 = order.RecvAddress.Address2,
                    Tel = order.RecvAddress.Phone,
                    TrackingNumber = order.TrackNumber,
                    SalesOrderId = string.Empty,
                    WhCode = order.WhCode,
                    ReturnWay = order.ReturnWay + 1,
                    PackageType = order.PackageType + 1,
                    PickWay = order.PickWay + 1,
                    Currency = order.Currency
                };
            }

            #region IDataErrorInfo 成员

            public string Error
            {
                get
                {
                    // Joins the two address messages one per line, leaving out blank ones. When
                    // both addresses are fine, the result is an empty string.
                    var messageLines = new string[] { this["SenderAddr"], this["PickUpAddr"] };
                    return string.Join(Environment.NewLine, messageLines.Where(e => !string.IsNullOrWhiteSpace(e)));
                }
            }

            public string this[string columnName]
            {
                get
                {
                    // Only SenderAddr and PickUpAddr are checked, and any other column name gets
                    // an empty string, meaning no error. Each returns a fixed prompt whenever the
                    // address's own Error is not blank.
                    switch (columnName)
                    {
                        case "SenderAddr":
                            if (!string.IsNullOrWhiteSpace(SenderAddr.Error))
                                return "请设置寄件人信息！";
                            break;
                        case "PickUpAddr":
                            if (!string.IsNullOrWhiteSpace(PickUpAddr.Error))
                                return "请设置揽件人信息！";
                            break;
                    }
                    return string.Empty;
                }
            }

            #endregion
        }
    }
}
