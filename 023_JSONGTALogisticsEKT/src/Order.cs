/*
 * Order wraps one LogisticsOrder2 as an editable, bindable view. The constructor stores the source
 * and calls reset, which copies the receiver fields, the order number and the product list into
 * observable properties. Every setter raises PropertyChanged only when the new value differs from
 * the stored one, so assigning the same value again stays silent. Verify also drives IsCheck and
 * ForceVerify, and ErrorMessage also notifies HasErrorMessage. OrderProduct does the same for each
 * product line, fills a missing declared weight or value with a default, and reports validation of
 * Sku and Count through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.EKT
{
    public class Order : INotifyPropertyChanged, IDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers this does nothing; each setter calls it after storing the new value,
        /// so a handler that reads the property sees the updated state.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Set once in the constructor, after the null check, so it is never null; reset reads from
        /// it on every call.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }


        /// <summary>
        /// Starts at "1", which agrees with the initial true of _isCheck and "1" of _forceVerify,
        /// so the three are consistent before any assignment.
        /// </summary>
        private string _verify = "1";

        /// <summary>
        /// 表示目的机场海外再次报关得真实性，1表示真实，2表示不真实ECCN
        /// </summary>
        public string Verify
        {
            get { return _verify; }
            set
            {
                if (_verify != value)
                {
                    _verify = value;
                    // Raised before IsCheck and ForceVerify are updated, so a handler for Verify
                    // still sees their previous values.
                    OnPropertyChanged("Verify");
                    // Any value other than "1", including null, clears IsCheck; going back to "1"
                    // sets IsCheck and also forces ForceVerify to "1". Example: "1" to "2" gives
                    // IsCheck false with ForceVerify unchanged; then "2" to "1" gives IsCheck true
                    // and ForceVerify "1".
                    if (value != "1")
                    {
                        IsCheck = false;
                    }
                    else
                    {
                        IsCheck = true;
                        ForceVerify = "1";
                    }
                }
            }
        }

        private bool _isCheck = true;
        /// <summary>
        /// 属性验证
        /// </summary>
        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                if (_isCheck != value)
                {
                    _isCheck = value;
                    OnPropertyChanged("IsCheck");
                }
            }
        }

        private string _forceVerify = "1";

        /// <summary>
        /// Within this class only the Verify setter writes it, and only ever the value "1".
        /// </summary>
        public string ForceVerify
        {
            get { return _forceVerify; }
            set
            {
                if (_forceVerify != value)
                {
                    _forceVerify = value;
                    OnPropertyChanged("ForceVerify");
                }
            }
        }

        public Order(LogisticsOrder2 data)
        {
            // Rejects a null order before anything is stored, so reset can rely on Source being
            // set.
            if (data == null) throw new ArgumentNullException("data");
            Source = data;
            // Runs while no handler can be attached yet, so the notifications it raises here reach
            // nobody.
            reset();
        }

        /// <summary>
        /// Overwrites any edits made through the properties with the values from Source; because
        /// the setters skip equal values, only the fields that actually differ notify. It reads
        /// Source.Receiver and Receiver.Country directly, so both must be non-null when it runs.
        /// </summary>
        public void reset()
        {
            ConsigneeName = Source.Receiver.Name;
            Address1 = Source.Receiver.Street1;
            Address2 = Source.Receiver.Street2;
            // Joins Tel and Mobile with a comma after dropping null or whitespace entries. For
            // example, Tel "123" and Mobile "" give "123"; both present give "123,456"; neither
            // gives an empty string.
            ApTel = string.Join(",", new[] { Source.Receiver.Tel, Source.Receiver.Mobile }.Where(t => !string.IsNullOrWhiteSpace(t)));
            ZipCode = Source.Receiver.Postcode;
            CsRefNo = Source.Number;
            City = Source.Receiver.City;
            Province = Source.Receiver.Province;
            Apdestination = Source.Receiver.Country.Code;
            // When Products is null or empty, ContainProduct is left as it was: null on the first
            // call, or the previously built list on a later reset.
            if (Source.Products != null && Source.Products.Count > 0)
            {
                // Each call builds a new collection of new OrderProduct wrappers, so the setter
                // sees a different reference and raises ContainProduct. Earlier wrappers, and the
                // edits made on them, are dropped.
                ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }

        private ObservableCollection<OrderProduct> _containProduct;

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
        /// Holds and notifies a flag only; nothing in this class reads or sets it.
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
        private ETKChannel apmethod;
        /// <summary>
        /// 集运方式
        /// </summary>
        public ETKChannel Apmethod
        {
            get { return apmethod; }
            set
            {
                if (apmethod != value)
                {
                    apmethod = value;
                    OnPropertyChanged("Apmethod");
                }
            }
        }
        private string apname;

        public string ConsigneeName
        {
            get { return apname; }
            set
            {
                if (apname != value)
                {
                    apname = value;
                    // The event name matches the property name ConsigneeName, so
                    // bindings to ConsigneeName are told of changes.
                    OnPropertyChanged("ConsigneeName");
                }
            }
        }
        private string apaddress;
        /// <summary>
        /// 收件人地址
        /// </summary>
        public string Address1
        {
            get { return apaddress; }
            set
            {
                if (apaddress != value)
                {
                    apaddress = value;
                    OnPropertyChanged("Address1");
                }
            }
        }
        private string apdestination;
        /// <summary>
        /// 收件国代码
        /// </summary>
        public string Apdestination
        {
            get { return apdestination; }
            set
            {
                if (apdestination != value)
                {
                    apdestination = value;
                    OnPropertyChanged("Apdestination");
                }
            }
        }
        private string apTel;

        public string ApTel
        {
            get { return apTel; }
            set
            {
                if (apTel != value)
                {
                    apTel = value;
                    OnPropertyChanged("ApTel");
                }
            }
        }

        /// <summary>
        /// Not filled by reset, so it stays null until it is assigned from outside.
        /// </summary>
        private string _apEmail;

        public string ApEmail
        {
            get { return _apEmail; }
            set
            {
                if (_apEmail != value)
                {
                    _apEmail = value;
                    OnPropertyChanged("ApEmail");
                }
            }
        }

        private string zipCode;

        public string ZipCode
        {
            get { return zipCode; }
            set
            {
                if (zipCode != value)
                {
                    zipCode = value;
                    OnPropertyChanged("ZipCode");
                }
            }
        }
        private string refNo;

        public string CsRefNo
        {
            get { return refNo; }
            set
            {
                if (refNo != value)
                {
                    refNo = value;
                    // The event name matches the property name CsRefNo, so bindings
                    // to CsRefNo are told of changes.
                    OnPropertyChanged("CsRefNo");
                }
            }
        }
        private string city;

        public string City
        {
            get { return city; }
            set
            {
                if (city != value)
                {
                    city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        private string province;

        public string Province
        {
            get { return province; }
            set
            {
                if (province != value)
                {
                    province = value;
                    OnPropertyChanged("Province");
                }
            }
        }


        private string address2;

        public string Address2
        {
            get { return address2; }
            set
            {
                if (address2 != value)
                {
                    address2 = value;
                    OnPropertyChanged("Address2");
                }
            }
        }

        private Map _selectOrderType;
        /// <summary>
        /// Also left untouched by reset, so its value survives a reset.
        /// </summary>
        public Map SelectOrderType
        {
            get { return _selectOrderType; }
            set
            {
                if (_selectOrderType != value)
                {
                    _selectOrderType = value;
                    OnPropertyChanged("SelectOrderType");
                }
            }
        }

        /// <summary>
        /// The errors array is empty, so the join always yields an empty string and an Order never
        /// reports an object-level error.
        /// </summary>
        public string Error
        {
            get
            {
                string[] errors = new string[] { };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns an empty string for every column, so bindings that validate through
        /// IDataErrorInfo never see a field error on Order itself; the per-line checks are on
        /// OrderProduct.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return string.Empty;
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
                    // HasErrorMessage has no setter and is computed from ErrorMessage, so it is
                    // notified here to keep bindings to it current.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            // True only when the text has a non-whitespace character: null, "" and "  " all give
            // false.
            get { return !string.IsNullOrWhiteSpace(ErrorMessage); }
        }
    }

    /// <summary>
    /// Bindable copy of one LogisticsProduct2 line, with validation of Sku and Count.
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// NonSerialized can mark only a field, which is why the event is declared with explicit
        /// add and remove accessors over this delegate; handlers are then left out when the object
        /// is serialized.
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
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Expects a non-null data. Unit is not filled here and stays null.
        /// </summary>
        public OrderProduct(LogisticsProduct2 data)
        {
            CnName = data.TradeNameCn;
            EnName = data.TradeNameEn;
            Count = data.Quantity;
            // A missing DeclareWeight becomes 0.1 and a missing DeclareValue becomes 2, while a
            // present value, even 0, is kept. For example, DeclareWeight null and DeclareValue 5
            // give Weigth 0.1 and DelcareValue 5.
            Weigth = !data.DeclareWeight.HasValue ? 0.1 : data.DeclareWeight.Value;//重量默认值
            DelcareValue = !data.DeclareValue.HasValue ? 2 : data.DeclareValue.Value;//申报值
            Sku = data.SkuCode;
            ImagUrl = data.ImageUri;
        }

        private double wweight { get; set; }

        private double ddeclarevalue { get; set; }

        private string _enName;

        public string EnName
        {
            get { return _enName; }
            set
            {
                if (_enName != value)
                {
                    _enName = value;
                    OnPropertyChanged("EnName");
                }
            }
        }

        private string _cnName;
        public string CnName
        {
            get { return _cnName; }
            set
            {
                if (_cnName != value)
                {
                    _cnName = value;
                    OnPropertyChanged("CnName");
                }
            }
        }

        private int _count;

        public int Count
        {
            get { return _count; }
            set
            {
                if (_count != value)
                {
                    _count = value;
                    OnPropertyChanged("Count");
                }
            }
        }

        private string _unit;

        public string Unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }

        private double _weigth;
        public double Weigth
        {
            get { return _weigth; }
            set
            {
                // Compared with exact double equality, so only an identical value skips the
                // notification.
                if (_weigth != value)
                {
                    _weigth = value;
                    OnPropertyChanged("Weigth");
                }
            }
        }

        private double _delcareValue;

        public double DelcareValue
        {
            get { return _delcareValue; }
            set
            {
                if (_delcareValue != value)
                {
                    _delcareValue = value;
                    OnPropertyChanged("DelcareValue");
                }
            }
        }

        private string _sku;
        public string Sku
        {
            get { return _sku; }
            set
            {
                if (_sku != value)
                {
                    _sku = value;
                    OnPropertyChanged("Sku");
                }
            }
        }

        private string _imagUrl;

        public string ImagUrl
        {
            get { return _imagUrl; }
            set
            {
                if (_imagUrl != value)
                {
                    _imagUrl = value;
                    OnPropertyChanged("ImagUrl");
                }
            }
        }

        /// <summary>
        /// Runs the Sku and Count checks through the indexer, drops the empty results and joins the
        /// rest with newlines; with both failing there are two lines, and with neither an empty
        /// string.
        /// </summary>
        public string Error
        {
            get
            {
                List<string> errors = new List<string>();
                errors.Add(this["Sku"]);
                errors.Add(this["Count"]);
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Only Sku and Count are checked; any other column name gives an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Sku":
                        // Null, empty or whitespace-only Sku fails.
                        if (string.IsNullOrWhiteSpace(Sku)) return "sku代码不能为空";
                        break;
                    case "Count":
                        // Fails for 0 or a negative count; Count 1 passes.
                        if (Count < 1) return "产品数量必须大于1";
                        break;
                }
                return string.Empty;
            }
        }
    }
}
