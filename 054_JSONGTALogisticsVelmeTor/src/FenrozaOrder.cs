/*
 * Wraps a LogisticsOrder2 with editable, bindable fields for one submission: tracking number,
 * currency, channel, weight, receiver and product list. The constructor requires a source and
 * calls Reset, which copies the source's values into these fields and leaves Channel empty for the
 * caller to set. Each setter raises PropertyChanged only when the value actually changes.
 * IDataErrorInfo exposes checks on Channel and Receiver, which the submitting code reads through
 * Error before sending. Source is set only in the constructor, and results are written back to it.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.VelmeTor
{
    internal class FenrozaOrder : INotifyPropertyChanged, IDataErrorInfo
    {

        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this._propertyChanged += value;
            }
            remove
            {
                this._propertyChanged -= value;
            }
        }

        /// <summary>
        /// Raises the event for one property name; nothing happens when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public FenrozaOrder(LogisticsOrder2 source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            Source = source;
            // Receiver is created before Reset because Reset fills its fields.
            Receiver = new FenrozaReceiver();
            Reset();
        }

        /// <summary>
        /// Restores every copied field from Source and can be called again to discard edits;
        /// currency is set to USD and Channel to null each time.
        /// </summary>
        public void Reset()
        {
            // A blank earlier tracking number becomes an empty string rather than null or
            // whitespace.
            if (!string.IsNullOrWhiteSpace(Source.OldLogistics.TrackingNumber))
            {
                TrackNumber = Source.OldLogistics.TrackingNumber;
            }
            else
            {
                TrackNumber = string.Empty;
            }
            CcyCode = CurrencyCode.USD;

            Channel = null;
            Weight = Source.DeclareWeight;
            Receiver.Name = Source.Receiver.Name;
            // Phone prefers Tel and Mobile prefers Mobile, each falling back to the other: with
            // Tel blank and Mobile "123", both become "123".
            Receiver.Phone = string.IsNullOrWhiteSpace(Source.Receiver.Tel) ? Source.Receiver.Mobile : Source.Receiver.Tel;
            Receiver.Mobile = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) ? Source.Receiver.Tel : Source.Receiver.Mobile;
            Receiver.Email = Source.Receiver.Email;

            Receiver.Country = Source.Receiver.Country;
            // SourceCountry takes the country's NameCN, or an empty string when the source has no
            // country.
            Receiver.SourceCountry = Source.Receiver.Country == null ? string.Empty : Source.Receiver.Country.NameCN;
            Receiver.City = Source.Receiver.City;
            Receiver.Postcode = Source.Receiver.Postcode;
            Receiver.State = Source.Receiver.Province;
            Receiver.Street = Source.Receiver.Street;
            Receiver.Street1 = Source.Receiver.Street1;
            Receiver.Street2 = Source.Receiver.Street2;
            // When the source has no products, ContainProduct keeps its earlier value, which is
            // null right after construction.
            if (Source.Products != null && Source.Products.Count() > 0)
            {
                ContainProduct = new ObservableCollection<FenrozaOrderProduct>(Source.Products.Select<LogisticsProduct2, FenrozaOrderProduct>(p => new FenrozaOrderProduct(p)).ToArray());
            }
        }

        private double? _weight;
        public double? Weight
        {
            get { return _weight; }
            set
            {
                if (_weight != value)
                {
                    _weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        private FenrozaType _itemsType;
        public FenrozaType ItemsType
        {
            get { return _itemsType; }
            set
            {
                if (_itemsType != value)
                {
                    _itemsType = value;
                    OnPropertyChanged("ItemsType");
                }
            }
        }

        public LogisticsOrder2 Source
        {
            get;
            private set;
        }

        /// <summary>
        /// Read straight from Source, so it raises no change notification.
        /// </summary>
        public string Number
        {
            get { return Source.Number; }
        }

        private CurrencyCode _ccyCode
        {
            get;
            set;
        }

        /// <summary>
        /// 货值的币种
        /// </summary>
        public CurrencyCode CcyCode
        {
            get
            {
                return _ccyCode;
            }
            set
            {
                if (_ccyCode != value)
                {
                    _ccyCode = value;
                    OnPropertyChanged("CcyCode");
                }
            }
        }

        private string _trackNumber;
        public string TrackNumber
        {
            get
            {
                return _trackNumber;
            }
            set
            {
                if (_trackNumber != value)
                {
                    _trackNumber = value;
                    OnPropertyChanged("TrackNumber");
                }
            }
        }
        private FenrozaChannel _channel;
        /// <summary>
        /// 通道
        /// </summary>
        public FenrozaChannel Channel
        {
            get { return _channel; }
            set
            {
                if (_channel != value)
                {
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }

        public FenrozaReceiver Receiver
        {
            get;
            private set;
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage is computed from ErrorMessage, so its change is announced as
                    // well.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            get { return !string.IsNullOrWhiteSpace(ErrorMessage); }
        }

        private bool _isSubmitted = false;
        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    OnPropertyChanged("IsSubmitted");
                }
            }
        }

        /// <summary>
        /// Joins the non-empty messages from the Channel and Receiver checks with newlines; an
        /// empty result means the order may be sent.
        /// </summary>
        public string Error
        {
            get
            {
                var result = new string[] { this["Channel"],  this["Receiver"] };
                return string.Join(Environment.NewLine, result.Where(item => !string.IsNullOrEmpty(item)));
            }
        }

        /// <summary>
        /// Receiver's result is FenrozaReceiver's own Error; passing checks and unknown column
        /// names give an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Channel":
                        if (Channel == null)
                        {
                            return Properties.Resources.ChannelNotNull;
                        }
                        break;
                    case "Receiver":
                        if (Receiver == null)
                        {
                            return "收件人不能为空";
                        }
                        return this.Receiver.Error;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Reset assigns a whole new collection; the notification fires only when a different
        /// instance is assigned.
        /// </summary>
        private ObservableCollection<FenrozaOrderProduct> _containProduct;
        public ObservableCollection<FenrozaOrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set
            {
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }
    }
}
