/*
 * Editable copy of one logistics order for the order dialog. Receiver fields, fallback weight and
 * declared items are copied from Source, and each property raises change notification.
 * IDataErrorInfo reports only a missing channel. Helper.Submit reads Error before posting and
 * writes ErrorMessage and IsSubmitted back here. Helper.GetRequestString reads these edited fields
 * rather than Source, so edits made in the dialog are what gets sent.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// 下单窗口中可编辑的订单：Source 保持不变，reset 从它重新取值；未选渠道时不能提交。
    /// </summary>
    public class DradeFenOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backing delegate for PropertyChanged, excluded from serialization.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private string _buyerName;
        private string _buyerAddress;
        private string _buyerCity;
        private string _buyerState;
        private string _buyerPostCode;
        private string _buyerPhone;
        private string _buyerTelePhone;
        private Country2 _buyerCountry;
        private double _weight;
        private ReadOnlyCollection<OrderProduct> _orderProduct;
        /// <summary>
        /// Null until a channel is chosen, and submission is refused while it stays null.
        /// </summary>
        private DradeFenChannel _channel;
        private string _errorMessage;
        private bool _isSubmitted;

        /// <summary>
        /// Null is rejected before reset runs, because reset dereferences Source at once.
        /// </summary>
        public DradeFenOrder(LogisticsOrder2 order)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            this.Source = order;
            this.reset();
        }

        /// <summary>
        /// 从 Source 重新取收件人、重量和申报品，渠道与提交结果不变
        /// </summary>
        public void reset()
        {
            // Each value goes through its property setter, so an open view updates; a value equal
            // to the current one raises nothing.
            this.BuyerName = this.Source.Receiver.Name;
            this.BuyerAddress = this.Source.Receiver.Street;
            this.BuyerCity = this.Source.Receiver.City;
            this.BuyerState = this.Source.Receiver.Province;
            this.BuyerPostCode = this.Source.Receiver.Postcode;
            this.BuyerPhone = this.Source.Receiver.Mobile;
            this.BuyerTelePhone = this.Source.Receiver.Tel;
            this.BuyerCountry = this.Source.Receiver.Country;
            this.Weight = this.Source.DeclareWeight;
            // A null Products list becomes an empty collection, so OrderProduct is never null.
            // Each call builds new OrderProduct objects, which discards earlier edits to declared
            // items.
            this.OrderProduct = new ReadOnlyCollection<OrderProduct>(
                (this.Source.Products ?? new ReadOnlyCollection<LogisticsProduct2>(new LogisticsProduct2[0])).Select(p => new OrderProduct(p)).ToArray());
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

        /// <summary>
        /// Set only in the constructor; Helper.Submit writes NewLogistics onto this object.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        public string BuyerName
        {
            get { return _buyerName; }
            set { if (_buyerName != value) { _buyerName = value; OnPropertyChanged("BuyerName"); } }
        }

        public string BuyerAddress
        {
            get { return _buyerAddress; }
            set { if (_buyerAddress != value) { _buyerAddress = value; OnPropertyChanged("BuyerAddress"); } }
        }

        public string BuyerCity
        {
            get { return _buyerCity; }
            set { if (_buyerCity != value) { _buyerCity = value; OnPropertyChanged("BuyerCity"); } }
        }

        public string BuyerState
        {
            get { return _buyerState; }
            set { if (_buyerState != value) { _buyerState = value; OnPropertyChanged("BuyerState"); } }
        }

        public string BuyerPostCode
        {
            get { return _buyerPostCode; }
            set { if (_buyerPostCode != value) { _buyerPostCode = value; OnPropertyChanged("BuyerPostCode"); } }
        }

        /// <summary>
        /// 手机
        /// </summary>
        public string BuyerPhone
        {
            get { return _buyerPhone; }
            set { if (_buyerPhone != value) { _buyerPhone = value; OnPropertyChanged("BuyerPhone"); } }
        }

        /// <summary>
        /// 电话
        /// </summary>
        public string BuyerTelePhone
        {
            get { return _buyerTelePhone; }
            set { if (_buyerTelePhone != value) { _buyerTelePhone = value; OnPropertyChanged("BuyerTelePhone"); } }
        }

        public Country2 BuyerCountry
        {
            get { return _buyerCountry; }
            set { if (_buyerCountry != value) { _buyerCountry = value; OnPropertyChanged("BuyerCountry"); } }
        }

        /// <summary>
        /// 申报品没有重量时按此重量下单
        /// </summary>
        public double Weight
        {
            get { return _weight; }
            set { if (_weight != value) { _weight = value; OnPropertyChanged("Weight"); } }
        }

        public ReadOnlyCollection<OrderProduct> OrderProduct
        {
            get { return _orderProduct; }
            set { if (_orderProduct != value) { _orderProduct = value; OnPropertyChanged("OrderProduct"); } }
        }

        public DradeFenChannel Channel
        {
            get { return _channel; }
            set { if (_channel != value) { _channel = value; OnPropertyChanged("Channel"); } }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            // HasErrorMessage is computed from ErrorMessage, so its notification must be raised
            // here as well.
            set { if (_errorMessage != value) { _errorMessage = value; OnPropertyChanged("ErrorMessage"); OnPropertyChanged("HasErrorMessage"); } }
        }

        public bool HasErrorMessage
        {
            // A message that is only whitespace counts as no message.
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }

        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set { if (_isSubmitted != value) { _isSubmitted = value; OnPropertyChanged("IsSubmitted"); } }
        }

        /// <summary>
        /// Only the channel rule is reported, so blank receiver fields still pass this check.
        /// </summary>
        public string Error
        {
            get { return this["Channel"]; }
        }

        /// <summary>
        /// Channel is the only column with a rule. Every other column, and Channel once it is set,
        /// yields an empty string, which WPF treats as valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Channel" && this.Channel == null)
                {
                    return "请选择物流渠道";
                }
                return string.Empty;
            }
        }

        public override string ToString()
        {
            // string.Format renders a null channel name as empty text, so such an order ends with
            // a trailing space.
            return string.Format("{0} {1} {2}", Source.Number, BuyerName, Channel == null ? null : Channel.Name);
        }
    }
}
