/*
 * Drives the Calrevia order-creation dialog. The constructor wraps every incoming order and waits
 * for the owner window's Loaded event. The service's shipping ways are then fetched in the
 * background, published as Channels, and mapped from the shops' ways onto each order. Submission
 * sets the busy flags, validates each order, stamps its chosen channel and hands it to
 * CalreviaLogistics. IsWaiting and WaitMessage are the shared state the view binds to during both
 * phases.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.Calrevia
{
    /// <summary>
    /// Backs the CreateOrder dialog: wraps each order in a CalreviaOrder, loads the service's
    /// shipping ways once the window has loaded, maps the shop's ways onto them, and submits
    /// through the plug-in.
    /// </summary>
    public class ViewModels : INotifyPropertyChanged
    {
        private readonly CreateOrder _owner;
        private readonly CalreviaLogistics _logistics = new CalreviaLogistics();
        private ReadOnlyCollection<string> _channels;
        private bool _isWaiting;
        private string _waitMessage;

        public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = owner;
            Source = datas;
            ShopType = type;
            Orders = new ObservableCollection<CalreviaOrder>(datas.Select(d => new CalreviaOrder(d)));
            // Shipping ways are requested from owner_Loaded rather than here, so Channels stays
            // null until then and MappingWays does nothing before that point.
            owner.Loaded += owner_Loaded;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private ReadOnlyCollection<LogisticsOrder2> Source { get; set; }

        private ShopType ShopType { get; set; }

        public ObservableCollection<CalreviaOrder> Orders { get; private set; }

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

        private void owner_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ThreadProxy.Execute(GetLogisticsWays, GetLogisticsWaysCallback);
        }

        private string[] GetLogisticsWays()
        {
            IsWaiting = true;
            WaitMessage = Lang.LoadingShippingWays;
            try
            {
                // The returned array reaches GetLogisticsWaysCallback as obj.Result, which casts
                // it back to string[].
                return Helper.Create().GetLogisticsWay();
            }
            finally
            {
                // Placed in finally so the busy state clears even when the service call throws.
                IsWaiting = false;
                WaitMessage = string.Empty;
            }
        }

        private void GetLogisticsWaysCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                // The dialog result is set only while the window is still open, closing it as
                // failed after the message is shown.
                if (_owner.IsOpen())
                {
                    _owner.DialogResult = false;
                }
            }
            else
            {
                Channels = new ReadOnlyCollection<string>((string[])obj.Result);
                MappingWays();
            }
        }

        /// <summary>
        /// Maps each distinct shop shipping way to a service shipping way and sets it on every
        /// order. Does nothing before the ways are loaded or when the mapping is cancelled.
        /// </summary>
        public void MappingWays()
        {
            if (Channels == null) return;
            // Distinct asks about each shop way once: orders with ways A, A and B request mappings
            // for A and B only. A null map leaves every order's channel unchanged.
            var map = new LogisticsHelper().Mapping(ShopType, _logistics.Company, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.ToArray(), true);
            if (map != null)
            {
                foreach (var order in Orders)
                {
                    // Every order's shop way was among the keys passed to Mapping, so each lookup
                    // uses a key that was requested.
                    order.Channel = map[order.Source.OldLogistics.ShippingWay];
                }
            }
        }

        public bool Submit(CalreviaOrder order)
        {
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            var result = submit(order);
            IsWaiting = false;
            return result;
        }

        public bool Submit(CalreviaOrder[] orders)
        {
            // Each order is attempted even after a failure, and only the last result is returned:
            // results true, false, true give true, and an empty array gives false.
            bool result = false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            foreach (var order in orders)
            {
                result = submit(order);
            }
            IsWaiting = false;
            return result;
        }

        /// <summary>
        /// The chosen shipping way becomes the order's channel, then the order goes through the
        /// plug-in's own submission.
        /// </summary>
        private bool submit(CalreviaOrder order)
        {
            // An order with a validation error is marked and skipped without contacting the
            // service.
            string error = order.Error;
            if (!string.IsNullOrWhiteSpace(error))
            {
                order.ErrorMessage = error;
                return false;
            }
            // The chosen way string serves as both the channel code and the channel name.
            order.Source.ThirdChannel = new LogisticsThirdChannel { ChannelCode = order.Channel, ChannelName = order.Channel };
            // Success means the plug-in returned any non-null result.
            return _logistics.submit(order, order.Source) != null;
        }
    }
}
