/*
 * Runs a WPF dialog that turns a batch of LogisticsOrder2 records into editable OrderEUB rows,
 * fills in shipping channels and submits the rows to a logistics service. The window class handles
 * the buttons and menus: single and bulk submit, reset and remove, and bulk edits of declared
 * names, price, pieces and weight. EUBViewModels owns the row collection and the channel list, and
 * runs the service calls. When the window loads, the view model fetches the channel list and then
 * maps each order's old shipping way onto one of those channels. Submits run through ThreadProxy,
 * and their callback offers to remove submitted rows; the dialog closes with a true result once no
 * rows are left.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.CydaTix
{
    /// <summary>
    /// CreateEUBOrders.xaml 的交互逻辑
    /// </summary>
    public partial class CreateEUBOrders : BaseWindow
    {
        /// <summary>
        /// View model shared with the bindings through DataContext; every handler below reads and
        /// changes its Orders collection.
        /// </summary>
        EUBViewModels _eubviewModels;
        public CreateEUBOrders(ReadOnlyCollection<LogisticsOrder2> datas,ShopType type)
        {
            InitializeComponent();
            Title = string.Format("提交给{0}其它（EUB、澳邮）等", Helper.LogisticsName);
            // The view model receives the window so that it can subscribe to Loaded and can later
            // close the dialog by setting DialogResult.
            DataContext = _eubviewModels = new EUBViewModels(this, datas, type);
        }
        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // When IsUIThread reports false, the call is passed back through Dispatcher.Invoke to
            // this same method, so the window is always built and shown on the dispatcher thread.
            if (Application.Current.IsUIThread())
            {
                // Gives true only when DialogResult was set to true, which happens once every row
                // has been removed; closing any other way gives false.
                if (new CreateEUBOrders(datas,type).ShowDialog() == true)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(CreateEUBOrders.ShowDialog), datas, type);
            }
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The clicked button's DataContext is the row it sits on, so only that one order
                // is submitted; DefaultCallback receives the bool returned by Submit.
                ThreadProxy.Execute<OrderEUB,bool>(_eubviewModels.Submit, (sender as Button).DataContext as OrderEUB, DefaultCallback);
            }
        }

        /// <summary>
        /// obj.Result is the bool from one of the Submit overloads; for a batch it is the outcome
        /// of the last order only.
        /// </summary>
        void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, because removing items while the Where query is
                // still enumerating Orders would throw a collection-modified exception.
                var submits = _eubviewModels.Orders.Where(o => o.IsSubmitted).ToArray();
                foreach (OrderEUB order in submits)
                {
                    _eubviewModels.Orders.Remove(order);
                }
                // Setting DialogResult on a window shown with ShowDialog also closes it, so
                // emptying the list ends the dialog with a true result.
                if (_eubviewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                OrderEUB order = (sender as Button).DataContext as OrderEUB;
                order.Reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                OrderEUB order = (sender as Button).DataContext as OrderEUB;
                _eubviewModels.Orders.Remove(order);
                if (_eubviewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }


        private void DeclareNameSetAsCN_Click(object sender, RoutedEventArgs e)
        {
            // The clicked MenuItem's Tag chooses the mode: "Replace" sets one typed value on every
            // row, and any other Tag opens the find-and-replace dialog; Tag must not be null.
            var item = e.OriginalSource as MenuItem;
            if (item.Tag.ToString() == "Replace")
            {
                string str = string.Empty;
                if (InputDialog.ShowInputDialog(ResxInfo.DeclareCnNameSetAsTitle, ref str))
                {
                    foreach (OrderEUB order in _eubviewModels.Orders)
                    {
                        order.CGoods = str;
                    }
                }
            }
            else
            {
                FindAndReplace dialog = new FindAndReplace();
                dialog.Owner = this;
                if (dialog.ShowDialog() == true)
                {
                    foreach (OrderEUB order in _eubviewModels.Orders)
                    {
                        // Executed is applied to each row's current CGoods, so each row keeps the
                        // parts of its own text that the dialog does not match.
                        order.CGoods = dialog.Executed(order.CGoods);
                    }
                }
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            if (item.Tag.ToString() == "Replace")
            {
                string str = string.Empty;
                if (InputDialog.ShowInputDialog(ResxInfo.DeclareEnNameSetAsTitle, ref str))
                {
                    foreach (OrderEUB order in _eubviewModels.Orders)
                    {
                        order.CGoodsA = str;
                    }
                }
            }
            else
            {
                FindAndReplace dialog = new FindAndReplace();
                dialog.Owner = this;
                if (dialog.ShowDialog() == true)
                {
                    foreach (OrderEUB order in _eubviewModels.Orders)
                    {
                        order.CGoodsA = dialog.Executed(order.CGoodsA);
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            // The Tag is one of Add, Subtract, Multiply, Divide or Replace; it picks both the
            // prompt wording through Converter and the arithmetic through Calc.
            string type = item.Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(ResxInfo.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (OrderEUB order in _eubviewModels.Orders)
                {
                    // Each row's price is combined with the same entered value; for example,
                    // Multiply by 1.1 turns 20 into 22 and 35 into 38.5.
                    order.FPrice = Calc(order.FPrice, value, type);
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            string type = item.Tag as string; 
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(ResxInfo.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (OrderEUB order in _eubviewModels.Orders)
                {
                    int result = Calc(order.IQuantity, value, type);
                    // Pieces never fall below 1. For example, 2 Subtract 5 gives -3, which is
                    // stored as 1; Replace with 0 also stores 1.
                    if (result < 1)
                        order.IQuantity = 1;
                    else
                        order.IQuantity = result;
                }
            }
        }

        /// <summary>
        /// Double arithmetic rounded to disits decimals, 2 by default. For example, 10 Divide 3
        /// gives 3.33. A zero divisor leaves the source value unchanged, and an unknown Tag returns
        /// the source as it was.
        /// </summary>
        double Calc(double source,double value,string type,int disits=2)
        {
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value,disits);
                case "Subtract":
                    return  Math.Round(source - value, disits); 
                case "Multiply":
                    return Math.Round(source * value, disits); 
                case "Divide":
                    double result = source;
                    try
                    {
                        if (value != 0)
                            result= Math.Round(source / value, disits);
                    }
                    catch
                    {

                    }
                    return result; 
                case "Replace":
                    // Replace ignores the current value and returns the entered value without
                    // rounding.
                    return value ;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Integer arithmetic without rounding or overflow checks; Divide truncates, so 7 Divide 2
        /// gives 3.
        /// </summary>
        int Calc(int source, int value,string type)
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
                    int result = source;
                    try
                    {
                        // Dividing by zero throws DivideByZeroException, which the empty catch
                        // swallows, so the source value is returned unchanged.
                        result =source / value;
                    }
                    catch 
                    {
                        
                    }
                    return result;
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps an operation Tag to its localized label for the prompt title; an unknown Tag gives
        /// null, which string.Format writes as an empty string.
        /// </summary>
        string Converter(string type)
        {
            switch (type)
            {
                case "Add":
                    return ResxInfo.AddTitle;
                case "Subtract":
                    return ResxInfo.SubtractTitle;
                case "Multiply":
                    return ResxInfo.MultiplyTitle;
                case "Divide":
                    return ResxInfo.DivideTitle;
                case "Replace":
                    return ResxInfo.ReplaceTitle;
                default:
                    return null;
            }
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            string type = item.Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(ResxInfo.DeclareWeightTitleFormat, Converter(type)),ref value))
            {
                foreach (OrderEUB order in _eubviewModels.Orders)
                {
                    // Weight uses the double Calc with 2 decimals, the same as price.
                    order.FWeight = Calc(order.FWeight, value,type);
                }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            InputClientAccount.ShowWindow();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // Repeats the automatic mapping, overwriting any channel the user picked by hand on
            // each row.
            _eubviewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (OrderEUB order in _eubviewModels.Orders)
                {
                    order.Reset(); 
                }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    // The whole list is passed as a snapshot array, so rows removed while the
                    // batch runs are still submitted.
                    ThreadProxy.Execute<OrderEUB[],bool>(_eubviewModels.Submit, _eubviewModels.Orders.ToArray(), DefaultCallback);
                }
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
    /// <summary>
    ///  eub视图模型类
    /// </summary>
    public class EUBViewModels : INotifyPropertyChanged
    {
        /// <summary>
        /// Window used to close the dialog when loading channels fails or returns nothing.
        /// </summary>
        CreateEUBOrders _owner;
        /// <summary>
        /// Original records kept for MappingWays, which reads each one's old shipping way.
        /// </summary>
        ReadOnlyCollection<LogisticsOrder2> source;
        LogisticsBLL _logisticsBLL;
        IList<Country2> _countrys;
        ObservableCollection<OrderEUB> _orders;
        ReadOnlyCollection<string> _channels;
        ShopType shopType;

        /// <summary>
        /// Wraps each incoming record in an OrderEUB, keeping the input order. Channel loading
        /// waits for the window's Loaded event, so the fetch starts only after the window exists.
        /// </summary>
        public EUBViewModels(CreateEUBOrders createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = createOrder;
            source = datas;
            shopType = type;
            List<OrderEUB> orders = new List<OrderEUB>();
            foreach (LogisticsOrder2 data in datas)
            {
                OrderEUB eub = new OrderEUB(data);
                orders.Add(eub);
            }
            Orders = new ObservableCollection<OrderEUB>(orders);
            _logisticsBLL = LogisticsBLL.CreateCurrent();
            createOrder.Loaded += owner_Loaded;
        }

        public IList<Country2> Countrys
        {
            get
            {
                // Lazily reads Country2Collection.Current on first access and keeps that reference
                // for later calls.
                if (_countrys == null)
                {
                    _countrys = Country2Collection.Current;
                }
                return _countrys;
            }
        }

        void owner_Loaded(object sender, RoutedEventArgs e)
        {
            ThreadProxy.Execute<string[]>(GetLogisticsWays, GetLogisticsWayCallback);
        }

        /// <summary>
        /// Handles the channel fetch. A license error offers to re-enter the account and retry
        /// through this same callback; declining, cancelling or any other error closes the dialog
        /// with false. A null or empty list also closes it.
        /// </summary>
        void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                if (obj.Error is UnlicensedException)
                {
                    if (MessageBoxHelper.Confirm("你输入的客户Id或授权码不正确，是否重新输入？"))
                    {
                        if (new InputClientAccount().ShowDialog().GetValueOrDefault())
                        {
                            // Re-running the fetch with this callback repeats the whole check, so
                            // a wrong account can be re-entered any number of times.
                            ThreadProxy.Execute<string[]>(GetLogisticsWays, GetLogisticsWayCallback);
                            return;
                        }
                        else
                        {
                            // IsOpen guards the close; if the window is already gone, the method
                            // just returns.
                            if (_owner.IsOpen())
                            {
                                _owner.DialogResult = false;
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (_owner.IsOpen())
                        {
                            _owner.DialogResult = false;
                            return;
                        }

                    }
                }
                else
                {
                    JSON.GTA.ControlLibrary.MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
                    if (_owner.IsOpen())
                    {
                        _owner.DialogResult = false;
                        return;
                    }
                }
            }
            else
            {
                string[] ways = obj.Result as string[];
                if (ways == null || ways.Length < 1)
                {
                    _owner.DialogResult = false;
                    return;
                }
                // Channels has to be set before MappingWays, because the mapping reads it.
                Channels = new ReadOnlyCollection<string>(ways);
                MappingWays();
            }
        }

        public void MappingWays()
        {
            // Sends the distinct old shipping ways from the source records and the available
            // channels to LogisticsHelper.Mapping for the LogisticsCompany.中国邮政大包 company.
            // Channels must already be loaded, or Select is called on null.
            var mappingWays = new LogisticsHelper().Mapping(shopType, LogisticsCompany.中国邮政大包, source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c).ToArray(),true);
            if (mappingWays != null)
            {
                foreach (var order in Orders)
                {
                    // First throws InvalidOperationException if the mapped value is not among the
                    // loaded channels.
                    order.EMSKIND = Channels.First(p => p == mappingWays[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        /// <summary>
        /// Returns null when login validation fails or when every URL fails; the callback treats
        /// null as a reason to close the dialog.
        /// </summary>
        string[] GetLogisticsWays()
        {
            if (Helper.ValidationLogin())
            {
                IsWaiting = true;
                WaitMessage = Lang.LoadingShippingWays;
                try
                {
                    var urls = Helper.GetDomainUrls("doApi");
                    int i = 0;
                    // Tries each doApi URL in order and returns the first list that succeeds. For
                    // example, with three URLs where the first throws and the second answers, the
                    // second's list is returned and no message is shown.
                    foreach (string url in urls)
                    {
                        try
                        {
                            return _logisticsBLL.GetLogisticsWaysForEUB(url,Helper.GetClientAccount());
                        }
                        catch (Exception error)
                        {
                            // Only the failure of the last URL is shown; failures before it are
                            // silently skipped.
                            if (i == urls.Count - 1)
                            {
                                MessageBoxHelper.ShowMessage(error.Message);
                            }
                        }
                        i++;
                    }
                    return null;
                }
                finally
                {
                    // The finally block clears the waiting state on every path, including the
                    // early return from inside the loop.
                    IsWaiting = false;
                    WaitMessage = string.Empty;
                }
            }
            return null;
        }

        /// <summary>
        /// The setter raises a change only when a different collection is assigned; adding or
        /// removing rows is reported by ObservableCollection itself.
        /// </summary>
        public ObservableCollection<OrderEUB> Orders
        {
            get { return _orders; }
            set
            {
                if (_orders != value)
                {
                    _orders = value;
                    OnPropertyChanged("Orders");
                }
            }
        }

        public ReadOnlyCollection<string> Channels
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

        #region INotifyPropertyChanged 成员
        /// <summary>
        /// Explicit backing field for the event below, so the handler list lives in a field that
        /// OnPropertyChanged can invoke.
        /// </summary>
        [NonSerialized]
        PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises the event with the given property name; nothing happens when no handler is
        /// attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region 状态保存
        /// <summary>
        /// Waiting state bound by the window; both service calls switch it on and off around their
        /// work.
        /// </summary>
        bool _isWaiting;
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

        string _waitMessage;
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

        /// <summary>
        /// Submits one order. Any text in Error blocks the submit and sets ErrorMessage. An order
        /// already marked IsSubmitted, or a failed login, returns false without a request.
        /// </summary>
        bool submit(OrderEUB order)
        {
            if (string.IsNullOrWhiteSpace(order.Error))
            {
                if (Helper.ValidationLogin() && !order.IsSubmitted)
                {
                    var urls = Helper.GetDomainUrls("doApi");
                    int i = 0;
                    foreach (string url in urls)
                    {
                        // A false result from SubmitOrderEUB also moves on to the next URL, so the
                        // order may be sent to several of them before one accepts it.
                        try
                        {
                            if (_logisticsBLL.SubmitOrderEUB(order, url,Helper.GetClientAccount()))
                            {
                                return true;
                            }
                        }
                        catch (Exception error)
                        {
                            if (i == urls.Count - 1)
                            {
                                MessageBoxHelper.ShowMessage(error.Message);
                            }
                        }
                        i++;
                    }
                    return false;
                }
            }
            else
            {
                order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
            }
            return false;
        }

        /// <summary>
        /// Builds a DoGetNo request by hand. datas needs at least two entries: datas[0] is written
        /// unquoted as icID, and the MD5 covers datas[0], the timestamp and datas[1] joined as
        /// UTF-8 text.
        /// </summary>
        string GetNoRequestDatas(string[] datas, long timestamp, string cEmsKind)
        {
            StringBuilder requestDatas = new StringBuilder();
            string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
            requestDatas.Append("{\"RequestName\":\"DoGetNo\",");
            requestDatas.Append("\"icID\":" + datas[0] + ",");
            requestDatas.Append("\"TimeStamp\":" + timestamp + ",");
            requestDatas.Append("\"MD5\":\"" + md5 + "\",");
            requestDatas.Append("\"cEmsKind\":\"" + cEmsKind + "\",");
            requestDatas.Append("\"iType\":0}");
            return requestDatas.ToString();
        }

        /// <summary>
        /// Wraps submit with the waiting state; it clears IsWaiting afterwards but leaves
        /// WaitMessage as it was.
        /// </summary>
        public bool Submit(OrderEUB order)
        {
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            var result = submit(order);
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// 获取请求的数据
        /// </summary>
        /// <returns></returns>
        string GetRequestData(OrderEUB order, long timestamp, string[] datas)
        {
            StringBuilder requestDatas = new StringBuilder();
            string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
            requestDatas.Append("{\"RequestName\":\"EPostUpload\",");
            requestDatas.Append("\"icID\":" + datas[0] + ",");
            requestDatas.Append("\"TimeStamp\":" + timestamp + ",");
            requestDatas.Append("\"MD5\":\"" + md5 + "\",");
            requestDatas.Append("\"cNum\":\"" + order.NUM + "\",");
            requestDatas.Append("\"cEmsKind\":\"" + order.EMSKIND + "\",");
            requestDatas.Append("\"cDes\":\"" + order.Rcountry.NameCN + "\",");
            requestDatas.Append("\"fWeight\":" + order.FWeight + ",");
            requestDatas.Append("\"cReceiver\":\"" + order.Receiver + "\",");
            requestDatas.Append("\"cRAddr\":\"" + order.Street1 + "\",");
            requestDatas.Append("\"cRCity\":\"" + order.RCity + "\",");
            requestDatas.Append("\"cRProvince\":\"" + order.RProvince + "\",");
            requestDatas.Append("\"cRCountry\":\"" + order.Rcountry.NameEN + "\",");
            requestDatas.Append("\"cRPostcode\":\"" + order.RPostCode + "\",");
            requestDatas.Append("\"cRPhone\":\"" + order.RPhone + "\",");
            requestDatas.Append("\"cRSms\":\"" + order.RSMS + "\",");
            requestDatas.Append("\"cGoods\":\"" + order.CGoods + "\",");
            requestDatas.Append("\"cGoodsA\":\"" + order.CGoodsA + "\",");
            requestDatas.Append("\"iQuantity\":" + order.IQuantity + ",");
            // cOrigin is always written as CN, whatever the order holds.
            requestDatas.Append("\"cOrigin\":\"CN\",");
            requestDatas.Append("\"fPrice\":" + order.FPrice + "}");
            return requestDatas.ToString();
        }

        /// <summary>
        /// Writes an element only when the value has visible text, so empty fields are left out of
        /// the XML.
        /// </summary>
        void WriteElement(System.Xml.XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteElementString(name, value);
            }
        }

        /// <summary>
        /// Joins Street1 and Street2 with a newline and drops blank parts; when Street2 is blank,
        /// only Street1 is returned.
        /// </summary>
        string GetStreet(OrderEUB order)
        {
            return string.Join(Environment.NewLine, new string[] { order.Street1, order.Street2 }.Where(str => !string.IsNullOrWhiteSpace(str)));
        }

        /// <summary>
        /// Submits the orders one by one on the same thread. result is overwritten each time, so a
        /// failure earlier in the batch is hidden when the last order succeeds, and a failing last
        /// order stops the removal prompt.
        /// </summary>
        internal bool Submit(OrderEUB[] orders)
        {
            bool result=false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            foreach (var order in orders)
            {
                result=submit(order);
            }
            IsWaiting = false;
            return result;
        }
    }
}
