/*
 * Wraps a LogisticsOrder2 in an editable, bindable order: the constructor keeps the source and
 * calls reset, which copies receiver data, declared value and weight, tracking number, remark and
 * products into observable properties. Every property setter stores the value and raises
 * PropertyChanged through the private handler field only when the new value differs from the old
 * one. The IDataErrorInfo members check eight properties: six recipient fields must be non-blank,
 * TotalAmount must be positive and ShipChnlSeller non-null, and Error joins the failures.
 * Properties reset does not assign, such as ShipChnlSeller, Currency, PayMethod, ErrorMessage and
 * IsSubmitted, keep their values when reset runs again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.CDEKHaiWai
{
    public class CDEKOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        #region INotifyPropertyChange
        /// <summary>
        /// The handlers live in an explicit field so the attribute can mark it, keeping subscribers
        /// out of serialization that honours NonSerialized.
        /// </summary>
        [NonSerialized]
        PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// The custom accessors only add to and remove from the field; OnPropertyChanged raises the
        /// event through that same field.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        #endregion

        #region 自定义属性

        #region 订单总金额
        private double _totalAmount;
        /// <summary>
        /// 订单总金额
        /// </summary>
        public double TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                // Every property below follows this pattern: notification fires only on an actual
                // change, so assigning the current value again is silent and bindings are not
                // refreshed.
                if (_totalAmount != value)
                {
                    _totalAmount = value;
                    OnPropertyChanged("TotalAmount");
                }
            }
        }
        #endregion

        #region 商品币制
        private MyType _currency;
        /// <summary>
        /// 商品币制
        /// </summary>
        public MyType Currency
        {
            get { return _currency; }
            set
            {
                if (_currency != value)
                {
                    _currency = value;
                    OnPropertyChanged("Currency");
                }
            }
        }
        #endregion

        #region 销售时间
        private DateTime _salesTiem;
        /// <summary>
        /// 销售时间
        /// </summary>
        public DateTime SalesTiem
        {
            get { return _salesTiem; }
            set
            {
                if (_salesTiem != value)
                {
                    _salesTiem = value;
                    OnPropertyChanged("SalesTiem");
                }
            }
        }
        #endregion

        /// <summary>
        /// Static option pairs with the codes "N" and "Y", shared by every instance rather than
        /// held per order.
        /// </summary>
        public static readonly MyType[] IsReturns = new MyType[] { new MyType("否", "N"), new MyType("是", "Y") };

        /// <summary>
        /// The order this object was built from; the constructor sets it once and reset reads it
        /// each time it re-copies values.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        #region 订购人E-mail
        private string _email;
        /// <summary>
        /// 订购人E-mail
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        #endregion

        #region 本订单所包含的商品
        /// <summary>
        /// reset replaces the whole collection rather than editing it, so bindings get a
        /// ContainProduct change and a fresh collection.
        /// </summary>
        private ObservableCollection<OrderProduct> _containProduct;
        /// <summary>
        /// 本订单所包含的商品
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
        #endregion

        #region 订单号
        private string _orderID;

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderID
        {
            get { return _orderID; }
            set
            {
                if (_orderID != value)
                {
                    _orderID = value;
                    OnPropertyChanged("OrderID");
                }
            }
        }
        #endregion

        #region 发货时间
        /// <summary>
        /// reset does not set this, so it stays null until something assigns it.
        /// </summary>
        private DateTime? _sendStarttime;
        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime? SendStartTime
        {
            get { return _sendStarttime; }
            set
            {
                if (_sendStarttime != value)
                {
                    _sendStarttime = value;
                    OnPropertyChanged("SendStartTime");
                }
            }
        }
        #endregion

        #region 操作码Plan=0、Order=1、Quto=2
        /// <summary>
        /// reset puts this back to 0 each time it runs.
        /// </summary>
        private int _operateFlag;
        /// <summary>
        /// 操作码Plan=0、Order=1、Quto=2
        /// </summary>
        public int OperateFlag
        {
            get { return _operateFlag; }
            set
            {
                if (_operateFlag != value)
                {
                    _operateFlag = value;
                    OnPropertyChanged("OperateFlag");
                }
            }
        }
        #endregion

        #region 渠道平台身份
        /// <summary>
        /// reset never assigns this; the indexer reports ShipChnlSellerNotNull while it is null, so
        /// it must be set before Error can become empty.
        /// </summary>
        private ShipChnlSellerType _shipChnlSeller;
        /// <summary>
        /// 渠道平台身份
        /// </summary>
        public ShipChnlSellerType ShipChnlSeller
        {
            get { return _shipChnlSeller; }
            set
            {
                if (_shipChnlSeller != value)
                {
                    _shipChnlSeller = value;
                    OnPropertyChanged("ShipChnlSeller");
                }
            }
        }
        #endregion

        #region 收件方公司名
        private string _company;
        /// <summary>
        /// 收件方公司名
        /// </summary>
        public string Company
        {
            get { return _company; }
            set
            {
                if (_company != value)
                {
                    _company = value;
                    OnPropertyChanged("Company");
                }
            }
        }
        #endregion

        #region 收件方联系人，长度32
        /// <summary>
        /// reset fills this from the receiver name with each apostrophe turned into a space.
        /// </summary>
        private string _contact;
        /// <summary>
        /// 收件方联系人，长度32
        /// </summary>
        public string Contact
        {
            get { return _contact; }
            set
            {
                if (_contact != value)
                {
                    _contact = value;
                    OnPropertyChanged("Contact");
                }
            }
        }
        #endregion

        #region 收件方国家
        private string _country;
        /// <summary>
        /// 收件方国家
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
        #endregion

        #region 英语国家
        private string _countryEN;
        /// <summary>
        /// 英语国家
        /// </summary>
        public string CountryEN
        {
            get { return _countryEN; }
            set
            {
                if (_countryEN != value)
                {
                    _countryEN = value;
                    OnPropertyChanged("CountryEN");
                }
            }
        }
        #endregion

        #region 收件方电话，长度20
        private string _tel;
        /// <summary>
        /// 收件方电话，长度20
        /// </summary>
        public string Tel
        {
            get
            {
                return _tel;
            }
            set
            {
                if (_tel != value)
                {
                    _tel = value;
                    OnPropertyChanged("Tel");
                }
            }
        }
        #endregion

        #region 收件方手机，长度20
        /// <summary>
        /// reset stores the receiver's Tel and Mobile here joined by a comma, so it can hold two
        /// numbers.
        /// </summary>
        private string _mobile;
        /// <summary>
        /// 收件方手机，长度20
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
            set
            {
                if (_mobile != value)
                {
                    _mobile = value;
                    OnPropertyChanged("Mobile");
                }
            }
        }
        #endregion

        #region 收件方地址，长度512
        /// <summary>
        /// reset builds this from street, city and province, so it repeats values also held in City
        /// and Province.
        /// </summary>
        private string _address;
        /// <summary>
        /// 街道地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set
            {
                if (_address != value)
                {
                    _address = value;
                    OnPropertyChanged("Address");
                }
            }
        }
        #endregion

        #region 收件方邮编，长度20
        private string _receiverPostCode;
        /// <summary>
        /// 收件方邮编，长度20
        /// </summary>
        public string ReceiverPostCode
        {
            get { return _receiverPostCode; }
            set
            {
                if (_receiverPostCode != value)
                {
                    _receiverPostCode = value;
                    OnPropertyChanged("ReceiverPostCode");
                }
            }
        }
        #endregion

        #region 付款方式
        private PayMethod _payMethod;
        /// <summary>
        /// 付款方式
        /// </summary>
        public PayMethod PayMethod
        {
            get { return _payMethod; }
            set
            {
                if (_payMethod != value)
                {
                    _payMethod = value;
                    OnPropertyChanged("PayMethod");
                }
            }
        }
        #endregion

        #region 收件方省份，长度20
        private string _province;
        /// <summary>
        /// 收件方省份，长度20
        /// </summary>
        public string Province
        {
            get { return _province; }
            set
            {
                if (_province != value)
                {
                    _province = value;
                    OnPropertyChanged("Province");
                }
            }
        }
        #endregion

        #region 收件方城市，长度20
        private string _city;
        /// <summary>
        /// 收件方城市，长度20
        /// </summary>
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        #endregion

        #region 手工订单必须
        private string _shipperCode;
        /// <summary>
        /// 手工订单必须
        /// </summary>
        public string ShipperCode
        {
            get { return _shipperCode; }
            set
            {
                if (_shipperCode != value)
                {
                    _shipperCode = value;
                    OnPropertyChanged("ShipperCode");
                }
            }
        }
        #endregion

        #region 订单重量
        /// <summary>
        /// reset falls back to an estimate from the product count when the source declares no
        /// positive weight.
        /// </summary>
        private double _totalWeight;
        /// <summary>
        /// 订单重量
        /// </summary>
        public double TotalWeight
        {
            get { return _totalWeight; }
            set
            {
                if (_totalWeight != value)
                {
                    _totalWeight = value;
                    OnPropertyChanged("TotalWeight");
                }
            }
        }
        #endregion

        #region 运单号
        /// <summary>
        /// reset copies this from the tracking number of the source's old logistics record.
        /// </summary>
        private string _mailno;
        /// <summary>
        /// 运单号
        /// </summary>
        public string Mailno
        {
            get { return _mailno; }
            set
            {
                if (_mailno != value)
                {
                    _mailno = value;
                    OnPropertyChanged("Mailno");
                }
            }
        }
        #endregion

        #region 订单备注
        private string _remark;
        /// <summary>
        /// 订单备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }
        #endregion
        /// <summary>
        /// Two static display/value pairs with the values "0" and "1"; the list is shared by every
        /// order, so a change to it is seen by all.
        /// </summary>
        public static List<MyTypes> MyTypes = new List<MyTypes>()
        {
            new MyTypes() { Name = "以顺丰单号填充运单号", Value = "0" },
            new MyTypes() { Name = "以服务商单号填充运单号", Value = "1" },
        };
        #region 退件单号
        private string _returnTrackingNo;
        /// <summary>
        /// 退件单号
        /// </summary>
        public string ReturnTrackingNo
        {
            get { return _returnTrackingNo; }
            set
            {
                if (_returnTrackingNo != value)
                {
                    _returnTrackingNo = value;
                    OnPropertyChanged("ReturnTrackingNo");
                }
            }
        }
        #endregion

        #region 面单大小
        private string _waybillSize;
        /// <summary>
        /// 面单大小
        /// </summary>
        public string WaybillSize
        {
            get { return _waybillSize; }
            set
            {
                if (_waybillSize != value)
                {
                    _waybillSize = value;
                    OnPropertyChanged("WaybillSize");
                }
            }
        }
        #endregion

        #region 错误信息
        /// <summary>
        /// 错误信息
        /// </summary>
        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    // HasErrorMessage is computed from ErrorMessage, so it needs its own
                    // notification here; without it, bindings to the flag would keep showing the
                    // old value.
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            // Whitespace-only text counts as no error, e.g. " " gives false.
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }
        #endregion

        #region 是否已经处理
        /// <summary>
        /// reset leaves this alone, so re-copying from the source does not clear it.
        /// </summary>
        private bool _isSubmitted;
        /// <summary>
        /// 是否已经处理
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
        #endregion

        #endregion

        #region IDataErrorInfo
        public string Error
        {
            get {
                // Runs the indexer for eight properties in a fixed order and joins the non-blank
                // messages with line breaks; it is empty when all pass, e.g. a blank City and a
                // zero TotalAmount give two lines, the NotNull message first, then
                // DeclaredValueNotNull.
                string[] errorsInfo = { this["Contact"], this["Address"], this["Province"], this["City"], this["ReceiverPostCode"], this["Country"], this["TotalAmount"], this["ShipChnlSeller"] };
                return string.Join(Environment.NewLine, errorsInfo.Where<string>(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        public string this[string columnName]
        {
            get
            {
                // Each case returns a message from Properties.Resources when its check fails and
                // otherwise falls through to string.Empty; names not listed, such as "Tel" or
                // "Email", always pass.
                switch (columnName)
                {
                    case "Contact":
                        if (string.IsNullOrWhiteSpace(this.Contact))
                            return Properties.Resources.NotNull;
                        break;
                    case "Address":
                        if (string.IsNullOrWhiteSpace(this.Address))
                            return Properties.Resources.NotNull;
                        break;
                    case "Province":
                        if (string.IsNullOrWhiteSpace(this.Province))
                            return Properties.Resources.NotNull;
                        break;
                    case "City":
                        if (string.IsNullOrWhiteSpace(this.City))
                            return Properties.Resources.NotNull;
                        break;
                    case "ReceiverPostCode":
                        if (string.IsNullOrWhiteSpace(this.ReceiverPostCode))
                            return Properties.Resources.NotNull;
                        break;
                    case "Country":
                        if (string.IsNullOrWhiteSpace(this.Country))
                            return Properties.Resources.NotNull;
                        break;
                    case "TotalAmount":
                        // Zero and negative amounts both fail; e.g. 0.01 passes while 0 fails.
                        if (this.TotalAmount <= 0)
                            return Properties.Resources.DeclaredValueNotNull;
                        break;
                    case "ShipChnlSeller":
                        if (this.ShipChnlSeller == null)
                            return Properties.Resources.ShipChnlSellerNotNull;
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Rejects a null order before anything is stored, then fills every copied property through
        /// reset so the new object starts populated.
        /// </summary>
        public CDEKOrder(LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            this.Source = order;
            this.reset();
        }

        /// <summary>
        /// Overwrites edited values with fresh ones from Source, raising a change notification for
        /// each property that differs; it dereferences Receiver, Receiver.Country, Receiver.Name
        /// and OldLogistics directly, so these must be present or it throws.
        /// </summary>
        public void reset()
        {
            this.OrderID = Source.Number;
            // e.g. "O'Neil" becomes "O Neil".
            this.Contact = Source.Receiver.Name.Replace("'", " ");
            // A source with no declared value gives 0 here, which the indexer then reports as
            // DeclaredValueNotNull.
            this.TotalAmount = Source.DeclareValue;
            this.Tel = Source.Receiver.Tel;

            // Tel keeps only the receiver's Tel, while Mobile joins Tel and Mobile and skips blank
            // ones: Tel "111" with Mobile "222" gives "111,222"; Tel "" with Mobile "222" gives
            // "222".
            this.Mobile = string.Join(",", new string[] { Source.Receiver.Tel, Source.Receiver.Mobile }.Where<string>(t => !string.IsNullOrWhiteSpace(t)));
            // Unlike Mobile, blank parts are not skipped: Street "Main 1", a null City and
            // Province "Kent" give "Main 1,,Kent".
            this.Address = string.Join(",", new string[] { Source.Receiver.Street, Source.Receiver.City, Source.Receiver.Province });
            this.Province = Source.Receiver.Province;
            this.City = Source.Receiver.City;
            // Country holds the country code and CountryEN the English name; only Country is
            // validated.
            this.Country = Source.Receiver.Country.Code;
            this.CountryEN = Source.Receiver.Country.NameEN;
            this.ReceiverPostCode = Source.Receiver.Postcode;
            // Stamped with the local clock on every call, so each reset moves the sale time
            // forward.
            this.SalesTiem = DateTime.Now;
            this.Email = Source.Receiver.Email;
            // A non-positive declared weight falls back to 0.1 per product: 0 with 3 products
            // gives about 0.3, a null product list gives 0, and a declared 1.5 is kept as is.
            this.TotalWeight = Source.DeclareWeight <= 0 ? (0.1 * (Source.Products != null ? Source.Products.Count : 0)) : Source.DeclareWeight;
            this.Mailno = Source.OldLogistics.TrackingNumber;
            this.Remark = Source.Remark;
            OperateFlag = 0;
            // Only replaces ContainProduct when the source has products; otherwise the previous
            // collection is kept, which is null right after construction.
            if (Source.Products != null && Source.Products.Count() > 0)
                this.ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());
        }

        /// <summary>
        /// 发出属性改变事件
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null check lets an order with no subscribers change its properties without
            // raising anything.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
