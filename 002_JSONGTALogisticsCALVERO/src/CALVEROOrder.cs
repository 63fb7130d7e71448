/*
 * Wraps one LogisticsOrder2 as an editable, bindable row. The constructor stores the source order
 * and calls reset, which copies the receiver's address and contacts, declared weight and value,
 * quantity, trade names, old tracking number and remark into properties. The field-backed setters
 * raise PropertyChanged only when the value differs, so bound views refresh without echo loops;
 * ErrorMessage also raises HasErrorMessage. IDataErrorInfo validation only requires that a channel
 * has been chosen.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.CALVERO
{
    internal class CALVEROOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        private string displayText;
        /// <summary>
        /// Backing delegate for PropertyChanged: the explicit add/remove accessors combine into and
        /// remove from it, and OnPropertyChanged invokes it.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private string _remark;
        private string _buyerID;
        private string _buyerAddress;
        private string _buyerPhone;
        private string _buyerCity;
        private string _buyerName;
        private string _buyerPostCode;
        private string _buyerState;
        private string _buyerTelePhone;
        private Country2 _buyerCountry;
        private string _customerID;
        private string _customerUserID;
        private double? _invoiceAmount;
        private int _invoicePcs;
        private string _invoiceTitle;
        private double? _invoiceWeight;
        private string _sku;
        private ReadOnlyCollection<OrderProduct> _orderProduct;
        private string _order_ID;
        private string _serveInvoiceCode;
        private CALVEROChannel _channel;
        private string _epcode;
        /// <summary>
        /// Unlike InvoiceWeight this weight is not nullable; reset starts both from
        /// Source.DeclareWeight, after which they can be edited separately.
        /// </summary>
        private double _weight;
        private string _errorMessage;
        private bool _isSubmitted;

        public CALVEROOrder(LogisticsOrder2 order)
        {
            // A null order is rejected up front because reset and CustomerInvoiceCode read Source
            // without further checks.
            if (order == null)
                throw new ArgumentNullException("data");

            // Source has to be assigned before reset runs, because reset reads every initial value
            // from it.
            this.Source = order;
            this.reset();
        }

        /// <summary>
        /// Overwrites the editable properties with values from Source, discarding edits made in the
        /// dialog; each assignment goes through its setter and raises PropertyChanged where the
        /// value changes. Members not mapped here, such as BuyerID, CustomerID, Channel,
        /// ServeInvoiceCode, ErrorMessage and IsSubmitted, keep what they held.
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

            // Matches the country by code in Country2Collection.Current; when no entry matches,
            // FirstOrDefault leaves BuyerCountry null instead of throwing.
            this.BuyerCountry = Country2Collection.Current.FirstOrDefault(p => p.Code == this.Source.Receiver.Country.Code);

            this.Weight = this.Source.DeclareWeight;
            this.InvoiceAmount = this.Source.DeclareValue;
            this.InvoicePcs = this.Source.Quantity;
            this.InvoiceTitle = this.Source.TradeName;
            this.InvoiceWeight = this.Source.DeclareWeight;
            this.Skus = this.Source.TradeNameCN;
            this.Epcode = this.Source.OldLogistics.TrackingNumber;
            this.Remark = this.Source.Remark;
            // Appends one "SkuCode SkuProperties/" segment per product. For example, products A1
            // with red and B2 with blue, starting from a null DisplayText, give "A1 red/B2 blue/",
            // since null concatenates as empty.
            foreach (var i in this.Source.Products)
            {
                this.DisplayText += i.SkuCode + " " + i.SkuProperties + "/";
            }
        }

        public string DisplayText
        {
            get { return displayText; }
            // This change check, repeated in the setters below, keeps a binding that writes back
            // an identical value from raising another notification.
            set { if (displayText != value) { displayText = value; OnPropertyChanged("DisplayText"); } }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises the event only when at least one handler is attached; being protected virtual,
        /// subclasses can intercept every notification.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Remark
        {
            get { return _remark; }
            set { if (_remark != value) { _remark = value; OnPropertyChanged("Remark"); } }
        }

        public string BuyerID
        {
            get { return _buyerID; }
            set { if (_buyerID != value) { _buyerID = value; OnPropertyChanged("BuyerID"); } }
        }

        public string BuyerAddress
        {
            get { return _buyerAddress; }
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

        public string CustomerID
        {
            get { return _customerID; }
            set { if (_customerID != value) { _customerID = value; OnPropertyChanged("CustomerID"); } }
        }

        public string CustomerUserID
        {
            get { return _customerUserID; }
            set { if (_customerUserID != value) { _customerUserID = value; OnPropertyChanged("CustomerUserID"); } }
        }

        public LogisticsOrder2 Source { get; private set; }

        public double? InvoiceAmount
        {
            get { return _invoiceAmount; }
            // The lifted != treats null and any number as different, so clearing the amount to
            // null still notifies.
            set { if (_invoiceAmount != value) { _invoiceAmount = value; OnPropertyChanged("InvoiceAmount"); } }
        }

        public int InvoicePcs
        {
            get { return _invoicePcs; }
            set { if (_invoicePcs != value) { _invoicePcs = value; OnPropertyChanged("InvoicePcs"); } }
        }

        public string InvoiceTitle
        {
            get { return _invoiceTitle; }
            set { if (_invoiceTitle != value) { _invoiceTitle = value; OnPropertyChanged("InvoiceTitle"); } }
        }

        public double? InvoiceWeight
        {
            get { return _invoiceWeight; }
            set { if (_invoiceWeight != value) { _invoiceWeight = value; OnPropertyChanged("InvoiceWeight"); } }
        }

        public string Skus
        {
            get { return _sku; }
            set { if (_sku != value) { _sku = value; OnPropertyChanged("Skus"); } }
        }

        public ReadOnlyCollection<OrderProduct> OrderProduct
        {
            get { return _orderProduct; }
            set { if (_orderProduct != value) { _orderProduct = value; OnPropertyChanged("OrderProduct"); } }
        }

        /// <summary>
        /// Read-only and taken straight from Source.Number, so it always matches the source order
        /// and never raises a change notification.
        /// </summary>
        public string CustomerInvoiceCode
        {
            get { return this.Source.Number; }
        }

        public string Order_ID
        {
            get { return _order_ID; }
            set { if (_order_ID != value) { _order_ID = value; OnPropertyChanged("Order_ID"); } }
        }

        public string ServeInvoiceCode
        {
            get { return _serveInvoiceCode; }
            set { if (_serveInvoiceCode != value) { _serveInvoiceCode = value; OnPropertyChanged("ServeInvoiceCode"); } }
        }

        public CALVEROChannel Channel
        {
            get { return _channel; }
            set { if (_channel != value) { _channel = value; OnPropertyChanged("Channel"); } }
        }

        public string Epcode
        {
            get { return _epcode; }
            set { if (_epcode != value) { _epcode = value; OnPropertyChanged("Epcode"); } }
        }

        public double Weight
        {
            get { return _weight; }
            set { if (_weight != value) { _weight = value; OnPropertyChanged("Weight"); } }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            // HasErrorMessage has no setter of its own, so its notification is raised here;
            // without it, bindings to HasErrorMessage would not refresh.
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

        /// <summary>
        /// The object-level error is always empty, so all validation goes through the indexer.
        /// </summary>
        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns the InvoiceChannel resource text for the Channel column while no channel is
        /// chosen. It returns an empty string for any other column, or once Channel is set, and
        /// IDataErrorInfo bindings treat that as valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Channel" && this.Channel == null)
                {
                    return JSON.GTA.Logistics.CALVERO.Properties.Resources.InvoiceChannel;
                }
                return string.Empty;
            }
        }
    }
}
