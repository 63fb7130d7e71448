/*
 * Wraps one source logistics order in a bindable order that can be validated before it is sent to
 * this carrier. The constructor calls Reset, which copies the receiver, remark, number and
 * products from the source. Reset picks the country whose RUtitile in the shared
 * ViewModels.AcceptCountrysList matches the receiver's country code. Setters raise PropertyChanged
 * only on a real change. CountryIso also signals ShipmentTypes, whose getter reads the same shared
 * dictionary, so the shipment choices follow the selected country. IDataErrorInfo checks the
 * recipient, country, shipment type and phone, while ErrorMessage and HasErrorMessage hold an
 * error that other code assigns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Express139
{
    public class Express139Order : INotifyPropertyChanged, IDataErrorInfo
    {
        #region 绑定属性
        /// <summary>
        /// NonSerialized keeps subscribed handlers out of any formatter that honors the attribute.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { if (_propertyChanged != null) _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public LogisticsOrder2 Source { get; private set; }
        /// <summary>
        /// A null source is rejected at once because Reset and the validation defaults read
        /// Source.Receiver and its fields.
        /// </summary>
        public Express139Order(LogisticsOrder2 data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            this.Source = data;

            this.Reset();
       
        }

        /// <summary>
        /// Reset can be called again to reapply the source values. A field is only overwritten when
        /// Reset reaches it, so a country with no match or an empty product list keeps whatever was
        /// there before.
        /// </summary>
        public void Reset()
        {
            if (ViewModels.AcceptCountrysList != null)
            {
                foreach (var item in ViewModels.AcceptCountrysList)
                {
                    // The first entry whose RUtitile equals the receiver's country code wins. With
                    // no match, CountryIso stays as it was, which is null on a new order.
                    if (item.Key.RUtitile == Source.Receiver.Country.Code)
                    {
                        // Setting CountryIso here also raises ShipmentTypes, so the shipment list
                        // refreshes at the same time.
                        this.CountryIso = item.Key;
                        break;
                    }
                }
            }
            this.CustomerCode = this.Source.Number;
            // The defaults are picked from the static option lists by Value, so the selected
            // objects are the same instances a bound list shows.
            this.Insurance = Insurances.FirstOrDefault(s => s.Value == "1");
            this.Deliverytype = Deliverytypes.FirstOrDefault(s => s.Value == "0");
            this.Note = this.Source.Remark;
            this.Recipients = Source.Receiver.Name;
            this.Addr1 = Source.Receiver.Street;
            this.City = Source.Receiver.City;
            this.State = Source.Receiver.Province;
            this.Zip = Source.Receiver.Postcode;
            // Phone takes the mobile number unless it is blank or at most 4 characters long, and
            // then falls back to Tel. For example, Mobile "1234" and Tel "5551234567" give Phone =
            // "5551234567".
            this.Phone = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) || Source.Receiver.Mobile.Length <= 4 ? this.Source.Receiver.Tel : this.Source.Receiver.Mobile;
            // This mirrors Phone. If both numbers are short, for example Mobile "12" and Tel "34",
            // the two values swap: Phone = "34" and Tel = "12".
            this.Tel = string.IsNullOrWhiteSpace(Source.Receiver.Tel) || Source.Receiver.Tel.Length <= 4 ? this.Source.Receiver.Mobile : this.Source.Receiver.Tel;
            this.Email = Source.Receiver.Email;
            if (this.Source.Products != null && this.Source.Products.Count > 0)
            {
                // Each source product is wrapped in an OrderProduct in a new collection, so the
                // bound list never aliases the source list.
                this.ContainProduct = new ObservableCollection<OrderProduct>(this.Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }

        private ObservableCollection<OrderProduct> _containProduct;
        /// <summary>
        /// 此订单下的所有产品
        /// </summary>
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


        /// <summary>
        /// 所有的国家列表
        /// </summary>
        public Dictionary<AcceptCountry, List<string>> AcceptCountrysList { get; set; }

        private string _shipmentType;
        /// <summary>
        ///选中的运输方式
        /// </summary>
        public string ShipmentType
        {
            get
            {
                return _shipmentType;
            }
            set
            {
                if (_shipmentType != value)
                {
                    _shipmentType = value;
                    OnPropertyChanged("ShipmentType");
                }
            }
        }

        /// <summary>
        /// Used only as a fallback by the getter below. Its setter raises no change notification.
        /// </summary>
        private List<string> _shipmentTypes;
        /// <summary>
        /// 此国家下可用是运输方式
        /// </summary>
        public List<string> ShipmentTypes
        {
            // The shared dictionary takes precedence over anything assigned through the setter
            // whenever a country is selected and matches an entry.
            get
            {
                if (this.CountryIso != null && ViewModels.AcceptCountrysList != null)
                {
                    foreach (var item in ViewModels.AcceptCountrysList)
                    {
                        // Countries are matched by RUtitile here, while AcceptCountry.Equals
                        // compares Title.
                        if (item.Key.RUtitile == this.CountryIso.RUtitile)
                            return item.Value;
                    }
                }
                // Reached when no country is selected, the shared list is null, or no key has this
                // RUtitile.
                return _shipmentTypes;
            }
            set
            {
                _shipmentTypes = value;
            }
        }

        private AcceptCountry _countryIso;
        /// <summary>
        /// 选中的国家
        /// </summary>
        public AcceptCountry CountryIso
        {
            get
            {
                return _countryIso;
            }
            set
            {
                // This != is reference inequality because AcceptCountry does not overload the
                // operator, so an equal but distinct instance still triggers notifications.
                // ShipmentType itself is left unchanged.
                if (_countryIso != value)
                {
                    _countryIso = value;
                    OnPropertyChanged("CountryIso");
                    OnPropertyChanged("ShipmentTypes");
                }
            }
        }

        private string _customerCode;
        /// <summary>
        /// 客户代码
        /// </summary>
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
        /// Static and shared by every order. Reset selects by the Value strings "0" and "1".
        /// </summary>
        public static readonly List<MyType> Insurances = new List<MyType>() {
            new MyType(){
            Name="需要",
            Value="0"},
            new MyType(){
            
            Name="不需要",
            Value="1"}};

        private MyType _insurance;
        /// <summary>
        /// 是否需要保险
        /// </summary>
        public MyType Insurance
        {
            get
            {
                return _insurance;
            }
            set
            {
                if (_insurance != value)
                {
                    _insurance = value;
                    OnPropertyChanged("Insurance");
                }
            }
        }

        private int? _passport;
        /// <summary>
        /// 护照
        /// </summary>
        public int? Passport
        {
            get
            {
                return _passport;
            }
            set
            {
                if (_passport != value)
                {
                    _passport = value;
                    OnPropertyChanged("Passport");
                }
            }
        }
        /// <summary>
        /// A static option list shared by all orders. Reset defaults Deliverytype to the entry
        /// whose Value is "0".
        /// </summary>
        public static readonly List<MyType> Deliverytypes = new List<MyType>() {
            new MyType(){
 Name="送货上门",
            Value="0"},
            new MyType(){
            
            Name="用户自提",
            Value="1"}};
        private MyType _deliverytype;
        /// <summary>
        /// 派送方式
        /// </summary>
        public MyType Deliverytype
        {
            get
            {
                return _deliverytype;
            }
            set
            {
                if (_deliverytype != value)
                {
                    _deliverytype = value;
                    OnPropertyChanged("Deliverytype");
                }
            }
        }

        private string _note;
        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            get
            {
                return _note;
            }
            set
            {
                if (_note != value)
                {
                    _note = value;
                    OnPropertyChanged("Note");
                }
            }
        }

        private string _recipients;
        /// <summary>
        /// 收件人
        /// </summary>
        public string Recipients
        {
            get
            {
                return _recipients;
            }
            set
            {
                if (_recipients != value)
                {
                    _recipients = value;
                    OnPropertyChanged("Recipients");
                }
            }
        }

        private string _addr1;
        /// <summary>
        /// 地址 
        /// </summary>
        public string Addr1
        {
            get
            {
                return _addr1;
            }
            set
            {
                if (_addr1 != value)
                {
                    _addr1 = value;
                    OnPropertyChanged("Addr1");
                }
            }
        }

        private string _addr2;
        /// <summary>
        /// 地址2
        /// </summary>
        public string Addr2
        {
            get
            {
                return _addr2;
            }
            set
            {
                if (_addr2 != value)
                {
                    _addr2 = value;
                    OnPropertyChanged("Addr2");
                }
            }
        }

        private string _city;
        /// <summary>
        /// 城市
        /// </summary>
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

        private string _state;
        /// <summary>
        /// 州/省
        /// </summary>
        public string State
        {
            get
            {
                return _state;
            }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        private string _zip;
        /// <summary>
        /// 邮编
        /// </summary>
        public string Zip
        {
            get
            {
                return _zip;
            }
            set
            {
                if (_zip != value)
                {
                    _zip = value;
                    OnPropertyChanged("Zip");
                }
            }
        }

        private string _tel;
        /// <summary>
        /// 收件人电话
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

        private string _phone;
        /// <summary>
        /// 收件人手机
        /// </summary>
        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                if (_phone != value)
                {
                    _phone = value;
                    OnPropertyChanged("Phone");
                }
            }
        }

        private string _email;
        /// <summary>
        /// 收件人邮箱
        /// </summary>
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

        private bool _isSubmitted;
        /// <summary>
        /// 是否已经提交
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
        #endregion
        #region 验证
        /// <summary>
        /// Runs the four checks below and joins the non-blank messages with newlines. It returns an
        /// empty string when all four pass. A blank Recipients and a blank Phone give two lines.
        /// </summary>
        public string Error
        {
            get
            {
                return String.Join(Environment.NewLine, new[] { 
                 this["Recipients"],
                   this["CountryIso"],
                   this["ShipmentType"],
                 this["Phone"]
        }.Where(e => !String.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Only these four column names are validated, and any other name returns String.Empty,
        /// meaning valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {

                    case "Recipients":
                        if (String.IsNullOrWhiteSpace(this.Recipients))
                            return "收件人" + JSON.GTA.Logistics.Express139.Properties.Resources.NotNull;
                        break;
                    case "CountryIso":
                        if (this.CountryIso == null)
                            return "国家" + JSON.GTA.Logistics.Express139.Properties.Resources.NotNull;
                        break;
                    case "ShipmentType":
                        // Only null fails here, so an empty string counts as a chosen shipment
                        // type. Recipients and Phone, by contrast, also reject whitespace.
                        if (this.ShipmentType == null)
                            return "运输方式" + JSON.GTA.Logistics.Express139.Properties.Resources.NotNull;
                        break;
                    case "Phone":
                        if (String.IsNullOrWhiteSpace(this.Phone))
                            return "联系方式" + JSON.GTA.Logistics.Express139.Properties.Resources.NotNull;
                        break;
                }

                return String.Empty;
            }
        }
        #endregion

        #region 错误信息
        private string _errorMessage;
        /// <summary>
        /// 错误信息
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
                    // HasErrorMessage is derived from ErrorMessage, so it is raised together with
                    // it to keep bindings on the flag current.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        /// <summary>
        /// 是否有错误
        /// </summary>
        public bool HasErrorMessage
        {
            get
            {
                // A message that is only whitespace counts as no error.
                return !string.IsNullOrWhiteSpace(this.ErrorMessage);
            }
        }
        #endregion
    }

    /// <summary>
    /// A display name paired with a code string, used for the insurance and delivery option lists.
    /// </summary>
    public class MyType
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class AcceptCountry
    {
        public AcceptCountry(string title, string ruTitile)
        {
            this.Title = title;
            this.RUtitile = ruTitile;
        }

        public string Title { get; set; }

        public string RUtitile { get; set; }

        /// <summary>
        /// Equality uses Title only, so two instances that differ only in RUtitile are equal, and
        /// as dictionary keys they collide.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is AcceptCountry && ((AcceptCountry)obj).Title == this.Title);
        }

        public override int GetHashCode()
        {
            // Hashes Title to stay consistent with Equals. Title must be non-null, or GetHashCode
            // throws.
            return this.Title.GetHashCode();
        }
    }
}
