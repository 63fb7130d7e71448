/*
 * Backs the order-entry window. It wraps each incoming logistics order in an editable order, loads
 * the shipping channels once the owning window has loaded, and then maps each order's old shipping
 * way onto one of those channels. Loading runs through ThreadProxy, with GetLogisticsWays as the
 * work and GetLogisticsWayCallback as the follow-up. Submitting goes through Helper for each
 * order, while IsWaiting and WaitMessage raise change notifications so the window can show
 * progress.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// 下单窗口的数据：订单、渠道和提交
    /// </summary>
    public class ViewModels : INotifyPropertyChanged
    {
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private readonly CreateOrder _owner;
        private ReadOnlyCollection<DradeFenChannel> _channels;
        private bool _isWaiting;
        private string _waitMessage;

        /// <summary>
        /// Orders has one wrapper per source item, in the source order. The channel load waits for
        /// the owner's Loaded event, so nothing is fetched while the window is only being
        /// constructed.
        /// </summary>
        public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = owner;
            ShopType = type;
            Source = datas;
            Orders = new ObservableCollection<DradeFenOrder>(datas.Select(d => new DradeFenOrder(d)));
            owner.Loaded += owner_Loaded;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public ShopType ShopType { get; private set; }

        public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

        public ObservableCollection<DradeFenOrder> Orders { get; private set; }

        public ReadOnlyCollection<DradeFenChannel> Channels
        {
            get { return _channels; }
            set { if (_channels != value) { _channels = value; OnPropertyChanged("Channels"); } }
        }

        public bool IsWaiting
        {
            get { return _isWaiting; }
            set { if (_isWaiting != value) { _isWaiting = value; OnPropertyChanged("IsWaiting"); } }
        }

        public string WaitMessage
        {
            get { return _waitMessage; }
            set { if (_waitMessage != value) { _waitMessage = value; OnPropertyChanged("WaitMessage"); } }
        }

        private void owner_Loaded(object sender, RoutedEventArgs e)
        {
            ThreadProxy.Execute<DradeFenChannel[]>(GetLogisticsWays, GetLogisticsWayCallback);
        }

        /// <summary>
        /// Returns null when login validation fails. The finally block clears the waiting state
        /// whether the fetch returns, yields null or throws.
        /// </summary>
        private DradeFenChannel[] GetLogisticsWays()
        {
            IsWaiting = true;
            WaitMessage = Lang.LoadingShippingWays;
            try
            {
                return Helper.ValidationLogin() ? Helper.GetChannels() : null;
            }
            finally
            {
                IsWaiting = false;
                WaitMessage = string.Empty;
            }
        }

        /// <summary>
        /// Both an error and a null result close the owner with DialogResult false. Only a non-null
        /// array replaces Channels and triggers the automatic mapping.
        /// </summary>
        private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                _owner.DialogResult = false;
                return;
            }
            var result = obj.Result as DradeFenChannel[];
            if (result == null)
            {
                _owner.DialogResult = false;
                return;
            }
            Channels = new ReadOnlyCollection<DradeFenChannel>(result);
            MappingWays();
        }

        public bool Submit(DradeFenOrder order)
        {
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            bool result = Helper.Submit(order);
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// Returns true if at least one order succeeded, so three orders with one success give
        /// true, and an empty array gives false. A false from one order does not stop the rest.
        /// </summary>
        public bool Submit(DradeFenOrder[] orders)
        {
            bool result = false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            foreach (var order in orders)
            {
                if (Helper.Submit(order))
                {
                    result = true;
                }
            }
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// Does nothing until channels are loaded. Each distinct old shipping way is passed once,
        /// so two orders on the same way send a single name.
        /// </summary>
        public void MappingWays()
        {
            if (Channels == null)
                return;
            var dict = new LogisticsHelper().Mapping(ShopType, Helper.Company, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.Name).ToArray(), true);
            if (dict != null)
            {
                foreach (var order in Orders)
                {
                    // Every order's old shipping way must be a key of the returned mapping, and
                    // its mapped name must match an existing channel, or the indexer or First
                    // throws.
                    order.Channel = Channels.First(p => p.Name == dict[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }
    }
}
