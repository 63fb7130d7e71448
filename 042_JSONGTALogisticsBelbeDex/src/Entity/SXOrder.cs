/*
 * Editable, data-bound copy of one source order, prepared for submission to a carrier. The
 * constructor keeps the LogisticsOrder2 as Source, and Reset copies the receiver, tracking number,
 * channel, weight and products from it, so Reset can also discard the user's edits. Every setter
 * raises PropertyChanged only when the value changes. The IDataErrorInfo indexer checks the
 * channel, receiver name, first address line, country and product list, and Error joins those
 * messages with each product's own errors. IsSubmitted and ErrorMessage hold the submit state of
 * this order.
 */
namespace JSON.GTA.Logistics.BelbeDex.Entity
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// 提交到物流商的订单：收件人、运单号、渠道和报关产品，按字段校验。
    /// </summary>
    public class SXOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Constructors (1)

        /// <summary>
        /// A null order is rejected before Reset runs, because Reset reads Source on its first
        /// line.
        /// </summary>
        public SXOrder(LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }

            this.Source = order;
            // Source must be set before this call, because Reset reads every value from it.
            this.Reset();
        }

        #endregion Constructors

        /// <summary>
        /// 申报单位（包装类型）列表，第一项为默认
        /// </summary>
        public static readonly EPackType[] EpackTypes =
        {
            new EPackType("件", "PCE"),
            new EPackType("个", "PCS"),
            new EPackType("套", "SET"),
            new EPackType("箱", "CTN")
        };

        /// <summary>
        /// 原始数据
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 从原始数据重新填写订单；渠道为订单已选的第三方渠道，没有时为空
        /// </summary>
        public void Reset()
        {
            // Source.Receiver must not be null, since every receiver line below dereferences it.
            // IsSubmitted is left untouched, so a reset does not clear the submitted flag.
            this.CustomerOrderNo = this.Source.Number;
            // An order with no earlier logistics record gets a null tracking number.
            this.TrackNum = this.Source.OldLogistics == null ? null : this.Source.OldLogistics.TrackingNumber;
            // Company, name, street lines, city, province, postcode and email are copied verbatim.
            // Of these, only the name and first street line are validated later.
            this.CompanyName = this.Source.Receiver.Company;
            this.ReceiverName = this.Source.Receiver.Name;
            this.Address1 = this.Source.Receiver.Street1;
            this.Address2 = this.Source.Receiver.Street2;
            this.City = this.Source.Receiver.City;
            this.State = this.Source.Receiver.Province;
            this.Zip = this.Source.Receiver.Postcode;
            this.Email = this.Source.Receiver.Email;
            // Only the country code is kept. A missing country gives null, which the Country check
            // reports.
            this.Country = this.Source.Receiver.Country == null ? null : this.Source.Receiver.Country.Code;
            // Phone prefers the landline and falls back to the mobile number; Tel on the next line
            // does the opposite. Example: landline "555" with a blank mobile sets both Phone and
            // Tel to "555".
            this.Phone = string.IsNullOrWhiteSpace(this.Source.Receiver.Tel) ? this.Source.Receiver.Mobile : this.Source.Receiver.Tel;
            this.Tel = string.IsNullOrWhiteSpace(this.Source.Receiver.Mobile) ? this.Source.Receiver.Tel : this.Source.Receiver.Mobile;
            // With no third-party channel, PostType is null, and the PostType check fails until a
            // channel is chosen.
            this.PostType = this.Source.ThirdChannel == null ? null : new SXPostType(this.Source.ThirdChannel.ChannelName, this.Source.ThirdChannel.ChannelCode);
            // A new collection is built every time, even when Products is null, so ProductList is
            // never null after Reset. With no products the list is empty and the ProductList check
            // reports it. Each product is wrapped in its own SXOrderProduct, which copies the
            // values, so edits stay out of the source items.
            this.ProductList = new ObservableCollection<SXOrderProduct>(this.Source.Products == null ? new SXOrderProduct[0] : this.Source.Products.Select(p => new SXOrderProduct(p)).ToArray());
            this.TotalWeight = this.Source.DeclareWeight;
            // Clearing the message removes any failure text left from an earlier submit attempt.
            this.ErrorMessage = string.Empty;
        }

        #region Properties

        private string _customerOrderNo;

        /// <summary>
        /// 客户单号
        /// </summary>
        public string CustomerOrderNo
        {
            get { return this._customerOrderNo; }
            // Setter pattern used by every property here: the value is stored and PropertyChanged
            // is raised with the property name only when the value differs. string != compares
            // contents, so assigning an equal string notifies no one.
            set { if (this._customerOrderNo != value) { this._customerOrderNo = value; this.OnPropertyChanged("CustomerOrderNo"); } }
        }

        private string _trackNum;

        /// <summary>
        /// 运单号
        /// </summary>
        public string TrackNum
        {
            get { return this._trackNum; }
            // The tracking number may stay null; no validation applies to it.
            set { if (this._trackNum != value) { this._trackNum = value; this.OnPropertyChanged("TrackNum"); } }
        }

        private string _companyName;

        /// <summary>
        /// 收件人公司
        /// </summary>
        public string CompanyName
        {
            get { return this._companyName; }
            set { if (this._companyName != value) { this._companyName = value; this.OnPropertyChanged("CompanyName"); } }
        }

        private string _receiverName;

        /// <summary>
        /// 收件人
        /// </summary>
        public string ReceiverName
        {
            get { return this._receiverName; }
            set { if (this._receiverName != value) { this._receiverName = value; this.OnPropertyChanged("ReceiverName"); } }
        }

        private string _address1;

        /// <summary>
        /// 地址一
        /// </summary>
        public string Address1
        {
            get { return this._address1; }
            set { if (this._address1 != value) { this._address1 = value; this.OnPropertyChanged("Address1"); } }
        }

        private string _address2;

        /// <summary>
        /// 地址二
        /// </summary>
        public string Address2
        {
            get { return this._address2; }
            set { if (this._address2 != value) { this._address2 = value; this.OnPropertyChanged("Address2"); } }
        }

        private string _city;

        public string City
        {
            get { return this._city; }
            set { if (this._city != value) { this._city = value; this.OnPropertyChanged("City"); } }
        }

        private string _state;

        /// <summary>
        /// 省州
        /// </summary>
        public string State
        {
            get { return this._state; }
            set { if (this._state != value) { this._state = value; this.OnPropertyChanged("State"); } }
        }

        private string _zip;

        /// <summary>
        /// 邮编
        /// </summary>
        public string Zip
        {
            get { return this._zip; }
            set { if (this._zip != value) { this._zip = value; this.OnPropertyChanged("Zip"); } }
        }

        private string _email;

        public string Email
        {
            get { return this._email; }
            set { if (this._email != value) { this._email = value; this.OnPropertyChanged("Email"); } }
        }

        private string _country;

        /// <summary>
        /// 国家代码
        /// </summary>
        public string Country
        {
            get { return this._country; }
            // Holds a code, not a country object, and any non-blank text passes validation.
            set { if (this._country != value) { this._country = value; this.OnPropertyChanged("Country"); } }
        }

        private string _phone;

        /// <summary>
        /// 电话（为空时用手机）
        /// </summary>
        public string Phone
        {
            get { return this._phone; }
            set { if (this._phone != value) { this._phone = value; this.OnPropertyChanged("Phone"); } }
        }

        private string _tel;

        /// <summary>
        /// 手机（为空时用电话）
        /// </summary>
        public string Tel
        {
            get { return this._tel; }
            set { if (this._tel != value) { this._tel = value; this.OnPropertyChanged("Tel"); } }
        }

        private SXPostType _postType;

        /// <summary>
        /// 物流渠道
        /// </summary>
        public SXPostType PostType
        {
            get { return this._postType; }
            // Setting null here makes the PostType check fail again.
            set { if (this._postType != value) { this._postType = value; this.OnPropertyChanged("PostType"); } }
        }

        private double _totalWeight;

        /// <summary>
        /// 总重量
        /// </summary>
        public double TotalWeight
        {
            get { return this._totalWeight; }
            // Total weight is never validated by this class, so zero passes Error.
            set { if (this._totalWeight != value) { this._totalWeight = value; this.OnPropertyChanged("TotalWeight"); } }
        }

        private ObservableCollection<SXOrderProduct> _productList;

        /// <summary>
        /// 报关产品
        /// </summary>
        public ObservableCollection<SXOrderProduct> ProductList
        {
            get { return this._productList; }
            // Only replacing the whole collection raises ProductList. Adding or removing items is
            // reported by the ObservableCollection itself, and an edit to one product only by that
            // product.
            set { if (this._productList != value) { this._productList = value; this.OnPropertyChanged("ProductList"); } }
        }

        private bool _isSubmitted;

        /// <summary>
        /// 是否已提交
        /// </summary>
        public bool IsSubmitted
        {
            get { return this._isSubmitted; }
            set { if (this._isSubmitted != value) { this._isSubmitted = value; this.OnPropertyChanged("IsSubmitted"); } }
        }

        private string _errorMessage;

        /// <summary>
        /// 提交失败的信息
        /// </summary>
        public string ErrorMessage
        {
            get { return this._errorMessage; }
            // Reset sets this to an empty string, not null.
            set { if (this._errorMessage != value) { this._errorMessage = value; this.OnPropertyChanged("ErrorMessage"); } }
        }

        #endregion Properties

        /// <summary>
        /// 订单各字段和各产品的错误信息，全部通过时为空
        /// </summary>
        public string Error
        {
            get
            {
                // Fields are checked in this fixed order, so the channel message comes first and
                // product errors last. City, State, Zip, Phone, Tel, Email and TotalWeight are
                // never checked.
                string[] array = { this["PostType"], this["ReceiverName"], this["Address1"], this["Country"], this["ProductList"] };
                // Blank messages are dropped before joining, so Error is empty only when every
                // check passes. Example: a blank receiver name plus an empty product list gives
                // two lines.
                return string.Join(Environment.NewLine, array.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Any name without a case, including every field left out of Error, returns empty
                // and never shows a validation error.
                switch (columnName)
                {
                    // When the field is filled, break leads to the empty string at the end.
                    case "PostType": if (this.PostType == null) return "请选择物流方式";
                        break;
                    case "ReceiverName": if (string.IsNullOrWhiteSpace(this.ReceiverName)) return "收件人不能为空";
                        break;
                    case "Address1": if (string.IsNullOrWhiteSpace(this.Address1)) return "收件人地址不能为空";
                        break;
                    case "Country": if (string.IsNullOrWhiteSpace(this.Country)) return "收件人国家不能为空";
                        break;
                    case "ProductList":
                        // An empty list gives one message. Otherwise the result is each product's
                        // Error with blanks skipped, joined by new lines, and empty when all
                        // products pass.
                        if (this.ProductList.Count == 0) return "至少要有一个报关产品";
                        return string.Join(Environment.NewLine, this.ProductList.Select(p => p.Error).Where(e => !string.IsNullOrWhiteSpace(e)));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The custom event accessors store handlers in this field, and NonSerialized keeps those
        /// subscribers out of binary serialization.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged += value; }
            remove { this._propertyChanged -= value; }
        }

        /// <summary>
        /// Listeners get this order as sender and the name passed by the setter, which must match
        /// the property name for bindings to refresh.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
