/*
 * Wraps one LogisticsOrder2 as an editable, bindable order for the create-order window. reset
 * copies the receiver, declared weight, Chinese trade name and products from Source, which stays
 * unchanged, into properties. Each setter raises PropertyChanged only when the value really
 * changes. The IDataErrorInfo members flag only a missing Channel, so an empty Error means the
 * order can be sent, and Helper.GetRequestString reads these properties to build the request.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.HualeiSystem
{
    /// <summary>
    /// 下单窗口中可编辑的订单：Source 保持不变，reset 从它重新取值；未选渠道时不能提交。
    /// </summary>
    public class HualeiSystemOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Keeps subscribed handlers out of formatter-based serialization of this object.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private string _buyerAddress;
        private string _buyerPhone;
        private string _buyerCity;
        private string _buyerName;
        private string _buyerPostCode;
        private string _buyerState;
        private string _buyerTelePhone;
        private Country2 _buyerCountry;
        private string _sku;
        private double _weight;
        /// <summary>
        /// reset never sets this, so insurance starts at 0 until it is edited.
        /// </summary>
        private double _orderInsurance;
        private ReadOnlyCollection<OrderProduct> _orderProduct;
        /// <summary>
        /// reset leaves Channel, ErrorMessage and IsSubmitted alone, so a chosen channel and the
        /// last submit result survive a reset.
        /// </summary>
        private HualeiSystemChannel _channel;
        private string _errorMessage;
        private bool _isSubmitted;

        /// <param name="order">订单</param>
        /// <param name="type">订单所属平台</param>
        public HualeiSystemOrder(LogisticsOrder2 order, ShopType type)
        {
            if (order == null)
                throw new ArgumentNullException("order");

            this.Source = order;
            // Runs in the constructor so every property starts from Source; Source.Receiver and
            // its Country must not be null.
            this.reset();
        }

        /// <summary>
        /// 从 Source 重新取收件人、申报信息和申报品，渠道与提交结果不变
        /// </summary>
        public void reset()
        {
            this.BuyerAddress = this.Source.Receiver.Street;
            this.BuyerCity = this.Source.Receiver.City;
            this.BuyerState = this.Source.Receiver.Province;
            this.BuyerPostCode = this.Source.Receiver.Postcode;
            this.BuyerPhone = this.Source.Receiver.Mobile;
            this.BuyerTelePhone = this.Source.Receiver.Tel;
            this.BuyerName = this.Source.Receiver.Name;
            // The country is matched by code in Country2Collection.Current; when no code matches,
            // FirstOrDefault leaves BuyerCountry null.
            this.BuyerCountry = Country2Collection.Current.FirstOrDefault(p => p.Code == this.Source.Receiver.Country.Code);
            this.Weight = this.Source.DeclareWeight;
            this.Skus = this.Source.TradeNameCN;
            // A null Products list becomes an empty collection, so OrderProduct is never null
            // after reset. Each call builds new OrderProduct objects, so edits made to the
            // previous ones are dropped.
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
            // Handlers are raised only when at least one is subscribed.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public LogisticsOrder2 Source { get; private set; }

        public string BuyerAddress
        {
            get { return _buyerAddress; }
            // String != compares text, so assigning equal text raises no event.
            set { if (_buyerAddress != value) { _buyerAddress = value; OnPropertyChanged("BuyerAddress"); } }
        }

        public string BuyerPhone
        {
            get { return _buyerPhone; }
            set { if (_buyerPhone != value) { _buyerPhone = value; OnPropertyChanged("BuyerPhone"); } }
        }

        public string BuyerCity
        {
            get { return _buyerCity; }
            set { if (_buyerCity != value) { _buyerCity = value; OnPropertyChanged("BuyerCity"); } }
        }

        public string BuyerName
        {
            get { return _buyerName; }
            set { if (_buyerName != value) { _buyerName = value; OnPropertyChanged("BuyerName"); } }
        }

        public string BuyerPostCode
        {
            get { return _buyerPostCode; }
            set { if (_buyerPostCode != value) { _buyerPostCode = value; OnPropertyChanged("BuyerPostCode"); } }
        }

        public string BuyerState
        {
            get { return _buyerState; }
            set { if (_buyerState != value) { _buyerState = value; OnPropertyChanged("BuyerState"); } }
        }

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
        /// 中文申报名
        /// </summary>
        public string Skus
        {
            get { return _sku; }
            set { if (_sku != value) { _sku = value; OnPropertyChanged("Skus"); } }
        }

        /// <summary>
        /// 申报品没有重量时按此重量下单
        /// </summary>
        public double Weight
        {
            get { return _weight; }
            // Compared as exact doubles, so any change in value raises the event.
            set { if (_weight != value) { _weight = value; OnPropertyChanged("Weight"); } }
        }

        /// <summary>
        /// 保险金额
        /// </summary>
        public double OrderInsurance
        {
            get { return _orderInsurance; }
            set { if (_orderInsurance != value) { _orderInsurance = value; OnPropertyChanged("OrderInsurance"); } }
        }

        public ReadOnlyCollection<OrderProduct> OrderProduct
        {
            get { return _orderProduct; }
            // Compared by reference, so a new collection with the same items still raises the
            // event.
            set { if (_orderProduct != value) { _orderProduct = value; OnPropertyChanged("OrderProduct"); } }
        }

        public string CustomerInvoiceCode
        {
            // Read from Source on every access, so it cannot be edited here; it is sent as
            // order_customerinvoicecode.
            get { return this.Source.Number; }
        }

        public HualeiSystemChannel Channel
        {
            get { return _channel; }
            set { if (_channel != value) { _channel = value; OnPropertyChanged("Channel"); } }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            // HasErrorMessage is computed from this value and has no setter, so its change is
            // raised here.
            set { if (_errorMessage != value) { _errorMessage = value; OnPropertyChanged("ErrorMessage"); OnPropertyChanged("HasErrorMessage"); } }
        }

        public bool HasErrorMessage
        {
            // A message that is only whitespace counts as no error.
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }

        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set { if (_isSubmitted != value) { _isSubmitted = value; OnPropertyChanged("IsSubmitted"); } }
        }

        public string Error
        {
            // Repeats the Channel check, so the whole order is invalid exactly when no channel is
            // chosen.
            get { return this["Channel"]; }
        }

        public string this[string columnName]
        {
            get
            {
                // Every other column name, and Channel once it is set, returns an empty string,
                // which means valid.
                if (columnName == "Channel" && this.Channel == null)
                {
                    return Properties.Resources.InvoiceChannel;
                }
                return string.Empty;
            }
        }
    }
}
