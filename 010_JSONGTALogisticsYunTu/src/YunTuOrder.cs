/*
 * Wraps one LogisticsOrder2 as an editable, bindable shipment row. The constructor keeps the
 * source order, and reset copies receiver, shop, country and product data into properties that
 * raise PropertyChanged when they change. The indexer and Error implement IDataErrorInfo, so
 * bindings can flag empty or overlong fields. ErrorMessage and IsSubmitted carry per-row
 * submission state. Calling reset again reloads the copied fields from Source, overwriting edits
 * to them.
 */
using JSON.GTA.Logistics.YunTu.Properties;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.YunTu
{
    class YunTuOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Handlers are kept in an explicit field so it can carry NonSerialized, which keeps
        /// subscribers out of any serialized copy.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Nothing is raised when no handler is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public YunTuOrder(LogisticsOrder2 order)
        {
            // A null order is rejected up front because reset dereferences Source right away; the
            // exception names the parameter as data.
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }

            Source = order;
            reset();
        }

        public void reset()
        {
            // Reset never assigns Channelid, Reccorp, IsSubmitted or ErrorMessage, so those keep
            // whatever value they had before.
            this.Refernumb = Source.Number;
            this.ReName = Source.Receiver.Name;
            this.Billid = Source.OldLogistics.TrackingNumber;
            // Each phone field falls back to the other number when its own is blank or at most
            // four characters. For example, Mobile 123 with Tel 5551234 puts 5551234 in both
            // RecMobile and Rectel.
            this.RecMobile = string.IsNullOrWhiteSpace(Source.Receiver.Mobile)
                || Source.Receiver.Mobile.Length <= 4 ? Source.Receiver.Tel : Source.Receiver.Mobile;
            this.Rectel = string.IsNullOrWhiteSpace(Source.Receiver.Tel)
                || Source.Receiver.Tel.Length <= 4 ? Source.Receiver.Mobile : Source.Receiver.Tel;
            this.RecEmail = Source.Receiver.Email;
            this.RecPost = Source.Receiver.Postcode;
            this.Recaddr = Source.Receiver.Street;
            this.ReProvince = Source.Receiver.Province;
            this.ReCity = Source.Receiver.City;
            // An order without its own shop takes the nickname of the application's current shop.
            if (Source.CurrentShop == null)
            {
                ShopName = AppContext.CurrentShop.Nickname;
            }
            else
            {
                ShopName = Source.CurrentShop.Nickname;
            }

            // Country stays null when the code is not in Country2Collection; the "Country"
            // column check then reports it.
            this.Country = Country2Collection.Current.FirstOrDefault(p => p.Code == Source.Receiver.Country.Code);
            // The full address joins street, city, province and English country name with 、, and
            // null parts become empty. For example, street 1 Main St, city Austin, province TX and
            // no country give 1 Main St、Austin、TX、 with a trailing separator.
            List<string> addrs = new List<string>();
            addrs.Add(Source.Receiver.Street);
            addrs.Add(ReCity);
            addrs.Add(ReProvince);
            addrs.Add(Country == null ? null : Country.NameEN);
            this.Recfulladdr = string.Join("、", addrs);

            // ContainProduct is replaced only when the source has products. Otherwise it keeps its
            // previous value, which is null on first construction.
            if (Source.Products != null && Source.Products.Count() > 0)
            {
                // Each source product becomes a new OrderProduct with its own starting values, so
                // edits to the row's products change these copies, not Source.
                this.ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }

        private string _shopName;
        public string ShopName
        {
            get { return _shopName; }
            set
            {
                if (_shopName != value)
                {
                    _shopName = value;
                    OnPropertyChanged("ShopName");
                }
            }
        }

        /// <summary>
        /// Set once in the constructor; reset reads every copied value from it.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        private ObservableCollection<OrderProduct> _containProduct;
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set
            {
                // Replacing the collection raises ContainProduct. Additions and removals inside it
                // are reported by the ObservableCollection itself.
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }

        private string recMobile;
        public string RecMobile
        {
            get { return recMobile; }
            set
            {
                if (recMobile != value)
                {
                    recMobile = value;
                    OnPropertyChanged("RecMobile");
                }
            }
        }

        private string _billid;
        public string Billid
        {
            get { return _billid; }
            set
            {
                if (_billid != value)
                {
                    _billid = value;
                    OnPropertyChanged("Billid");
                }
            }
        }

        private string _refernumb;
        public string Refernumb
        {
            get { return _refernumb; }
            set
            {
                if (_refernumb != value)
                {
                    _refernumb = value;
                    OnPropertyChanged("Refernumb");
                }
            }
        }

        /// <summary>
        /// Reset does not fill this, so a new row has no channel until one is assigned.
        /// </summary>
        private Channels _channelid;
        public Channels Channelid
        {
            get { return _channelid; }
            set
            {
                if (_channelid != value)
                {
                    _channelid = value;
                    OnPropertyChanged("Channelid");
                }
            }
        }

        private string _reName;
        public string ReName
        {
            get { return _reName; }
            set
            {
                if (_reName != value)
                {
                    _reName = value;
                    OnPropertyChanged("ReName");
                }
            }
        }

        private string _recaddr;
        public string Recaddr
        {
            get { return _recaddr; }
            set
            {
                if (_recaddr != value)
                {
                    _recaddr = value;
                    OnPropertyChanged("Recaddr");
                }
            }
        }

        private string _recfulladdr;
        public string Recfulladdr
        {
            get { return _recfulladdr; }
            set
            {
                if (_recfulladdr != value)
                {
                    _recfulladdr = value;
                    OnPropertyChanged("Recfulladdr");
                }
            }
        }

        private string _rectel;
        public string Rectel
        {
            get { return _rectel; }
            set
            {
                if (_rectel != value)
                {
                    _rectel = value;
                    OnPropertyChanged("Rectel");
                }
            }
        }

        private string _reccorp;
        public string Reccorp
        {
            get { return _reccorp; }
            set
            {
                if (_reccorp != value)
                {
                    _reccorp = value;
                    OnPropertyChanged("Reccorp");
                }
            }
        }

        private string _reProvince;
        public string ReProvince
        {
            get { return _reProvince; }
            set
            {
                if (_reProvince != value)
                {
                    _reProvince = value;
                    OnPropertyChanged("ReProvince");
                }
            }
        }

        private string _reCity;
        public string ReCity
        {
            get { return _reCity; }
            set
            {
                if (_reCity != value)
                {
                    _reCity = value;
                    OnPropertyChanged("ReCity");
                }
            }
        }

        private string _recPost;
        public string RecPost
        {
            get { return _recPost; }
            set
            {
                if (_recPost != value)
                {
                    _recPost = value;
                    OnPropertyChanged("RecPost");
                }
            }
        }

        private string _recEmail;
        public string RecEmail
        {
            get { return _recEmail; }
            set
            {
                if (_recEmail != value)
                {
                    _recEmail = value;
                    OnPropertyChanged("RecEmail");
                }
            }
        }

        private Country2 _country;
        public Country2 Country
        {
            get { return _country; }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    OnPropertyChanged("Country");
                }
            }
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
                    // HasErrorMessage is computed from ErrorMessage, so its change is announced
                    // here as well.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }

        /// <summary>
        /// Bindings that validate through IDataErrorInfo call this once per column. A non-empty
        /// resource string marks that field invalid, and a column without a case returns an empty
        /// string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ReName"://收件人姓名
                        // The name must be non-blank and at most 60 characters; a 61-character
                        // name returns the length message.
                        if (string.IsNullOrWhiteSpace(this.ReName))
                        {
                            return Resources.NotNull;
                        }
                        else if (ReName.Length > 60)
                        {
                            return Resources.ContactLength;
                        }
                        break;
                    case "Country":
                        if (this.Country == null)
                        {
                            return Resources.NotNull;
                        }
                        break;
                    case "Refernumb":
                        // Only null is rejected here, so an empty reference number passes.
                        if (this.Refernumb == null)
                        {
                            return Resources.NotNull;
                        }
                        break;
                    case "Recaddr":
                        // The street address must be non-blank and at most 499 characters.
                        if (string.IsNullOrWhiteSpace(this.Recaddr))
                        {
                            return Resources.NotNull;
                        }
                        else if (Recaddr.Length > 499)
                        {
                            return Resources.RecipientAddressBeyond;
                        }
                        break;
                    default:
                        break;
                }

                // Reaching this point means the column passed its checks or has none.
                return string.Empty;
            }
        }

        public string Error
        {
            get
            {
                // Collects the non-blank messages for five columns, one per line. For example, a
                // blank name and a missing country give two lines, while an empty result means no
                // column reported an error.
                var errors = new[] { this["ReName"], this["Country"], this["Channelid"], this["Refernumb"], this["Recaddr"] }
                    .Where(e => !string.IsNullOrWhiteSpace(e));
                return string.Join(Environment.NewLine, errors);
            }
        }
    }
}
