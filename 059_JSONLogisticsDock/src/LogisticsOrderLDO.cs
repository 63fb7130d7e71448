/*
 * Holds one logistics order as a bindable model. It carries the recipient address and contact
 * details, the declared value, weight and quantity, the channel, the products, the sender and
 * pickup addresses, the Smt ids and the submission state. Each stored property has a private
 * backing field. Its setter writes the field and raises PropertyChanged with the property's own
 * name, but only when the new value differs from the stored one. TelAndMobile has no backing field
 * and is computed from Tel and Mobile on every read.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 物流订单：收件人地址、申报信息、发件人/揽件人与订单产品，各物流商的订单类型在此之上扩展
    /// </summary>
    public class LogisticsOrderLDO : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by each stored property's setter after its backing field changes. Handlers
        /// receive the property name as a literal string, such as "Number".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so that derived order types can raise notifications for their own properties.
        /// The name passed must match the property exactly, because listeners identify the property
        /// only by that string.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no handler attached the event field is null and invoking it would throw, so
            // nothing is raised in that case.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Property

        /// <summary>订单号</summary>
        public string Number
        {
            get { return _number; }
            // The value is stored and the event raised only on a change. String != compares
            // contents ordinally, so assigning an equal string, or null over null, raises nothing.
            // The other string setters below follow the same pattern.
            set { if (_number != value) { _number = value; OnPropertyChanged("Number"); } }
        }
        private string _number;

        /// <summary>物流跟踪号</summary>
        public string TrackingNumber
        {
            get { return _trackingNumber; }
            set { if (_trackingNumber != value) { _trackingNumber = value; OnPropertyChanged("TrackingNumber"); } }
        }
        private string _trackingNumber;

        /// <summary>收件人</summary>
        public string Contact
        {
            get { return _contact; }
            set { if (_contact != value) { _contact = value; OnPropertyChanged("Contact"); } }
        }
        private string _contact;

        /// <summary>收件人公司</summary>
        public string Company
        {
            get { return _company; }
            set { if (_company != value) { _company = value; OnPropertyChanged("Company"); } }
        }
        private string _company;

        /// <summary>街道1</summary>
        public string Street1
        {
            get { return _street1; }
            set { if (_street1 != value) { _street1 = value; OnPropertyChanged("Street1"); } }
        }
        private string _street1;

        /// <summary>街道2</summary>
        public string Street2
        {
            get { return _street2; }
            set { if (_street2 != value) { _street2 = value; OnPropertyChanged("Street2"); } }
        }
        private string _street2;

        /// <summary>城市</summary>
        public string City
        {
            get { return _city; }
            set { if (_city != value) { _city = value; OnPropertyChanged("City"); } }
        }
        private string _city;

        /// <summary>省/州</summary>
        public string Province
        {
            get { return _province; }
            set { if (_province != value) { _province = value; OnPropertyChanged("Province"); } }
        }
        private string _province;

        /// <summary>邮编</summary>
        public string Postcode
        {
            get { return _postcode; }
            set { if (_postcode != value) { _postcode = value; OnPropertyChanged("Postcode"); } }
        }
        private string _postcode;

        /// <summary>国家简码</summary>
        public string CountryCode
        {
            get { return _countryCode; }
            set { if (_countryCode != value) { _countryCode = value; OnPropertyChanged("CountryCode"); } }
        }
        private string _countryCode;

        /// <summary>国家中文名</summary>
        public string CountryCn
        {
            get { return _countryCn; }
            // CountryCode, CountryCn and CountryEn are stored independently, so setting one never
            // updates the other two.
            set { if (_countryCn != value) { _countryCn = value; OnPropertyChanged("CountryCn"); } }
        }
        private string _countryCn;

        /// <summary>国家英文名</summary>
        public string CountryEn
        {
            get { return _countryEn; }
            set { if (_countryEn != value) { _countryEn = value; OnPropertyChanged("CountryEn"); } }
        }
        private string _countryEn;

        /// <summary>电话</summary>
        public string Tel
        {
            get { return _tel; }
            set { if (_tel != value) { _tel = value; OnPropertyChanged("Tel"); } }
        }
        private string _tel;

        /// <summary>手机</summary>
        public string Mobile
        {
            get { return _mobile; }
            set { if (_mobile != value) { _mobile = value; OnPropertyChanged("Mobile"); } }
        }
        private string _mobile;

        /// <summary>邮箱</summary>
        public string Email
        {
            get { return _email; }
            set { if (_email != value) { _email = value; OnPropertyChanged("Email"); } }
        }
        private string _email;

        /// <summary>备注</summary>
        public string Remark
        {
            get { return _remark; }
            set { if (_remark != value) { _remark = value; OnPropertyChanged("Remark"); } }
        }
        private string _remark;

        /// <summary>申报价值</summary>
        public decimal DeclaleValue
        {
            get { return _declaleValue; }
            // Decimal equality ignores scale, so replacing 10.5m with 10.50m counts as unchanged:
            // no event fires and the stored value keeps its old scale.
            set { if (_declaleValue != value) { _declaleValue = value; OnPropertyChanged("DeclaleValue"); } }
        }
        private decimal _declaleValue;

        /// <summary>申报重量</summary>
        public decimal DeclaleWeight
        {
            get { return _declaleWeight; }
            set { if (_declaleWeight != value) { _declaleWeight = value; OnPropertyChanged("DeclaleWeight"); } }
        }
        private decimal _declaleWeight;

        /// <summary>数量</summary>
        public int Quantity
        {
            get { return _quantity; }
            // Like the other value-type properties, Quantity starts at 0 until set, so assigning 0
            // first raises nothing.
            set { if (_quantity != value) { _quantity = value; OnPropertyChanged("Quantity"); } }
        }
        private int _quantity;

        /// <summary>物流渠道</summary>
        public LogisticsChannelLDO LogisticsWay
        {
            get { return _logisticsWay; }
            // Only assigning a different LogisticsWay raises this event; later edits made inside
            // the same channel object raise nothing here.
            set { if (_logisticsWay != value) { _logisticsWay = value; OnPropertyChanged("LogisticsWay"); } }
        }
        private LogisticsChannelLDO _logisticsWay;

        /// <summary>订单产品</summary>
        public ObservableCollection<OrderProductLDO> ProductList
        {
            get { return _productList; }
            // Only assigning a different collection raises ProductList. Adding or removing items
            // in the current collection raises that collection's own CollectionChanged instead,
            // not this event. The field is null until a collection is assigned.
            set { if (_productList != value) { _productList = value; OnPropertyChanged("ProductList"); } }
        }
        private ObservableCollection<OrderProductLDO> _productList;

        /// <summary>发件人</summary>
        public LogisticsAddressLDO Sender
        {
            get { return _sender; }
            set { if (_sender != value) { _sender = value; OnPropertyChanged("Sender"); } }
        }
        private LogisticsAddressLDO _sender;

        /// <summary>揽件人</summary>
        public LogisticsAddressLDO Pickup
        {
            get { return _pickup; }
            set { if (_pickup != value) { _pickup = value; OnPropertyChanged("Pickup"); } }
        }
        private LogisticsAddressLDO _pickup;

        /// <summary>速卖通发件地址Id</summary>
        public long SmtSenderId
        {
            get { return _smtSenderId; }
            // SmtSenderId and SmtPickupId default to 0 when never set, and this class never checks
            // them against Sender or Pickup.
            set { if (_smtSenderId != value) { _smtSenderId = value; OnPropertyChanged("SmtSenderId"); } }
        }
        private long _smtSenderId;

        /// <summary>速卖通揽件地址Id</summary>
        public long SmtPickupId
        {
            get { return _smtPickupId; }
            set { if (_smtPickupId != value) { _smtPickupId = value; OnPropertyChanged("SmtPickupId"); } }
        }
        private long _smtPickupId;

        /// <summary>提交错误信息</summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { if (_errorMessage != value) { _errorMessage = value; OnPropertyChanged("ErrorMessage"); } }
        }
        private string _errorMessage;

        /// <summary>是否已提交</summary>
        public bool IsSubmited
        {
            get { return _isSubmited; }
            // Nothing in this class sets IsSubmited or ErrorMessage, so callers own both updates.
            set { if (_isSubmited != value) { _isSubmited = value; OnPropertyChanged("IsSubmited"); } }
        }
        private bool _isSubmited;

        /// <summary>
        /// 电话/手机，两者都有时以“/”连接
        /// </summary>
        public string TelAndMobile
        {
            // Blank or whitespace-only parts are dropped before joining. Tel "123" and Mobile
            // "456" give "123/456", a null Tel gives "456", and two blank parts give an empty
            // string. The Tel and Mobile setters raise only their own names, so no PropertyChanged
            // event ever carries the name TelAndMobile.
            get { return string.Join("/", new[] { Tel, Mobile }.Where(str => !string.IsNullOrWhiteSpace(str))); }
        }
        #endregion
    }
}
