/*
 * Wraps a LogisticsOrder2 as an editable shipment for the view and checks it through
 * IDataErrorInfo. The constructor rejects null and calls reset. reset copies the receiver,
 * declared value, weight, remark and products from Source and sets defaults for currency, label
 * size and the return-number flag; calling it again later discards edits in the same way. Every
 * property raises PropertyChanged only when its value changes. Error combines this order's
 * required-field checks with each OrderProduct's Error, so empty text means the whole order
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.SFTHui
{
    /// <summary>
    /// 提交到顺丰的订单：收件人、快递类型、申报信息和报关商品，按字段校验。
    /// </summary>
    public class SFOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// 面单大小，Value 为发给物流商的 printSize
        /// </summary>
        public static List<MyTypes> MyTypes = new List<MyTypes>()
        {
            new MyTypes() { Name = "A4", Value = "0" },
            new MyTypes() { Name = "100*150mm", Value = "1" },
            new MyTypes() { Name = "100*210mm", Value = "2" },
        };

        public SFOrder(LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }
            // Source must be set before reset, which reads from it alone.
            this.Source = order;
            this.reset();
        }

        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 从原始数据重新填写订单
        /// </summary>
        public void reset()
        {
            // Every field below is overwritten, so edits made in the view are lost; ExpressType,
            // PayMethod, IsBat and SendStartTime are not touched and keep their current values.
            this.OrderID = this.Source.Number;
            this.Contact = this.Source.Receiver.Name;
            this.Company = this.Source.Receiver.Company;
            // Receiver countries listed in CountryOptions are sent as the code in its Display
            // name (RU as MOW); any other country keeps its own code.
            CountryOptions option;
            // A missing country gives a null code, which TryParse rejects, so Country ends up null
            // and fails the Country check.
            string code = this.Source.Receiver.Country == null ? null : this.Source.Receiver.Country.Code;
            this.Country = Enum.TryParse(code, true, out option) ? DisplayHelper.GetDisplayName(option) : code;
            this.Province = this.Source.Receiver.Province;
            this.City = this.Source.Receiver.City;
            this.Address = this.Source.Receiver.Street;
            this.ReceiverPostCode = this.Source.Receiver.Postcode;
            this.Tel = this.Source.Receiver.Tel;
            this.Mobile = this.Source.Receiver.Mobile;
            this.Email = this.Source.Receiver.Email;
            this.DeclaredValue = this.Source.DeclareValue;
            this.DeclaredCurrency = CurrencyCode.USD;
            // A non-positive declared weight falls back to 0.1 per product line, e.g. 3 lines give
            // 0.3, whatever the quantities.
            this.TotalWeight = this.Source.DeclareWeight <= 0 ? 0.1 * this.Source.Products.Count : this.Source.DeclareWeight;
            this.Remark = this.Source.Remark;
            this.Type = MyTypes[0];
            // Y/N text, defaulting to N.
            this.ReturnTrackingNo = "N";
            // With no products, ContainProduct keeps its previous collection, which is null after
            // construction, and validation then asks for at least one product.
            if (this.Source.Products != null && this.Source.Products.Count > 0)
            {
                // Replaces the collection with fresh OrderProduct wrappers, which raises
                // ContainProduct so bound lists refresh.
                this.ContainProduct = new ObservableCollection<OrderProduct>(this.Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }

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

        private ExpressType _expressType;

        /// <summary>
        /// 快递类型
        /// </summary>
        public ExpressType ExpressType
        {
            get { return _expressType; }
            set
            {
                if (_expressType != value)
                {
                    _expressType = value;
                    OnPropertyChanged("ExpressType");
                }
            }
        }

        private PayMethod _payMethod;

        /// <summary>
        /// 税金付款方式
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

        private CurrencyCode _declaredCurrency;

        /// <summary>
        /// 申报币种
        /// </summary>
        public CurrencyCode DeclaredCurrency
        {
            get { return _declaredCurrency; }
            set
            {
                if (_declaredCurrency != value)
                {
                    _declaredCurrency = value;
                    OnPropertyChanged("DeclaredCurrency");
                }
            }
        }

        private double _declaredValue;

        /// <summary>
        /// 申报总价值
        /// </summary>
        public double DeclaredValue
        {
            get { return _declaredValue; }
            set
            {
                if (_declaredValue != value)
                {
                    _declaredValue = value;
                    OnPropertyChanged("DeclaredValue");
                }
            }
        }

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

        private string _contact;

        /// <summary>
        /// 收件方联系人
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

        private string _country;

        /// <summary>
        /// 收件方国家（发给物流商的代码）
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

        private string _province;

        /// <summary>
        /// 收件方省份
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

        private string _city;

        /// <summary>
        /// 收件方城市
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

        private string _address;

        /// <summary>
        /// 收件方地址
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

        private string _receiverPostCode;

        /// <summary>
        /// 收件方邮编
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

        private string _tel;

        /// <summary>
        /// 收件方电话
        /// </summary>
        public string Tel
        {
            get { return _tel; }
            set
            {
                if (_tel != value)
                {
                    _tel = value;
                    OnPropertyChanged("Tel");
                }
            }
        }

        private string _mobile;

        /// <summary>
        /// 收件方手机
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

        private string _email;

        /// <summary>
        /// 收件方E-mail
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

        private MyTypes _type;

        /// <summary>
        /// 面单大小
        /// </summary>
        public MyTypes Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        private string _returnTrackingNo;

        /// <summary>
        /// 是否需要退件单号（Y/N）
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

        private string _isBat;

        /// <summary>
        /// 是否带电池
        /// </summary>
        public string IsBat
        {
            get { return _isBat; }
            set
            {
                if (_isBat != value)
                {
                    _isBat = value;
                    OnPropertyChanged("IsBat");
                }
            }
        }

        private DateTime? _sendStartTime;

        /// <summary>
        /// 取件时间
        /// </summary>
        public DateTime? SendStartTime
        {
            get { return _sendStartTime; }
            set
            {
                if (_sendStartTime != value)
                {
                    _sendStartTime = value;
                    OnPropertyChanged("SendStartTime");
                }
            }
        }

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

        private bool _isSubmitted;

        /// <summary>
        /// 是否已经提交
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

        private string _errorMessage;

        /// <summary>
        /// 提交失败的信息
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
                    // HasErrorMessage is raised here too because it is computed from ErrorMessage
                    // and has no setter of its own.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }

        /// <summary>
        /// 订单各字段和各商品的错误信息，全部通过时为空
        /// </summary>
        public string Error
        {
            get
            {
                // Only these six keys feed Error, joined by newlines with blanks dropped;
                // Province, postcode, phones, email and weight are not checked.
                string[] errors = { this["ExpressType"], this["Contact"], this["Country"], this["City"], this["Address"], this["ContainProduct"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ExpressType":
                        // Enum.IsDefined rejects any ExpressType value that is not a declared
                        // member of the enum.
                        if (!Enum.IsDefined(typeof(ExpressType), this.ExpressType))
                            return "请选择快递类型";
                        break;
                    case "Contact":
                        if (string.IsNullOrWhiteSpace(this.Contact))
                            return "收件人不能为空";
                        break;
                    case "Country":
                        if (string.IsNullOrWhiteSpace(this.Country))
                            return "收件人国家不能为空";
                        break;
                    case "City":
                        if (string.IsNullOrWhiteSpace(this.City))
                            return "收件人城市不能为空";
                        break;
                    case "Address":
                        if (string.IsNullOrWhiteSpace(this.Address))
                            return "收件人地址不能为空";
                        break;
                    case "ContainProduct":
                        if (this.ContainProduct == null || this.ContainProduct.Count == 0)
                            return "至少要有一个报关商品";
                        // Unlike the other cases this returns directly with every product's
                        // messages joined by newlines, which is empty when all products pass.
                        return string.Join(Environment.NewLine, this.ContainProduct.Select(p => p.Error).Where(e => !string.IsNullOrWhiteSpace(e)));
                }
                // Any column not listed, such as Province or TotalWeight, has no rule.
                return string.Empty;
            }
        }

        /// <summary>
        /// Kept as an explicit field so NonSerialized can apply to the handler list; the event
        /// below only forwards add and remove.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
