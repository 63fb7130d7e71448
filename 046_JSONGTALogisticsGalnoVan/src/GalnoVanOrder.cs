/*
 * Holds one editable shipping order for this carrier, seeded from a LogisticsOrder2 and exposed to
 * data binding. The constructor stores the source order and calls reset. reset copies receiver,
 * weight, value and tracking data, applies defaults, reads the store number and customer code from
 * Helper.ConfigRead, and wraps each source product in an OrderProduct. Every setter raises
 * PropertyChanged only when the value actually changes. The IDataErrorInfo indexer checks lengths
 * and required fields per property, and Error joins the messages for a fixed list of names.
 * ErrorMessage and IsSubmitted record the outcome of submitting the order.
 */
using JSON.GTA.Logistics;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace JSON.GTA.Logistics.GalnoVan
{
    public class GalnoVanOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Explicit accessors send subscriptions to a private delegate field, so that field can
        /// carry [NonSerialized] and be skipped by formatter-based serialization.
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

        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = _propertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Shared no/yes choices with the values "N" and "Y". reset picks the "N" entry for both
        /// IsReturn and Is_battery, so those two properties hold references into this array.
        /// </summary>
        public static readonly MyType[] IsReturns = new MyType[]
        {
            new MyType("否","N"),new MyType("是","Y")
        };

        private MyType _sellModel;
        public MyType SellModel
        {
            get
            {
                return _sellModel;
            }
            set
            {
                // Comparing before assigning means bindings are notified only on real changes.
                // Every setter below repeats this guard.
                if (_sellModel != value)
                {
                    _sellModel = value;
                    OnPropertyChanged("SellModel");
                }
            }
        }
        /// <summary>
        /// reset fills this from the shipping cost of the underlying order packet. The indexer has
        /// no check for it.
        /// </summary>
        private double _freight;

        public double Freight
        {
            get
            {
                return _freight;
            }
            set
            {
                if (_freight != value)
                {
                    _freight = value;
                    OnPropertyChanged("Freight");
                }
            }
        }
        /// <summary>
        /// reset does not set this, so it stays DateTime.MinValue until assigned. It is listed in
        /// Error, but the indexer has no case for it.
        /// </summary>
        private DateTime _salesTiem;

        public DateTime SalesTiem
        {
            get
            {
                return _salesTiem;
            }
            set
            {
                if (_salesTiem != value)
                {
                    _salesTiem = value;
                    OnPropertyChanged("SalesTiem");
                }
            }
        }
        /// <summary>
        /// reset fills this from the text before '(' in the first ConfigRead entry. The indexer
        /// rejects a blank value.
        /// </summary>
        private string _storenumber;

        public string Storenumber
        {
            get
            {
                return _storenumber;
            }
            set
            {
                if (_storenumber != value)
                {
                    _storenumber = value;
                    OnPropertyChanged("Storenumber");
                }
            }
        }
        /// <summary>
        /// reset fills this from the text between the parentheses of the first ConfigRead entry. A
        /// blank value produces a fixed inline message rather than a resource string.
        /// </summary>
        private string _customerCode;

        public string CustomerCode
        {
            get
            {
                return _customerCode;
            }
            set
            {
                if (_customerCode != value)
                {
                    _customerCode = value;
                    OnPropertyChanged("CustomerCode");
                }
            }
        }
        /// <summary>
        /// The order this object was built from, assigned only by the constructor. Because reset
        /// reads everything from it again, calling reset discards edits made here.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }


        /// <summary>
        /// reset points this at the "N" entry of IsReturns. No validation case covers it.
        /// </summary>
        private MyType is_battery;

        public MyType Is_battery
        {
            get
            {
                return is_battery;
            }
            set
            {
                if (is_battery != value)
                {
                    is_battery = value;
                    OnPropertyChanged("Is_battery");
                }
            }
        }
        private MyType _isReturn;
        public MyType IsReturn
        {
            get
            {
                return _isReturn;
            }
            set
            {
                if (_isReturn != value)
                {
                    _isReturn = value;
                    OnPropertyChanged("IsReturn");
                }
            }
        }
        private string _email;

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        /// <summary>
        /// reset replaces this only when the source has products. With no products it keeps its
        /// previous value, which is null right after construction.
        /// </summary>
        private ObservableCollection<OrderProduct> _containProduct;

        public ObservableCollection<OrderProduct> ContainProduct
        {
            get
            {
                return _containProduct;
            }
            set
            {
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }
        private string _orderID;
        public string OrderID
        {
            get
            {
                return _orderID;
            }
            set
            {
                if (_orderID != value)
                {
                    _orderID = value;
                    OnPropertyChanged("OrderID");
                }
            }
        }
        /// <summary>
        /// Nullable and not set by reset, so it starts as null.
        /// </summary>
        private DateTime? _sendStarttime;
        public DateTime? SendStartTime
        {
            get
            {
                return _sendStarttime;
            }
            set
            {
                if (_sendStarttime != value)
                {
                    _sendStarttime = value;
                    OnPropertyChanged("SendStartTime");
                }
            }
        }
        /// <summary>
        /// reset always sets this to 0.
        /// </summary>
        private int _operateFlag;
        public int OperateFlag
        {
            get
            {
                return _operateFlag;
            }
            set
            {
                if (_operateFlag != value)
                {
                    _operateFlag = value;
                    OnPropertyChanged("OperateFlag");
                }
            }
        }
        /// <summary>
        /// reset does not assign this. It is named in Error, but the indexer has no case for it, so
        /// it never produces a message.
        /// </summary>
        private ExpressType _expressType;
        public ExpressType ExpressType
        {
            get
            {
                return _expressType;
            }
            set
            {
                if (_expressType != value)
                {
                    _expressType = value;
                    OnPropertyChanged("ExpressType");
                }
            }
        }
        /// <summary>
        /// reset does not assign this, and the indexer rejects null, so a value must be chosen
        /// before validation passes.
        /// </summary>
        private ShipChnlSellerType _shipChnlSeller;
        public ShipChnlSellerType ShipChnlSeller
        {
            get
            {
                return _shipChnlSeller;
            }
            set
            {
                if (_shipChnlSeller != value)
                {
                    _shipChnlSeller = value;
                    OnPropertyChanged("ShipChnlSeller");
                }
            }
        }
        private string _company;

        public string Company
        {
            get
            {
                return _company;
            }
            set
            {
                if (_company != value)
                {
                    _company = value;
                    OnPropertyChanged("Company ");
                }
            }
        }
        /// <summary>
        /// Required field: a blank value gives NotNull, and more than 50 characters gives
        /// ContactLength.
        /// </summary>
        private string _contact;

        public string Contact
        {
            get
            {
                return _contact;
            }
            set
            {
                if (_contact != value)
                {
                    _contact = value;
                    OnPropertyChanged("Contact");
                }
            }
        }
        private string _country;

        public string Country
        {
            get
            {
                return _country;
            }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    OnPropertyChanged("Country");
                }
            }
        }
        /// <summary>
        /// The country's English name, copied by reset and never validated. Country holds the code
        /// that the post-code rules compare against.
        /// </summary>
        private string _countryEN;

        public string CountryEN
        {
            get
            {
                return _countryEN;
            }
            set
            {
                if (_countryEN != value)
                {
                    _countryEN = value;
                    OnPropertyChanged("CountryEN");
                }
            }
        }

        /// <summary>
        /// Optional: only a non-blank value longer than 150 characters is rejected.
        /// </summary>
        private string _tel;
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

        /// <summary>
        /// reset fills this with Tel and the receiver's mobile joined by two spaces, so it usually
        /// starts with the Tel value.
        /// </summary>
        private string _mobile;
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                if (_mobile != value)
                {
                    _mobile = value;
                    OnPropertyChanged("Mobile");
                }
            }
        }
        private string _address;

        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                if (_address != value)
                {
                    _address = value;
                    OnPropertyChanged("Address");
                }
            }
        }

        /// <summary>
        /// reset copies this from the receiver. Its validity depends on Country, as traced in the
        /// indexer.
        /// </summary>
        private string _receiverPostCode;

        public string ReceiverPostCode
        {
            get
            {
                return _receiverPostCode;
            }
            set
            {
                if (_receiverPostCode != value)
                {
                    _receiverPostCode = value;
                    OnPropertyChanged("ReceiverPostCode");
                }
            }
        }

        private PayMethod _payMethod;

        public PayMethod PayMethod
        {
            get
            {
                return _payMethod;
            }
            set
            {
                if (_payMethod != value)
                {
                    _payMethod = value;
                    OnPropertyChanged("PayMethod");
                }
            }
        }

        private string _province;

        public string Province
        {
            get
            {
                return _province;
            }
            set
            {
                if (_province != value)
                {
                    _province = value;
                    OnPropertyChanged("Province");
                }
            }
        }

        private string _city;

        public string City
        {
            get
            {
                return _city;
            }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }

        /// <summary>
        /// Copied from the source's DeclareValue and not validated here.
        /// </summary>
        private double _declaredValue;

        public double DeclaredValue
        {
            get
            {
                return _declaredValue;
            }
            set
            {
                if (_declaredValue != value)
                {
                    _declaredValue = value;
                    OnPropertyChanged("DeclaredValue");
                }
            }
        }

        /// <summary>
        /// reset sets this to USD regardless of the source order.
        /// </summary>
        private CurrencyCode _declaredCurrency;

        public CurrencyCode DeclaredCurrency
        {
            get
            {
                return _declaredCurrency;
            }
            set
            {
                if (_declaredCurrency != value)
                {
                    _declaredCurrency = value;
                    OnPropertyChanged("DeclaredCurrency");
                }
            }
        }

        private string _shipperCode;

        public string ShipperCode
        {
            get
            {
                return _shipperCode;
            }
            set
            {
                if (_shipperCode != value)
                {
                    _shipperCode = value;
                    OnPropertyChanged("ShipperCode");
                }
            }
        }

        /// <summary>
        /// reset derives this from the declared weight or the product count. It is named in Error
        /// but has no indexer case.
        /// </summary>
        private double _totalWeight;

        public double TotalWeight
        {
            get
            {
                return _totalWeight;
            }
            set
            {
                if (_totalWeight != value)
                {
                    _totalWeight = value;
                    OnPropertyChanged("TotalWeight");
                }
            }
        }

        /// <summary>
        /// reset fills this with the tracking number from the source's OldLogistics record.
        /// </summary>
        private string _mailno;

        public string Mailno
        {
            get
            {
                return _mailno;
            }
            set
            {
                if (_mailno != value)
                {
                    _mailno = value;
                    OnPropertyChanged("Mailno");
                }
            }
        }

        private string _remark;

        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        /// <summary>
        /// reset sets this to the literal "N".
        /// </summary>
        private string _returnTrackingNo;

        public string ReturnTrackingNo
        {
            get
            {
                return _returnTrackingNo;
            }
            set
            {
                if (_returnTrackingNo != value)
                {
                    _returnTrackingNo = value;
                    OnPropertyChanged("ReturnTrackingNo");
                }
            }
        }
        private string _waybillSize;

        public string WaybillSize
        {
            get
            {
                return _waybillSize;
            }
            set
            {
                if (_waybillSize != value)
                {
                    _waybillSize = value;
                    OnPropertyChanged("WaybillSize");
                }
            }
        }

        /// <summary>
        /// <see cref="ErrorMessage"/>的存储字段
        /// </summary>
        private string _errorMessage;
        /// <summary>
        /// 获取或设置此订单提交失败的错误信息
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
                    // HasErrorMessage has no setter and is computed from ErrorMessage, so its
                    // change must be announced here or bound views keep the old value.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        /// <summary>
        /// 是否存在错误消息
        /// </summary>
        public bool HasErrorMessage
        {
            get
            {
                // Whitespace-only messages count as no error.
                return !string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }

        private bool _isSubmitted;
        /// <summary>
        /// 获取或设置是否已经提交
        /// </summary>
        public bool IsSubmitted
        {
            get
            {
                return _isSubmitted;
            }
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
        /// 存在错误
        /// </summary>
        public string Error
        {
            get
            {
                // Runs the indexer for a fixed list of names and joins the non-blank messages with
                // newlines. Mobile, TotalWeight, ExpressType and SalesTiem have no case in the
                // indexer, so they never add anything.
                string[] props = new string[] { this["Remark"], this["Email"], this["Tel"], this["Mobile"], this["Contact"], this["Address"], this["Province"], this["City"], this["ReceiverPostCode"], this["Country"], this["TotalWeight"],
                this["ExpressType"],this["ShipChnlSeller"],this["SellModel"],this["SalesTiem"],this["Storenumber"],this["CustomerCode"]};
                return string.Join(Environment.NewLine, props.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Names without a case fall through to string.Empty, which binding treats as
                // valid.
                switch (columnName)
                {
                    case "Remark":
                        // Optional field: only a non-blank remark longer than 255 characters is
                        // rejected.
                        if (!string.IsNullOrWhiteSpace(Remark))
                        {
                            if (Remark.Length > 255)
                            {
                                return Properties.Resources.RemarkLength;
                            }
                        }
                        break;
                    // Optional field: only a non-blank value longer than 80 characters is
                    // rejected.
                    case "Email":
                        if (!string.IsNullOrWhiteSpace(Email))
                        {
                            if (Email.Length > 80)
                            {
                                return Properties.Resources.EmailLength;
                            }
                        }
                        break;
                    case "Tel":
                        if (!string.IsNullOrWhiteSpace(Tel))
                        {
                            if (Tel.Length > 150)
                            {
                                return Properties.Resources.TelLength;
                            }
                        }
                        break;
                    case "Contact":
                        if (!string.IsNullOrWhiteSpace(Contact))
                        {
                            if (Contact.Length > 50)
                            {
                                return Properties.Resources.ContactLength;
                            }
                        }
                        else
                        {
                            return Properties.Resources.NotNull;
                        }
                        break;
                    case "Address":
                        // Address, Province, City and Country are required and have no length
                        // limit.
                        if (string.IsNullOrWhiteSpace(Address))
                        {
                            return Properties.Resources.NotNull;
                        }
                        break;
                    case "Province":
                        if (string.IsNullOrWhiteSpace(Province))
                        {
                            return Properties.Resources.NotNull;
                        }
                        break;
                    case "City":
                        if (string.IsNullOrWhiteSpace(City))
                        {
                            return Properties.Resources.NotNull;
                        }
                        break;
                    case "ReceiverPostCode":
                        // A blank post code is an error only when Country is "US". With any other
                        // country, or no country at all, it is accepted.
                        if (string.IsNullOrWhiteSpace(ReceiverPostCode))
                        {
                            if (!string.IsNullOrWhiteSpace(Country))
                            {
                                if (Country == "US")
                                {
                                    return string.Format(Properties.Resources.CountryNull,"邮编");
                                }
                            }
                        }
                        else
                        {
                            // The 30-character limit applies to every country, and it is checked
                            // before the US format.
                            if (ReceiverPostCode.Length > 30)
                            {
                                return Properties.Resources.PostCodeLength;
                            }
                            else
                            {
                                if (Country == "US")
                                {
                                    // Five digits with an optional hyphen and four more digits.
                                    // "12345" and "12345-6789" pass; "1234" and "12345 6789" fail.
                                    if (!Regex.IsMatch(ReceiverPostCode, "^[0-9]{5}(-[0-9]{4})?$"))
                                    {
                                        return Properties.Resources.PostCodevalidation;
                                    }
                                }
                            }
                        }
                        break;
                    case "Country":
                        if (string.IsNullOrWhiteSpace(Country))
                        {
                            return Properties.Resources.NotNull;
                        }
                        break;
                    case "ShipChnlSeller":
                        // ShipChnlSeller and SellModel are checked only for null. reset supplies
                        // SellModel, but leaves ShipChnlSeller unset.
                        if (ShipChnlSeller==null)
                        {
                            return Properties.Resources.ShipChnlSellerNotNull;
                        }
                        break;
                    case "SellModel":
                        if (SellModel == null)
                        {
                            return Properties.Resources.SellModelNull;
                        }
                        break;
                    case "Storenumber":
                        if(string.IsNullOrWhiteSpace(Storenumber))
                        {
                            return Properties.Resources.StorenumberNull;
                        }
                        break;
                    case "CustomerCode":
                        if (string.IsNullOrWhiteSpace(CustomerCode))
                        {
                            return "客户编码不能为空!";
                        }
                        break;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// A null order throws ArgumentNullException. Source must be assigned before reset, because
        /// reset reads everything from it.
        /// </summary>
        public GalnoVanOrder(LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            this.Source = order;
            this.reset();
        }

        /// <summary>
        /// Copies source fields and defaults onto this object. The setters are guarded, so calling
        /// it again raises PropertyChanged only for properties whose current values differ.
        /// </summary>
        public void reset()
        {
            this.OrderID = this.Source.Number;
            // Apostrophes become a space in the contact name but are removed outright from street,
            // province and city.
            this.Contact = this.Source.Receiver.Name.Replace("'", " ");
            this.Freight = (this.Source.Source as JSON.GTA.Ali.Entity.OrderPacketInfo).ShipOrder.ShippingCost;
            this.Tel = this.Source.Receiver.Tel;
            // Blank parts are dropped. Tel "123" with an empty mobile gives "123"; with both
            // present the result is "123  456".
            this.Mobile = string.Join("  ", new string[] { this.Source.Receiver.Tel, this.Source.Receiver.Mobile }.Where(t => !string.IsNullOrWhiteSpace(t)));
            this.Address = this.Source.Receiver.Street.Replace("'", "");
            this.Province = this.Source.Receiver.Province.Replace("'", "");
            this.City = this.Source.Receiver.City.Replace("'", "");
            this.Country = this.Source.Receiver.Country.Code;
            this.CountryEN = this.Source.Receiver.Country.NameEN;
            this.ReceiverPostCode = this.Source.Receiver.Postcode;
            this.DeclaredValue = this.Source.DeclareValue;
            this.Email = this.Source.Receiver.Email;
            // A zero or negative declared weight is replaced by 0.1 per product line. For example,
            // 3 products give 0.3.
            this.TotalWeight = this.Source.DeclareWeight <= 0 ? 0.1 * this.Source.Products.Count : this.Source.DeclareWeight;
            this.Mailno = this.Source.OldLogistics.TrackingNumber;
            this.Remark = this.Source.Remark;
            this.ReturnTrackingNo = "N";
            this.OperateFlag = 0;
            this.DeclaredCurrency = CurrencyCode.USD;
            this.IsReturn = IsReturns.FirstOrDefault(s => s.Value == "N");
            this.Is_battery = IsReturns.FirstOrDefault(s => s.Value == "N");
            // Defaults to the first entry of ViewModels._sellModels, which therefore must not be
            // empty.
            this.SellModel = ViewModels._sellModels[0];
            string[] maps = Helper.ConfigRead();
            if (maps != null && maps.Length > 0)
            {
                // The first entry is expected as a store number followed by the customer code in
                // parentheses. For "S01(C9)", index is 3 and indexend is 6, so Storenumber becomes
                // "S01" and CustomerCode becomes "C9". An entry with no '(' makes Substring throw.
                int index = maps[0].IndexOf('(');
                int indexend = maps[0].IndexOf(')');
                Storenumber = maps[0].Substring(0, index);
                CustomerCode = maps[0].Substring(index + 1, indexend - index - 1);

            }
            if (this.Source.Products != null && this.Source.Products.Count() > 0)
            {
                // Each source product becomes an OrderProduct, and the array is copied into a new
                // ObservableCollection. Edits here therefore do not touch the source products.
                this.ContainProduct = new ObservableCollection<OrderProduct>(this.Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }
    }
}
