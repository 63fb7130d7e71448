/*
 * Wraps a LogisticsOrder2 as an editable, bindable order for submission to the carrier. The
 * constructor stores the source order and calls reset, which copies receiver, weight, remark and
 * product data into change-notifying properties; calling reset again discards edits to those
 * fields. Each setter raises PropertyChanged only when the value differs. Validation follows
 * IDataErrorInfo: the indexer checks fields by name, and Error joins the messages for name,
 * address, country and phone. Submission state and error text travel in IsSubmitted and
 * ErrorMessage.
 */
using JSON.GTA.Entity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Veldevex
{
    public class VeldevexOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Marked so that a formatter honouring the attribute leaves the handler list out when
        /// serializing the order.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Holds the OrderProduct wrappers built by reset. It stays null until a source with at
        /// least one product is loaded.
        /// </summary>
        private ObservableCollection<OrderProduct> _containProduct;
        private string _saleNo;

        // Events
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this._propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(this._propertyChanged, value);
            }
            remove
            {
                this._propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(this._propertyChanged, value);
            }
        }

        // Methods
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// A null order is rejected before anything is stored, since reset dereferences Source
        /// straight away.
        /// </summary>
        public VeldevexOrder(LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            this.Source = order;
            // reset must run after Source is assigned, because it reads every value from it.
            this.reset();
        }
        // Properties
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
        public LogisticsOrder2 Source { get; private set; }
        /// <summary>
        /// Overwrites the editable fields from Source and raises PropertyChanged for each one that
        /// changes. TypeCode, ErrorMessage, IsSubmitted, ReturnValue and LogisticsTypeValue are
        /// left as they are.
        /// </summary>
        public void reset()
        {
            SaleNo = Source.Number;
            // Source.OldLogistics and Source.Receiver are dereferenced directly, so both must be
            // present.
            TrNum = Source.OldLogistics.TrackingNumber;
            FullName = Source.Receiver.Name;
            Tel = Source.Receiver.Tel;
            Phone = Source.Receiver.Mobile;
            Addr = Source.Receiver.Street;
            // Looks up the country list by code. If no entry matches, Country becomes null, and
            // the Country rule then reports it as missing.
            Country = Country2Collection.Current.FirstOrDefault(s => s.Code == Source.Receiver.Country.Code);
            State = Source.Receiver.Province;
            City = Source.Receiver.City;
            Zip = Source.Receiver.Postcode;
            // The declared weight passes through float before it is stored in the double property.
            Weight = (float)Source.DeclareWeight;
            Memo = Source.Remark;
            Email = Source.Receiver.Email;
            // The product list is rebuilt only when the source has at least one product. Otherwise
            // ContainProduct keeps its current collection, which is null on first construction.
            if (Source.Products!=null&& Source.Products.Count()>0) {
                // Each source product is wrapped in its own OrderProduct. The new collection
                // replaces the old one, so bindings see one ContainProduct change.
                ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.
                    Select(p => new OrderProduct(p)).ToArray());
            }
        }

        public string SaleNo
        {
            get { return _saleNo; }
            // Uses the same value check as the other setters, so reset raises SaleNo only when the
            // number actually differs.
            set { if (_saleNo != value) { _saleNo = value; OnPropertyChanged("SaleNo"); } }
        }

        private MyTypes typeCode;

        /// <summary>
        /// MyTypes defines no equality operator, so this comparison is by reference. Assigning a
        /// different instance with the same Code still raises a change.
        /// </summary>
        public MyTypes TypeCode
        {
            get { return typeCode; }
            set
            {
                if (this.typeCode != value)
                {
                    typeCode = value;
                    OnPropertyChanged("TypeCode");
                }
            }
        }
        /// <summary>
        /// 出仓单号
        /// </summary>
        private string trNum;
        /// <summary>
        /// 出仓单号
        /// </summary>
        public string TrNum
        {
            get { return trNum; }
            set
            {
                if (this.trNum != value)
                {
                    this.trNum = value;
                    OnPropertyChanged("TrNum");
                }
            }
        }
        /// <summary>
        /// 收件人姓名
        /// </summary>
        private string fullName;
        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string FullName
        {
            get { return fullName; }
            set
            {
                if (this.fullName != value)
                {
                    this.fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }
        /// <summary>
        /// 收件人手机
        /// </summary>
        private string phone;
        /// <summary>
        /// 收件人手机
        /// </summary>
        public string Phone
        {
            get { return phone; }
            set
            {
                if (this.phone != value)
                {
                    this.phone = value;
                    OnPropertyChanged("Phone");
                }
            }
        }
        /// <summary>
        /// 收件人固话
        /// </summary>
        private string tel;
        /// <summary>
        /// 收件人固话
        /// </summary>
        public string Tel
        {
            get { return tel; }
            set
            {
                if (this.tel != value)
                {
                    this.tel = value;
                    OnPropertyChanged("Tel");
                }
            }
        }
        /// <summary>
        /// Computed from Tel and Phone on each read; whitespace-only text counts as empty. No
        /// change event is ever raised under this name.
        /// </summary>
        public bool TelOrMobile
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Tel) || !string.IsNullOrWhiteSpace(Phone))
                {

                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 收件人邮箱
        /// </summary>
        private string email;
        /// <summary>
        /// 收件人邮箱
        /// </summary>
        public string Email
        {
            get { return email; }
            set
            {
                if (this.email != value)
                {
                    this.email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        /// <summary>
        /// 收件人地址
        /// </summary>
        private string addr;
        /// <summary>
        /// 收件人地址
        /// </summary>
        public string Addr
        {
            get { return addr; }
            set
            {
                if (this.addr != value)
                {
                    this.addr = value;
                    OnPropertyChanged("Addr");
                }
            }
        }
        /// <summary>
        /// 国家
        /// </summary>
        private Country2 country;
        /// <summary>
        /// 国家
        /// </summary>
        public Country2 Country
        {
            get { return country; }
            set
            {
                if (this.country != value)
                {
                    this.country = value;
                    OnPropertyChanged("Country");
                }
            }
        }
        /// <summary>
        /// 收件人省/州
        /// </summary>
        private string state;
        /// <summary>
        /// 收件人省/州
        /// </summary>
        public string State
        {
            get { return state; }
            set
            {
                if (this.state != value)
                {
                    this.state = value;
                    OnPropertyChanged("State");
                }
            }
        }
        /// <summary>
        /// 收件人城市
        /// </summary>
        private string city;
        /// <summary>
        /// 收件人城市
        /// </summary>
        public string City
        {
            get { return city; }
            set
            {
                if (this.city != value)
                {
                    this.city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        /// <summary>
        /// 收件人邮编
        /// </summary>
        private string zip;
        /// <summary>
        /// 收件人邮编
        /// </summary>
        public string Zip
        {
            get { return zip; }
            set
            {
                if (this.zip != value)
                {
                    this.zip = value;
                    OnPropertyChanged("Zip");
                }
            }
        }
        /// <summary>
        /// 重量，KG
        /// </summary>
        private double weight;
        /// <summary>
        /// 重量，KG
        /// </summary>
        public double Weight
        {
            get { return weight; }
            set
            {
                // Exact floating-point comparison, so any differing value, however small, raises
                // Weight.
                if (this.weight != value)
                {
                    this.weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return memo; }
            set
            {
                if (this.memo != value)
                {
                    this.memo = value;
                    OnPropertyChanged("Memo");
                }
            }
        }
       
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
                    this._errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage is derived from this field, so its change is announced
                    // together with ErrorMessage.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        /// <summary>
        /// 是否存在错误
        /// </summary>
        public bool HasErrorMessage
        {
            // Null, empty and whitespace-only text all count as no error.
            get { return !String.IsNullOrWhiteSpace(ErrorMessage); }
        }
        /// <summary>
        /// 是否已经提交
        /// </summary>
        bool _isSubmitted = false;
        /// <summary>
        /// False after construction, and reset does not change it.
        /// </summary>
        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set
            {
                if (_isSubmitted != value)
                {
                    this._isSubmitted = value;
                    OnPropertyChanged("IsSubmitted");
                }
            }
        }
        /// <summary>
        /// 退回（Y）不退回（N）
        /// </summary>
        string _returnValue = "N";
        public string ReturnValue
        {
            get { return _returnValue; }
            set
            {
                if (_returnValue != value)
                {
                    this._returnValue = value;
                    OnPropertyChanged("ReturnValue");
                }
            }
        }
        /// <summary>
        /// 物流类型（礼品1/商品货样2/文件3/其他4）
        /// </summary>
        string _logisticsTypeValue = "4";
        /// <summary>
        /// Defaults to "4". Like ReturnValue, it is untouched by reset and not covered by
        /// validation.
        /// </summary>
        public string LogisticsTypeValue
        {
            get { return _logisticsTypeValue; }
            set
            {
                if (_logisticsTypeValue != value)
                {
                    this._logisticsTypeValue = value;
                    OnPropertyChanged("LogisticsTypeValue");
                }
            }
        }
        
        public string Error
        {
            get
            {
                // Collects the name, address, country and phone rules through the indexer.
                // TypeCode is checked only when a binding asks the indexer for it by name.
                string[] result = new string[]
                    {this["FullName"],this["Addr"],
                        this["Country"], this["Country"],this["TelOrMobile"] };
                // Empty results are filtered out before joining with newlines, so a valid order
                // gives an empty string. For example, a blank name alone yields just the name
                // message.
                return string.Join(Environment.NewLine, result.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Names without a case, such as Email or Zip, reach the final return and are
                // treated as valid.
                switch (columnName)
                {
                    case "FullName": return string.IsNullOrWhiteSpace(FullName) ? "收件人姓名不能为空" : string.Empty;
                    case "Addr": return string.IsNullOrWhiteSpace(Addr) ? "收件人地址不能为空" : string.Empty;
                    // Null is tested first, so Country.Code is never read through a null
                    // reference. A Country2 with a blank code fails the same way.
                    case "Country": return Country == null || string.IsNullOrWhiteSpace(Country.Code) ? "收件人国家不能为空" : string.Empty;
                    case "TelOrMobile": return TelOrMobile ? string.Empty : "电话和手机必须填写一个！";
                    // Requires a chosen MyTypes whose Code is not blank.
                    case "TypeCode": return TypeCode == null || string.IsNullOrWhiteSpace(TypeCode.Code) ? "请选择物流方式！" : string.Empty;
                }
                return string.Empty;
            }
        }
    }
}
