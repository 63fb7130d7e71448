/*
 * Holds one logistics order as an editable, bindable copy. The constructor stores the source order
 * and calls Reset, which copies receiver, address, contact, remark and old tracking number into
 * the properties and wraps each source product in an OrderProduct. Each setter raises
 * PropertyChanged only when its value changes, and ErrorMessage also drives HasErrorMessage.
 * Validation through IDataErrorInfo covers receiver name, city, postcode and province. EMSKIND and
 * IsSubmitted are left for the caller to set.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.Logistics.BRATALIX.Properties;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.BRATALIX
{
    /// <summary>
    /// 订单
    /// </summary>
    public class BRATALIXOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no listener is attached, which is the case while the constructor runs
        /// Reset.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region 构造
        /// <summary>
        /// Throws ArgumentNullException for a null order. Otherwise the properties are filled from
        /// it at once through Reset.
        /// </summary>
        public BRATALIXOrder(LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }

            this.Source = order;
            this.Reset();
        }
        #endregion

        #region 方法
        /// <summary>
        /// Overwrites every copied field from Source, so calling it again discards edits.
        /// Source.Receiver, its Country and Source.OldLogistics must be non-null, or a
        /// NullReferenceException is thrown. Rcountry becomes the entry in
        /// Country2Collection.Current whose Code matches, or null when none does.
        /// </summary>
        public void Reset()
        {
            this.NUM = Source.Number;
            this.Receiver = Source.Receiver.Name;
            this.Rcountry = (from p in Country2Collection.Current
                              where p.Code == Source.Receiver.Country.Code
                              select p).FirstOrDefault();
            this.Street1 = Source.Receiver.Street1;
            this.Street2 = Source.Receiver.Street2;
            this.RPhone = Source.Receiver.Mobile;
            this.RCity = Source.Receiver.City;
            this.RProvince = Source.Receiver.Province;
            this.REmail = Source.Receiver.Email;
            this.RPostCode = Source.Receiver.Postcode;
            this.RSMS = Source.Receiver.Tel;
            this.Memo = Source.Remark;
            this.TrackingNumber = Source.OldLogistics.TrackingNumber;
            // ContainProducts is replaced only when the source has products. With a null or empty
            // list the previous collection stays, which is null on first construction.
            if(Source.Products != null && Source.Products.Count>0)
            {
                // Each product is wrapped in a new OrderProduct that copies its values, so edits
                // change the copies and not the source products.
                this.ContainProducts = new ObservableCollection<OrderProduct>((from P in Source.Products select new OrderProduct(P)).ToArray());
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// The order this instance was built from. Reset reads from it, and no property here writes
        /// back into it.
        /// </summary>
        public LogisticsOrder2 Source { get; set; }

        /// <summary>
        /// Null until Reset finds at least one source product.
        /// </summary>
        private ObservableCollection<OrderProduct> _containProducts = null;
        public ObservableCollection<OrderProduct> ContainProducts
        {
            get
            {
                return _containProducts;
            }
            set
            {
                // The collection, EMSKIND and Rcountry setters compare by reference, so assigning
                // a different instance with equal contents still raises a change.
                if (object.ReferenceEquals(_containProducts, value) == false)
                {
                    _containProducts = value;
                    OnPropertyChanged("ContainProducts");
                }
            }
        }

        private string _trackingNumber;
        public string TrackingNumber
        {
            get { return _trackingNumber; }
            set
            {
                // The string setters compare by value, so reassigning equal text raises nothing.
                if (_trackingNumber != value)
                {
                    _trackingNumber = value;
                    OnPropertyChanged("TrackingNumber");
                }
            }
        }

        private string _num;
        public string NUM
        {
            get { return _num; }
            set
            {
                if (_num != value)
                {
                    _num = value;
                    OnPropertyChanged("NUM");
                }
            }
        }

        private MyType _emskind;
        public MyType EMSKIND
        {
            get { return _emskind; }
            set
            {
                if (object.ReferenceEquals(_emskind, value) == false)
                {
                    _emskind = value;
                    OnPropertyChanged("EMSKIND");
                }
            }
        }

        private string _receiver;
        public string Receiver
        {
            get { return _receiver; }
            set
            {
                if (_receiver != value)
                {
                    _receiver = value;
                    OnPropertyChanged("Receiver");
                }
            }
        }

        private Country2 _rcountry;
        public Country2 Rcountry
        {
            get { return _rcountry; }
            set
            {
                if (object.ReferenceEquals(_rcountry, value) == false)
                {
                    _rcountry = value;
                    OnPropertyChanged("Rcountry");
                }
            }
        }

        private string _street1;
        public string Street1
        {
            get { return _street1; }
            set
            {
                if (_street1 != value)
                {
                    _street1 = value;
                    OnPropertyChanged("Street1");
                }
            }
        }

        private string _street2;
        public string Street2
        {
            get { return _street2; }
            set
            {
                if (_street2 != value)
                {
                    _street2 = value;
                    OnPropertyChanged("Street2");
                }
            }
        }

        private string _rsms;
        public string RSMS
        {
            get { return _rsms; }
            set
            {
                if (_rsms != value)
                {
                    _rsms = value;
                    OnPropertyChanged("RSMS");
                }
            }
        }

        private string _rphone;
        public string RPhone
        {
            get { return _rphone; }
            set
            {
                if (_rphone != value)
                {
                    _rphone = value;
                    OnPropertyChanged("RPhone");
                }
            }
        }

        private string _rPostCode;
        public string RPostCode
        {
            get { return _rPostCode; }
            set
            {
                if (_rPostCode != value)
                {
                    _rPostCode = value;
                    OnPropertyChanged("RPostCode");
                }
            }
        }

        private string _rCity;
        public string RCity
        {
            get { return _rCity; }
            set
            {
                if (_rCity != value)
                {
                    _rCity = value;
                    OnPropertyChanged("RCity");
                }
            }
        }

        private string _rProvince;
        public string RProvince
        {
            get { return _rProvince; }
            set
            {
                if (_rProvince != value)
                {
                    _rProvince = value;
                    OnPropertyChanged("RProvince");
                }
            }
        }

        private string _rEmail;
        public string REmail
        {
            get { return _rEmail; }
            set
            {
                if (_rEmail != value)
                {
                    _rEmail = value;
                    OnPropertyChanged("REmail");
                }
            }
        }

        private string _memo;
        public string Memo
        {
            get { return _memo; }
            set
            {
                if (_memo != value)
                {
                    _memo = value;
                    OnPropertyChanged("Memo");
                }
            }
        }


        private bool _isSubmitted = false;

        /// <summary>
        /// Reset does not touch this flag; it changes only when assigned from outside.
        /// </summary>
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

        private bool _hasErrorMessage = false;
        /// <summary>
        /// The setter is private, so this changes only through ErrorMessage and always matches it.
        /// </summary>
        public bool HasErrorMessage
        {
            get { return _hasErrorMessage; }
            private set
            {
                if (_hasErrorMessage != value)
                {
                    _hasErrorMessage = value;
                    OnPropertyChanged("HasErrorMessage");
                }
            }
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

                    // Whitespace-only text counts as no error. HasErrorMessage is updated and
                    // notified before ErrorMessage itself.
                    HasErrorMessage = !string.IsNullOrWhiteSpace(value);
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs the four column checks through the indexer and joins the non-blank messages with
        /// newlines. Returns an empty string when all pass; for example, a blank Receiver and a
        /// blank RCity give NotNull, a newline, then NotNull.
        /// </summary>
        public string Error
        {
            get
            {
                string[] properties = new string[] { 
                    this["Receiver"],
                    this["RCity"], 
                    this["RPostCode"], 
                    this["RProvince"]
                };
                return string.Join(Environment.NewLine, properties.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// Returns a message for the named column, or an empty string. Columns not listed here,
        /// such as Street1 or RPhone, are never flagged.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Receiver":
                        // Blank is checked before length, so a null or whitespace name yields
                        // NotNull rather than Overlength. A 64-character name returns Overlength.
                        if (string.IsNullOrWhiteSpace(this.Receiver)) return Resources.NotNull;
                        if (this.Receiver.Length > 63) return Resources.Overlength;
                        break;

                    case "RCity":
                        // City has only a presence check, with no length limit.
                        if (string.IsNullOrWhiteSpace(this.RCity)) return Resources.NotNull;
                        break;

                    case "RPostCode":
                        if (string.IsNullOrWhiteSpace(this.RPostCode)) return Resources.NotNull;
                        // Postcodes may have up to 15 characters; a 16-character code such as
                        // 1234567890123456 returns Overlength.
                        if (this.RPostCode.Length > 15) return Resources.Overlength;
                        break;

                    case "RProvince":
                        if (string.IsNullOrWhiteSpace(this.RProvince)) return Resources.NotNull;
                        // Province has the same 63-character limit as the receiver name.
                        if (this.RProvince.Length > 63) return Resources.Overlength;
                        break;
                }

                return string.Empty;
            }
        }

    }
}
