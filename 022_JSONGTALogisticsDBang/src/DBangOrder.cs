/*
 * Wraps a LogisticsOrder2 as an editable, validating order for data binding. The constructor keeps
 * the source and calls reset, which copies receiver, reference and tracking data into
 * change-notifying properties and builds an OrderProduct for each source product. Each setter
 * raises PropertyChanged only when the value changes, and ErrorMessage also notifies the computed
 * HasErrorMessage. The IDataErrorInfo indexer checks five fields, and Error joins their messages.
 * Bound fields can therefore show per-field errors, and one read of Error checks the whole order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.DBang
{
    /// <summary>
    /// 表示物流运输订单
    /// </summary>
    /// <remarks>
    /// 数据来源于第三方物流公司
    /// </remarks>
    internal class DBangOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// 通过已有的订单对象构造物流订单
        /// </summary>
        /// <param name="order">已有的订单对象（通常是本系统中的订单对象）</param>
        public DBangOrder(LogisticsOrder2 order)
        {
            // Only a null order is rejected here. reset then reads Receiver, its Name, Street and
            // Country, and OldLogistics without checks, so all of these must be present.
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            // Source keeps the original order so that reset can restore values from it later.
            this.Source = order;
            reset();
        }
        /// <summary>
        /// 重置属性值
        /// </summary>
        public void reset()
        {
            // Calling reset again discards edits by copying the source values back. ContainProduct
            // is replaced only when the source has products; otherwise it keeps its current value,
            // which is null right after construction.
            this.Refernumb = Source.Number;
            // Any '&' in the receiver name and street is replaced by a space.
            this.ReName = Source.Receiver.Name.Replace('&', ' ');
            this.Billid = Source.OldLogistics.TrackingNumber;
            // Phone and mobile fall back to each other. With Tel blank and Mobile "555-0100", both
            // Rectel and RecMobile become "555-0100"; if both are blank, both stay blank.
            if (string.IsNullOrWhiteSpace(Source.Receiver.Tel))
                this.Rectel = Source.Receiver.Mobile;
            else
                this.Rectel = Source.Receiver.Tel;
            if (string.IsNullOrWhiteSpace(Source.Receiver.Mobile))
                this.RecMobile = Source.Receiver.Tel;
            else
                this.RecMobile = Source.Receiver.Mobile;
            this.RecEmail = Source.Receiver.Email;
            this.RecPost = Source.Receiver.Postcode;
            this.Recaddr = Source.Receiver.Street.Replace('&', ' ');
            this.ReProvince = Source.Receiver.Province;
            this.ReCity = Source.Receiver.City;
            // Left null if the receiver's country code is not in Country2Collection.
            this.Country = Country2Collection.Current.Where(p => p.Code == Source.Receiver.Country.Code).Select(p => p.Code).FirstOrDefault();
            // Joins the unaltered street, city, province and English country name with '、', for
            // example "1 Main St、Springfield、IL、United States". A null part still takes its slot
            // as an empty string.
            List<string> address = new List<string>();
            address.Add(Source.Receiver.Street);
            address.Add(this.ReCity);
            address.Add(this.ReProvince);
            address.Add(Source.Receiver.Country.NameEN);
            this.Recfulladdr = string.Join("、", address);
            if (this.Source.Products != null && this.Source.Products.Count() > 0)
            {
                // Each source product is copied into a new OrderProduct, so editing a line does
                // not change Source.Products.
                this.ContainProduct = new ObservableCollection<OrderProduct>(this.Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }

        #region INotifyPropertyChanged 成员

        /// <summary>
        /// NonSerialized keeps subscribed handlers out of binary serialization of the order.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Handlers are kept in the private field above so that OnPropertyChanged can invoke them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// 获取或设置订单内容
        /// </summary>
        ///<remarks>此属性中的内容来源于数据采集中间件，物流模块使用此属性时应将其转化为第三方物流公司需要的订单类型。</remarks>
        public LogisticsOrder2 Source { get; private set; }
        private ObservableCollection<OrderProduct> _containProduct;
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get
            {
                return this._containProduct;
            }
            set
            {
                // The collection is compared by reference, so assigning a new collection with the
                // same items still notifies.
                if (this._containProduct != value)
                {
                    this._containProduct = value;
                    this.OnPropertyChanged("ContainProduct");
                }
            }
        }
        #region 属性
        private string recMobile;
        public string RecMobile
        {
            get { return this.recMobile; }
            set
            {
                if (recMobile != value)
                {
                    recMobile = value;
                    this.OnPropertyChanged("RecMobile");
                }
            }
        }
        private string _billid;
        public string Billid
        {
            get { return this._billid; }
            set
            {
                if (this._billid != value)
                {
                    this._billid = value;
                    this.OnPropertyChanged("Billid");
                }
            }
        }

        private string _refernumb;
        public string Refernumb
        {
            get { return this._refernumb; }
            set
            {
                if (this._refernumb != value)
                {
                    this._refernumb = value;
                    this.OnPropertyChanged("Refernumb");
                }
            }
        }

        /// <summary>
        /// reset does not assign Channelid, Reccorp, Package or IsSubmitted; their values come only
        /// from callers.
        /// </summary>
        private Channels _channelid;
        public Channels Channelid
        {
            get { return this._channelid; }
            set
            {
                if (this._channelid != value)
                {
                    this._channelid = value;
                    this.OnPropertyChanged("Channelid");
                }
            }
        }

        private string _reName;
        public string ReName
        {
            get { return this._reName; }
            set { if (_reName != value) { _reName = value; this.OnPropertyChanged("ReName"); } }
        }

        private string _recaddr;
        public string Recaddr
        {
            get { return this._recaddr; }
            set
            {
                if (_recaddr != value)
                {
                    _recaddr = value;
                    this.OnPropertyChanged("Recaddr");
                }
            }
        }

        private string _recfulladdr;
        public string Recfulladdr
        {
            get { return this._recfulladdr; }
            set
            {
                if (_recfulladdr != value)
                {
                    _recfulladdr = value;
                    this.OnPropertyChanged("Recfulladdr");
                }
            }
        }

        private string _rectel;
        public string Rectel
        {
            get { return this._rectel; }
            set
            {
                if (_rectel != value)
                {
                    _rectel = value;
                    this.OnPropertyChanged("Rectel");
                }
            }
        }
        private string _reccorp;
        public string Reccorp
        {
            get { return this._reccorp; }
            set
            {
                if (_reccorp != value)
                {
                    _reccorp = value;
                    this.OnPropertyChanged("Reccorp");
                }
            }
        }
        private string _reProvince;
        public string ReProvince
        {
            get { return this._reProvince; }
            set
            {
                if (_reProvince != value)
                {
                    _reProvince = value;
                    this.OnPropertyChanged("ReProvince");
                }
            }
        }
        private string _reCity;
        public string ReCity
        {
            get { return this._reCity; }
            set
            {
                if (_reCity != value)
                {
                    _reCity = value;
                    this.OnPropertyChanged("ReCity");
                }
            }
        }
        private string _recPost;
        public string RecPost
        {
            get { return this._recPost; }
            set
            {
                if (_recPost != value)
                {
                    _recPost = value;
                    this.OnPropertyChanged("RecPost");
                }
            }
        }
        private string _recEmail;
        public string RecEmail
        {
            get { return this._recEmail; }
            set
            {
                if (_recEmail != value)
                {
                    _recEmail = value;
                    this.OnPropertyChanged("RecEmail");
                }
            }
        }
        private string _country;
        public string Country
        {
            get { return this._country; }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    this.OnPropertyChanged("Country");
                }
            }
        }
        private MyTypes _package;

        /// <summary>
        /// Package holds a MyTypes name and value pair, and the change check compares it by
        /// reference.
        /// </summary>
        public MyTypes Package
        {
            get { return _package; }
            set { if (_package != value) { _package = value; this.OnPropertyChanged("Package"); } }
        }

        private bool _isSubmitted;
        public bool IsSubmitted
        {
            get { return this._isSubmitted; }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    this.OnPropertyChanged("IsSubmitted");
                }
            }
        }

        private string _errorMessage;
        /// <summary>
        /// 获取或设置物流模块下单后的结果信息.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this._errorMessage;
            }
            set
            {
                if (this._errorMessage != value)
                {
                    // HasErrorMessage is computed from this message and has no setter, so it is
                    // notified here to refresh bindings to it.
                    this._errorMessage = value;
                    this.OnPropertyChanged("ErrorMessage");
                    this.OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        public bool HasErrorMessage
        {
            get
            {
                // A blank or whitespace-only message counts as no error.
                return !string.IsNullOrWhiteSpace(this.ErrorMessage);
            }
        }
        #endregion

        /// <summary>
        /// Returns the validation message for a property, or an empty string when the value passes
        /// or the property has no rule. ReName must be non-blank and at most 60 characters, so a
        /// 61-character name yields ContactLength. Recaddr must be non-blank and at most 499
        /// characters. Country, Channelid and Refernumb only need to be non-null, so an empty
        /// Refernumb passes.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ReName": return string.IsNullOrWhiteSpace(this.ReName) ? Properties.Resources.NotNull : (this.ReName.Length > 60 ? Properties.Resources.ContactLength : string.Empty);
                    case "Country": return this.Country == null ? Properties.Resources.NotNull : string.Empty;
                    case "Channelid": return this.Channelid == null ? Properties.Resources.NotNull : string.Empty;
                    case "Refernumb": return this.Refernumb == null ? Properties.Resources.NotNull : string.Empty;
                    case "Recaddr": return string.IsNullOrWhiteSpace(this.Recaddr) ? Properties.Resources.NotNull : (Recaddr.Length > 499 ? Properties.Resources.RecipientAddressBeyond : string.Empty);
                }
                return string.Empty;
            }
        }
        public string Error
        {
            get
            {
                // Non-blank messages from the five rules are joined with newlines. An empty result
                // means the order passes every check.
                return string.Join(Environment.NewLine, new[] { this["ReName"], this["Country"], this["Channelid"], this["Refernumb"], this["Recaddr"] }.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
    }
}
