/*
 * Wraps the incoming logistics orders as editable Order objects and exposes them, together with
 * lookup lists and shipping channels, as a binding source with change notification. When the owner
 * window loads, it fetches channel names from a list of service URLs through ThreadProxy, and
 * closes the window if that fails or returns nothing. On success it maps each order's old shipping
 * way onto a channel. The Submit overloads check the required fields, try each service URL until
 * one accepts the order, and toggle IsWaiting and WaitMessage while they run.
 */
using System;

using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.Xml;
using System.Windows;
using System.Windows.Threading;
using JSON.GTA.Utilities;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CydaTix
{
    public class ViewModels : INotifyPropertyChanged
    {
        /// <summary>
        /// Cast to LogisticsCompany when asking LogisticsHelper for a mapping, which selects which
        /// company's channels the mapping is built for.
        /// </summary>
        private const int LogisticsId = 94;

        /// <summary>
        /// The owning window is kept so that callbacks can close it by setting DialogResult.
        /// </summary>
        private CreateOrder _owner;
        private readonly LogisticsBLL _logisticsBLL;
        private List<MyType> _itemTypes;
        private List<MyType> _nlanguges;
        private List<MyType> _nPayWays;
        private IList<Country2> _countrys;
        private ObservableCollection<Order> _orders;
        private ReadOnlyCollection<string> _channels;

        /// <summary>
        /// Keeps the original orders for MappingWays, which reads the old shipping ways from them.
        /// </summary>
        private ReadOnlyCollection<LogisticsOrder2> Source { get; set; }
        private API.Contract.ShopType ShopType { get; set; }

        /// <summary>
        /// Builds one Order per source item in the same order, then defers the network call to the
        /// owner's Loaded event.
        /// </summary>
        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            this._owner = createOrder;
            Source = datas;
            ShopType = type;
            var orders = new List<Order>();
            foreach (var el in datas)
            {
                var item = new Order(el);
                orders.Add(item);
            }
            this.Orders = new ObservableCollection<Order>(orders);
            this._logisticsBLL = LogisticsBLL.CreateCurrent();
            createOrder.Loaded += owner_Loaded;
        }

        /// <summary>
        /// Fetched from Order.ItemTypes on first access and cached in this instance after that;
        /// NLanguagesList and NPayWays follow the same pattern.
        /// </summary>
        public List<MyType> ItemTypes
        {
            get
            {
                if (_itemTypes == null)
                {
                    _itemTypes = Order.ItemTypes;
                }
                return _itemTypes;
            }
        }

        public List<MyType> NLanguagesList
        {
            get
            {
                if (_nlanguges == null)
                {
                    _nlanguges = Order.NLanguages;
                }
                return _nlanguges;
            }
        }

        public List<MyType> NPayWays
        {
            get
            {
                if (_nPayWays == null)
                {
                    _nPayWays = Order.NPayWays;
                }
                return _nPayWays;
            }
        }

        /// <summary>
        /// Fetched from Country2Collection.Current on first access and then cached.
        /// </summary>
        public IList<Country2> Countrys
        {
            get
            {
                if (_countrys == null)
                {
                    _countrys = Country2Collection.Current;
                }
                return _countrys;
            }
        }

        private void owner_Loaded(object sender, RoutedEventArgs e)
        {
            // GetLogisticsWays runs through ThreadProxy, and its string array or error reaches
            // GetLogisticsWayCallback.
            ThreadProxy.Execute(GetLogisticsWays, GetLogisticsWayCallback, null);
        }

        private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                // A licensing error lets the user re-enter the account and retry the same fetch.
                // Cancelling either prompt closes the window with DialogResult false.
                if (obj.Error is UnlicensedException)
                {
                    if (MessageBoxHelper.Confirm("你输入的客户Id或授权码不正确，是否重新输入？"))
                    {
                        if (new InputClientAccount().ShowDialog() == true)
                        {
                            // Retries by calling the same fetch with this same callback, so a
                            // wrong account again leads back to this prompt.
                            ThreadProxy.Execute(GetLogisticsWays, GetLogisticsWayCallback, null);
                            return;
                        }
                        else if (_owner.IsOpen())
                        {
                            _owner.DialogResult = false;
                            return;
                        }
                    }
                    else if (_owner.IsOpen())
                    {
                        _owner.DialogResult = false;
                        return;
                    }
                }
                else
                {
                    // Any other error is shown and then closes the dialog, so the window never
                    // stays open without channels.
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                    if (_owner.IsOpen())
                    {
                        _owner.DialogResult = false;
                        return;
                    }
                }
            }
            else
            {
                var channels = (string[])obj.Result;
                // Null means login failed or no URL returned channels, and either case, like an
                // empty array, closes the window with DialogResult false.
                if (channels == null || channels.Length < 1)
                {
                    if (_owner.IsOpen())
                    {
                        _owner.DialogResult = false;
                    }
                    return;
                }
                Channels = new ReadOnlyCollection<string>(channels);
                MappingWays();
            }
        }

        /// <summary>
        /// Expects Channels to be set already. It sends the distinct old shipping ways and the
        /// channel names to LogisticsHelper, and a null map leaves every EMSKIND unchanged.
        /// </summary>
        public void MappingWays()
        {
            var map = new LogisticsHelper()
                            .Mapping(ShopType, (LogisticsCompany)LogisticsId,
                                     Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c).ToArray(), true);
            if (map != null)
            {
                foreach (var order in Orders)
                {
                    // Each order gets the channel equal to the map entry for its old shipping way,
                    // and First throws if that mapped value is not in Channels.
                    order.EMSKIND = Channels.First(p => p == map[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        /// <summary>
        /// Returns the first non-empty channel list from the domain URLs tried in order, or null if
        /// login fails or no URL succeeds.
        /// </summary>
        private string[] GetLogisticsWays()
        {
            if (Helper.ValidationLogin())
            {
                IsWaiting = true;
                WaitMessage = Lang.LoadingShippingWays;
                try
                {
                    var tryArray = Helper.GetDomainUrls("doApp");
                    int tryIndex = 0;
                    foreach (string url in tryArray)
                    {
                        try
                        {
                            var array = _logisticsBLL.GetLogisticsWays(url, Helper.GetClientAccount());
                            // An empty result does not stop the loop, so the next URL is tried.
                            if (array.Count() != 0)
                            { return array; }
                        }
                        catch (Exception ex)
                        {
                            // Errors are shown only for the last URL, so a failure followed by a
                            // success stays silent.
                            if (tryIndex == tryArray.Count - 1)
                            {
                                MessageBoxHelper.ShowMessage(ex.Message);
                            }
                        }

                        // tryIndex counts every attempt, whether it threw or returned empty, so
                        // that it matches the position of the current URL.
                        tryIndex++;
                    }
                }
                finally
                {
                    // Runs on every exit path, including an early return with a result, so the
                    // waiting indicator is always cleared.
                    IsWaiting = false;
                    WaitMessage = string.Empty;
                }
            }
            return null;
        }

        public ObservableCollection<Order> Orders
        {
            get { return _orders; }
            set
            {
                // The change event fires only when a different collection instance is assigned,
                // and adding or removing items is reported by the ObservableCollection itself.
                if (!object.ReferenceEquals(_orders, value))
                {
                    _orders = value;
                    this.OnPropertyChanged("Orders");
                }
            }
        }

        /// <summary>
        /// Set once the fetch succeeds, and MappingWays reads it to resolve channel names.
        /// </summary>
        public ReadOnlyCollection<string> Channels
        {
            get { return _channels; }
            set
            {
                if (!object.ReferenceEquals(_channels, value))
                {
                    _channels = value;
                    this.OnPropertyChanged("Channels");
                }
            }
        }

        #region INotifyPropertyChanged
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged += value; }
            remove { this._propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached, and the setters call it only
        /// when a value actually changes.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        private bool _isWaiting;

        public bool IsWaiting
        {
            get { return _isWaiting; }
            set
            {
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    this.OnPropertyChanged("IsWaiting");
                }
            }
        }
        private string _waitMessage;

        public string WaitMessage
        {
            get { return _waitMessage; }
            set
            {
                if (_waitMessage != value)
                {
                    _waitMessage = value;
                    this.OnPropertyChanged("WaitMessage");
                }
            }
        }


        /// <summary>
        /// Submits one order by trying each domain URL in turn, and returns true on the first URL
        /// where SubmitOrder succeeds.
        /// </summary>
        private bool submit(Order order)
        {
            var hascontainerror = false;
            // The flag becomes true at the first product whose Error is blank, so one such product
            // is enough to pass this check.
            foreach (var product in order.ContainProducts)
            {
                if (string.IsNullOrWhiteSpace(product.Error))
                {
                    hascontainerror = true;
                    break;
                }
            }

            // Proceeds only when the order's own Error is blank and the flag is set; otherwise the
            // order gets a fixed message saying that required fields are missing.
            if (string.IsNullOrWhiteSpace(order.Error) && hascontainerror)
            {
                // Already-submitted orders and failed logins return false without any message.
                if (Helper.ValidationLogin() && !order.IsSubmitted)
                {
                    var tryArray = Helper.GetDomainUrls("doApp");
                    int tryIndex = 0;
                    foreach (string url in tryArray)
                    {
                        try
                        {
                            if (_logisticsBLL.SubmitOrder(order, url, Helper.GetClientAccount()))
                            {
                                return true;
                            }
                            // A false result on the last URL shows the order's ErrorMessage, and
                            // on earlier URLs the loop just moves on to the next one.
                            if (tryIndex == tryArray.Count - 1)
                            {
                                MessageBoxHelper.ShowMessage(order.ErrorMessage);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception on the last URL shows its message followed by the
                            // order's ErrorMessage.
                            if (tryIndex == tryArray.Count - 1)
                            {
                                MessageBoxHelper.ShowMessage(ex.Message + order.ErrorMessage);
                            }
                        }
                        tryIndex++;
                    }

                }
            }
            else
            {
                order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
            }
            return false;
        }

        /// <summary>
        /// Wraps submit with the waiting flag and message, for the single-row button.
        /// </summary>
        public bool Submit(Order order)
        {
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            var flag = submit(order);
            IsWaiting = false;
            return flag;
        }

        /// <summary>
        /// Writes an XML element only when the value is non-blank, so empty fields produce no
        /// element at all.
        /// </summary>
        private void WriteElement(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteElementString(name, value);
            }
        }

        /// <summary>
        /// Submits the orders one after another. The return value is only the result of the last
        /// order, and an empty array returns false.
        /// </summary>
        internal bool Submit(Order[] orders)
        {
            var suceess = false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            foreach (var o in orders)
            {
                // Each result overwrites the previous one, so a failure followed by a success
                // still returns true.
                suceess = submit(o);
            }
            IsWaiting = false;
            return suceess;
        }
    }
}
