/*
 * Wraps one LogisticsOrder2 as an editable, bindable order for the Calrevia submission dialog. The
 * constructor keeps the source order and calls Reset, which copies receiver, declaration,
 * trade-name and product data into change-notifying properties; submit in CalreviaLogistics later
 * reads those properties and writes back IsSubmitted and ErrorMessage. Every setter raises
 * PropertyChanged only when the value actually changes. IDataErrorInfo validation requires
 * Contact, TradeNameEn and TradeNameCn to be non-blank.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.Logistics.Calrevia.Properties;

namespace JSON.GTA.Logistics.Calrevia
{
    public  class CalreviaOrder : INotifyPropertyChanged, IDataErrorInfo
    {



        #region Field
        /// <summary>
        /// Backing delegate for the explicitly implemented PropertyChanged event, marked to be left
        /// out of serialization.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private ObservableCollection<OrderProduct> _containProduct;
        private string tel;
        private string trackNum;
        private string channel;
        private string city;
        private string country;
        private string contact;
        private double declareAmount;
        private double declareWeight;
        private string email;
        private string remark;
        private string id;
        private string phone;
        private string postCode;
        private string province;
        private string street;
        private string tradeNameCn;
        private string tradeNameEn;
        private string _errorMessage;
        private bool _isSubmitted;

        #endregion
        #region Propertie

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// With no subscribers the delegate is null and nothing is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// Assigned only in the constructor; Reset reads from it each time it runs.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// The setter compares references, so only replacing the whole collection raises a
        /// notification; adding or removing items inside it does not.
        /// </summary>
        public ObservableCollection<OrderProduct> ContainProduct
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


        public CalreviaOrder(LogisticsOrder2 order)
        {
            // A null order is rejected before Reset dereferences it; the exception reports the
            // parameter name "data".
            if (order == null) throw new ArgumentNullException("data");
            Source = order;
            Reset();
        }

        /// <summary>
        /// Overwrites any edits with fresh copies of the source data. ErrorMessage, IsSubmitted and
        /// Channel are left unchanged.
        /// </summary>
        public void Reset()
        {
            City = Source.Receiver.City;
            // Stores the country's code, not the country object.
            Country = Source.Receiver.Country.Code;
            Contact = Source.Receiver.Name;
            DeclareAmount = Source.DeclareValue;
            // A zero source weight becomes 0.2, so 0 gives 0.2 and 1.5 stays 1.5; the source order
            // itself keeps 0.
            DeclareWeight = Source.DeclareWeight == 0 ? 0.2 : Source.DeclareWeight;
            Email = Source.Receiver.Email;
            Id = Source.Number;
            Remark = Source.Remark;
            Street = Source.Receiver.Street;
            // The existing tracking number is later sent as the order id and tracking number on
            // submit.
            TrackNum = Source.OldLogistics.TrackingNumber;
            Tel = Source.Receiver.Tel;
            Phone = Source.Receiver.Mobile;
            Province = Source.Receiver.Province;
            PostCode = Source.Receiver.Postcode;
            TradeNameEn = Source.TradeName;
            TradeNameCn = Source.TradeNameCN;
            // With no products, ContainProduct keeps its earlier value: null on first
            // construction, or the previous list on a later Reset.
            if (Source.Products != null && Source.Products.Count() > 0)
            {
                ContainProduct = new ObservableCollection<OrderProduct>(
                    Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }


        /// <summary>
        /// String setters here compare with ordinal value equality, so assigning an equal string
        /// raises nothing.
        /// </summary>
        public string Tel
        {
            get
            {
                return tel;
            }
            set
            {
                if (tel != value)
                {
                    tel = value;
                    OnPropertyChanged("Tel");
                }
            }
        }


        public string TrackNum
        {
            get
            {
                return trackNum;
            }
            set
            {
                if (trackNum != value)
                {
                    trackNum = value;
                    OnPropertyChanged("TrackNum");
                }
            }
        }


        /// <summary>
        /// Reset does not set this value, and submit takes the shipping way from the source order's
        /// channel instead.
        /// </summary>
        public string Channel
        {
            get
            {
                return channel;
            }
            set
            {
                if (channel != value)
                {
                    channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }


        public string City
        {
            get
            {
                return city;
            }
            set
            {
                if (city != value)
                {
                    city = value;
                    OnPropertyChanged("City");
                }
            }
        }


        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                if (country != value)
                {
                    country = value;
                    OnPropertyChanged("Country");
                }
            }
        }


        public string Contact
        {
            get
            {
                return contact;
            }
            set
            {
                if (contact != value)
                {
                    contact = value;
                    OnPropertyChanged("Contact");
                }
            }
        }


        /// <summary>
        /// The double comparison is exact, so any difference, however small, raises a notification.
        /// </summary>
        public double DeclareAmount
        {
            get
            {
                return declareAmount;
            }
            set
            {
                if (declareAmount != value)
                {
                    declareAmount = value;
                    OnPropertyChanged("DeclareAmount");
                }
            }
        }


        /// <summary>
        /// Holds the value after Reset's zero-to-0.2 substitution, and submit sends it as the
        /// declared weight.
        /// </summary>
        public double DeclareWeight
        {
            get
            {
                return declareWeight;
            }
            set
            {
                if (declareWeight != value)
                {
                    declareWeight = value;
                    OnPropertyChanged("DeclareWeight");
                }
            }
        }


        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                if (email != value)
                {
                    email = value;
                    OnPropertyChanged("Email");
                }
            }
        }


        public string Remark
        {
            get
            {
                return remark;
            }
            set
            {
                if (remark != value)
                {
                    remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }


        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                if (id != value)
                {
                    id = value;
                    OnPropertyChanged("Id");
                }
            }
        }


        public string Phone
        {
            get
            {
                return phone;
            }
            set
            {
                if (phone != value)
                {
                    phone = value;
                    OnPropertyChanged("Phone");
                }
            }
        }


        public string PostCode
        {
            get
            {
                return postCode;
            }
            set
            {
                if (postCode != value)
                {
                    postCode = value;
                    OnPropertyChanged("PostCode");
                }
            }
        }


        public string Province
        {
            get
            {
                return province;
            }
            set
            {
                if (province != value)
                {
                    province = value;
                    OnPropertyChanged("Province");
                }
            }
        }


        public string Street
        {
            get
            {
                return street;
            }
            set
            {
                if (street != value)
                {
                    street = value;
                    OnPropertyChanged("Street");
                }
            }
        }


        public string TradeNameCn
        {
            get
            {
                return tradeNameCn;
            }
            set
            {
                if (tradeNameCn != value)
                {
                    tradeNameCn = value;
                    OnPropertyChanged("TradeNameCn");
                }
            }
        }


        public string TradeNameEn
        {
            get
            {
                return tradeNameEn;
            }
            set
            {
                if (tradeNameEn != value)
                {
                    tradeNameEn = value;
                    OnPropertyChanged("TradeNameEn");
                }
            }
        }

        /// <summary>
        /// HasErrorMessage is also raised because it is derived from this value and has no setter
        /// of its own.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        /// <summary>
        /// A message of only whitespace counts as no error.
        /// </summary>
        public bool HasErrorMessage
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }

        /// <summary>
        /// Set by submit after the service accepts the order; submit checks it first to avoid
        /// sending twice.
        /// </summary>
        public bool IsSubmitted
        {
            get
            {
                return _isSubmitted;
            }
            set
            {
                if(_isSubmitted!=value)
                {
                    _isSubmitted = value;
                    OnPropertyChanged("IsSubmitted");
                }
            }
        }

        /// <summary>
        /// Joins the non-empty messages for the three validated columns, one per line. For example,
        /// an empty Contact and a whitespace TradeNameCn give two lines of Resources.NotNull; all
        /// three valid gives an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                string[] props ={
                                    this["Contact"],
                                    this["TradeNameEn"],
                                    this["TradeNameCn"]
                                };

                return string.Join(Environment.NewLine,
                            props.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Only Contact, TradeNameEn and TradeNameCn are validated; any other column name, and any
        /// valid value, yield an empty string, which bindings treat as no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Contact":
                        if (string.IsNullOrWhiteSpace(Contact))
                            return Resources.NotNull;
                        break;
                    case "TradeNameEn":
                        if (string.IsNullOrWhiteSpace(TradeNameEn))
                            return Resources.NotNull;
                        break;
                    case "TradeNameCn":
                        if (string.IsNullOrWhiteSpace(TradeNameCn))
                            return Resources.NotNull;
                        break;
                }

                return string.Empty;
            }
        }

        #endregion
    }
}
