/*
 * Editable view model for one outgoing order. It wraps a LogisticsOrder2 and copies receiver,
 * reference and product data into properties that raise change notifications. reset fills those
 * properties from Source and can be called again to discard edits. Fields it does not touch, such
 * as Channelid, Reccorp, the four MyTypes choices, IsSubmitted and ErrorMessage, keep their
 * values. IDataErrorInfo checks five required fields, and Error joins their messages for a
 * whole-order check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.Logistics.ShunYouNew.Properties;
namespace JSON.GTA.Logistics.ShunYouNew
{
    class ShunYouOrder:INotifyPropertyChanged,IDataErrorInfo
    {
        public ShunYouOrder(LogisticsOrder2 order)
        {
            // Source is required, because reset dereferences it and its Receiver right away.
            if (order == null)
                throw new ArgumentNullException("data");
            Source = order;
            reset();
        }
        /// <summary>
        /// Precondition: Source.Receiver with its Name, Street and Country, and
        /// Source.OldLogistics, must all be non-null, since each is dereferenced here.
        /// </summary>
        public void reset()
        {
            Refernumb = Source.Number;
            // Ampersands in the name and in Recaddr are replaced by spaces, as in the OrderProduct
            // constructor.
            ReName = Source.Receiver.Name.Replace("&", " ");
            Billid = Source.OldLogistics.TrackingNumber;
            // Phone fallback: a tel that is blank or 4 characters or shorter is replaced by the
            // mobile, and RecMobile below does the reverse. Example: Tel "123" and Mobile
            // "5551234" give "5551234" for both fields.
            Rectel = string.IsNullOrWhiteSpace(Source.Receiver.Tel) || Source.Receiver.Tel.Length <= 4 ? Source.Receiver.Mobile: Source.Receiver.Tel;
            // If both numbers are blank or short, each field simply takes the other's value, so
            // neither is filtered out.
            RecMobile = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) || Source.Receiver.Mobile.Length <= 4 ? Source.Receiver.Tel : Source.Receiver.Mobile;
            // Email, postcode, province and city are copied unchanged, nulls included.
            RecEmail = Source.Receiver.Email;
            RecPost = Source.Receiver.Postcode;
            Recaddr = Source.Receiver.Street.Replace("&", " ");
            ReProvince = Source.Receiver.Province;
            ReCity = Source.Receiver.City;
            // The receiver's country code is looked up in Country2Collection.Current and the
            // match's code is stored; a code not in the collection makes FirstOrDefault return
            // null, and the .Code access then throws.
            Country = Country2Collection.Current.FirstOrDefault(p => p.Code == Source.Receiver.Country.Code).Code;
            // The full address joins the raw street (ampersands kept), city, province and English
            // country name with the Chinese enumeration comma. Example: "1 Main St", "Leeds",
            // "West Yorkshire", "United Kingdom" gives "1 Main St、Leeds、West Yorkshire、United
            // Kingdom". A null city or province becomes an empty segment.
            var addrList = new List<string>();
            addrList.Add(Source.Receiver.Street);
            addrList.Add(ReCity);
            addrList.Add(ReProvince);
            addrList.Add(Source.Receiver.Country.NameEN);
            Recfulladdr = string.Join("、", addrList);
            // Products are wrapped only when there is at least one; otherwise ContainProduct keeps
            // its previous value, which is null after first construction.
            if (Source.Products != null && Source.Products.Count() > 0)
            {
                ContainProduct =
                    new ObservableCollection<OrderProduct>(
                        Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }
        /// <summary>
        /// Subscriber list for PropertyChanged, managed through the explicit add and remove
        /// accessors.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged for the given name when any handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The wrapped order, set once in the constructor and read again by every reset call.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        //包裹里商品
        private ObservableCollection<OrderProduct> _containProduct;
        /// <summary>
        /// 包裹里商品
        /// </summary>
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set
            {
                // Only replacing the whole collection goes through this setter; adding or removing
                // items inside it does not.
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }

        //收件人手机
        private string recMobile;

        /// <summary>
        /// 收件人手机
        /// </summary>
        public string RecMobile
        {
            get { return recMobile; }
            set
            {
                // Every setter in this class compares first, so reassigning an equal value raises
                // nothing.
                if (recMobile != value)
                {
                    recMobile = value;
                    OnPropertyChanged("RecMobile");
                }
            }
        }

        private string _billid;
        /// <summary>
        /// Filled by reset from the previous logistics record's tracking number.
        /// </summary>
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

        //客户订单号
        private string _refernumb;
        /// <summary>
        /// 客户订单号
        /// </summary>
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

        //渠道
        private Channels _channelid;

        /// <summary>
        /// Not set by reset; it keeps whatever the view assigns.
        /// </summary>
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

        //收件人姓名
        private string _reName;
        /// <summary>
        /// 收件人姓名
        /// </summary>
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

        //收件人地址1
        private string _recaddr;
        /// <summary>
        /// 收件人地址
        /// </summary>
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

        //收件人完整地址
        private string _recfulladdr;
        /// <summary>
        /// 收件人完整地址
        /// </summary>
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

        //收件人电话
        private string _rectel;
        /// <summary>
        /// 收件人电话
        /// </summary>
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

        //收件人公司
        private string _reccorp;
        /// <summary>
        /// 收件人公司
        /// </summary>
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

        //收件人省
        private string _reProvince;
        /// <summary>
        /// 收件人省
        /// </summary>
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

        //收件人市
        private string _reCity;
        /// <summary>
        /// 收件人市
        /// </summary>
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

        //收件人邮编
        private string _recPost;
        /// <summary>
        /// 收件人邮编
        /// </summary>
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

        //邮件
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

        //目的国二字码
        private string _country;
        /// <summary>
        /// 目的国二字码
        /// </summary>
        public string Country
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
        //货物类型
        private MyTypes _package;

        /// <summary>
        /// The four MyTypes choices are compared by reference, so only a different instance
        /// notifies; reset leaves them untouched.
        /// </summary>
        public MyTypes Package
        {
            get { return _package; }
            set
            {
                if (_package != value)
                {
                    _package = value;
                    OnPropertyChanged("Package");
                }
            }
        }

        //货物类型
        private MyTypes _battery;

        public MyTypes Battery
        {
            get { return _battery; }
            set
            {
                if (_battery != value)
                {
                    _battery = value;
                    OnPropertyChanged("Battery");
                }
            }
        }

        //货物类型
        private MyTypes _powders;

        public MyTypes Powders
        {
            get { return _powders; }
            set
            {
                if (_powders != value)
                {
                    _powders = value;
                    OnPropertyChanged("Powders");
                }
            }
        }

        //货物类型
        private MyTypes _food;

        public MyTypes Food
        {
            get { return _food; }
            set
            {
                if (_food != value)
                {
                    _food = value;
                    OnPropertyChanged("Food");
                }
            }
        }

        //是否已经提交
        private bool _isSubmitted;

        /// <summary>
        /// Set only from outside this class; reset does not clear it.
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

        //消息
        private string _errorMessage;

        /// <summary>
        /// Changing the message notifies both ErrorMessage and HasErrorMessage, because the latter
        /// is computed from it and has no setter of its own.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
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
        /// True when the message has any non-whitespace character.
        /// </summary>
        public bool HasErrorMessage
        {
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }

        /// <summary>
        /// Per-property rules used by bindings: ReName and Recaddr must be non-blank and within
        /// their length limits, while Country, Channelid and Refernumb must be non-null. Any other
        /// name returns an empty string, which means valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ReName":
                        //收件人联系人姓名，必填
                        if (string.IsNullOrWhiteSpace(this.ReName))
                            return Resources.NotNull;
                        // A name of 61 or more characters fails with the contact-length message; a
                        // name of exactly 60 passes.
                        if (this.ReName.Length > 60)
                            return Resources.ContactLength;
                        break;
                    // Only null fails, so an empty country string passes this check.
                    case "Country":
                        //目的国二字码，必填
                        if (this.Country == null)
                            return Resources.NotNull;
                        break;
                    case "Channelid":
                        //渠道ID
                        if (this.Channelid == null)
                            return Resources.NotNull;
                        break;
                    // Only null fails here as well.
                    case "Refernumb":
                        //客户订单号
                        if (this.Refernumb == null)
                            return Resources.NotNull;
                        break;
                    case "Recaddr":
                        //收件人地址，必填
                        if (string.IsNullOrWhiteSpace(this.Recaddr))
                            return Resources.NotNull;
                        // Addresses of up to 499 characters pass; 500 or more get the
                        // address-too-long message.
                        if (this.Recaddr.Length > 499)
                            return Resources.RecipientAddressBeyond;
                        break;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Joins the five field messages with newlines and skips empty ones; an empty result means
        /// the order passes. Example: a blank ReName and a null Channelid give two lines of the
        /// not-null message.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new[]
                {
                    this["ReName"],
                    this["Country"],
                    this["Channelid"],
                    this["Refernumb"],
                    this["Recaddr"]
                };

                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
    }
}
