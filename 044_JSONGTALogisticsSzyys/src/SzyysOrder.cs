/*
 * Editable shipping order for the Szyys carrier, wrapping a LogisticsOrder2 and copying its
 * receiver, reference and products into bindable properties. The constructor stores the source and
 * calls reset, which can be called again later to discard edits and reload every mapped value from
 * Source. Setters raise PropertyChanged only on real changes, and payment and package types are
 * chosen from shared static option lists. Validation requires only the recipient name, while
 * ErrorMessage and HasErrorMessage carry a message assigned from outside the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using JSON.GTA.Logistics.Szyys.Properties;

namespace JSON.GTA.Logistics.Szyys
{
    public class SzyysOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Marked NonSerialized so that serializers honouring the attribute skip the subscriber
        /// list.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        #region 静态变量
        /// <summary>
        /// Payment-type options shared by every order instance; reset selects the item whose Value
        /// is "1".
        /// </summary>
        public static readonly List<MyType> PaymentTypeIds = new List<MyType>
        {
            new MyType(){ Name="现金", Value="1"},
            new MyType(){ Name="月结", Value="2"},
            new MyType(){ Name="招行", Value="3"}
        };

        /// <summary>
        /// Package-type options shared by every order instance; reset defaults to the item whose
        /// Value is "1".
        /// </summary>
        public static readonly List<MyType> PackTypeIds = new List<MyType>
        {
            new MyType(){ Name = "包裹", Value = "1"},
            new MyType(){ Name = "文件", Value = "2"},
            new MyType(){ Name = "防水袋", Value = "3"},
        };
        #endregion

        #region 字段
        private ObservableCollection<OrderProduct> _containProduct;

        /// <summary>
        /// Holds the whole channel object rather than its key, so its PrintTypes travel with the
        /// selection.
        /// </summary>
        SzyysChannels shipmentId;//发货产品
        string countryIso;          //国家简码
        string customerCode;        //客户单号
        MyType paymentTypeId;       //付款类型
        MyType packTypeId;          //包裹类型
        string note;        //备注
        string recipients;        //收件人

        string addr1;       //地址
        string addr2;       //地址
        string city;        //城市
        string state;       //州
        string zip;     //邮编
        string tel;     //电话
        string phone;       //手机
        string email;       //邮箱
         #endregion

        #region INotifyPropertyChanged 成员
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// The order this instance was built from. reset reads from it every time, so it must stay
        /// non-null.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }
        public SzyysOrder(LogisticsOrder2 data)
        {
            // Null input is rejected here because reset dereferences Source immediately.
            if (data == null)
                throw new ArgumentNullException("data");
            this.Source = data;

            this.reset();
        }
        
        /// <summary>
        /// Overwrites every mapped property from Source, which also reverts user edits.
        /// Source.Receiver and its Country must be non-null, or this throws a
        /// NullReferenceException. ShipmentId, ErrorMessage and IsSubmitted are not touched.
        /// </summary>
        public void reset()
        {
            CountryIso = Source.Receiver.Country.Code ;
            CustomerCode = Source.Number;
            // FirstOrDefault returns the instance stored in the static list, so the selected value
            // is reference-equal to one of the options. If no option had the Value "1", the result
            // would be null.
            PaymentTypeId = PaymentTypeIds.FirstOrDefault(s => s.Value == "1");
            PackTypeId = PackTypeIds.FirstOrDefault(s => s.Value == "1");
            Note = Source.Remark;
            Recipients = Source.Receiver.Name;
            Addr1 = Source.Receiver.Street1;
            Addr2 = Source.Receiver.Street2;
            City = Source.Receiver.City;
            State = Source.Receiver.Province;
            Zip = Source.Receiver.Postcode;
            // Tel and Phone fall back to each other when the preferred value is blank or four
            // characters or fewer. Example: Tel "555" and Mobile "12345678" give Tel "12345678"
            // and Phone "12345678". Tel "12345" and Mobile "" give Tel "12345" and Phone "12345".
            // If both are short, each takes the other's value.
            Tel = string.IsNullOrWhiteSpace(Source.Receiver.Tel) || Source.Receiver.Tel.Length <= 4 ? Source.Receiver.Mobile : Source.Receiver.Tel;
            Phone = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) || Source.Receiver.Mobile.Length <= 4 ? Source.Receiver.Tel : Source.Receiver.Mobile;
            Email = Source.Receiver.Email;

            // The product collection is replaced only when the source has products. With none, a
            // later reset keeps whatever collection was set before, and a fresh order leaves it
            // null.
            if (Source.Products != null && Source.Products.Count > 0)
            {
                // Each source product becomes a new OrderProduct holding copied values, so edits
                // to the lines do not write back to Source.Products.
                this.ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }

        /// <summary>
        /// 包含货物
        /// </summary>
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set
            {
                // This is a reference comparison, so assigning a new collection always notifies,
                // even when it holds the same items.
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }

        /// <summary>
        /// 发货产品
        /// </summary>
        public SzyysChannels ShipmentId
        {
            get
            {
                return shipmentId;
            }
            set
            {
                // SzyysChannels defines no equality, so this compares references.
                if (shipmentId != value)
                {
                    shipmentId = value;
                    OnPropertyChanged("ShipmentId");
                }
            }
        }
        /// <summary>
        /// 国家简码
        /// </summary>
        public string CountryIso
        {
            get
            {
                return countryIso;
            }
            set
            {
                if (countryIso != value)
                {
                    countryIso = value;
                    OnPropertyChanged("CountryIso");
                }
            }
        }

        /// <summary>
        /// 客户单号
        /// </summary>
        public string CustomerCode
        {
            get
            {
                return customerCode;
            }
            set
            {
                if (customerCode != value)
                {
                    customerCode = value;
                    OnPropertyChanged("CustomerCode");
                }
            }
        }

        /// <summary>
        /// 付款类型
        /// </summary>
        public MyType PaymentTypeId
        {
            get
            {
                return paymentTypeId;
            }
            set
            {
                // MyType defines no equality, so any different instance counts as a change, even
                // one with the same Name and Value.
                if (paymentTypeId != value)
                {
                    paymentTypeId = value;
                    OnPropertyChanged("PaymentTypeId");
                }
            }
        }

        /// <summary>
        /// 包裹类型
        /// </summary>
        public MyType PackTypeId
        {
            get
            {
                return packTypeId;
            }
            set
            {
                if (packTypeId != value)
                {
                    packTypeId = value;
                    OnPropertyChanged("PackTypeId");
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                if (note != value)
                {
                    note = value;
                    OnPropertyChanged("Note");
                }
            }
        }

        /// <summary>
        /// 收件人
        /// </summary>
        public string Recipients
        {
            get
            {
                return recipients;
            }
            set
            {
                if (recipients != value)
                {
                    recipients = value;
                    OnPropertyChanged("Recipients");
                }
            }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string Addr1
        {
            get
            {
                return addr1;
            }
            set
            {
                if (addr1 != value)
                {
                    addr1 = value;
                    OnPropertyChanged("Addr1");
                }
            }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string Addr2
        {
            get
            {
                return addr2;
            }
            set
            {
                if (addr2 != value)
                {
                    addr2 = value;
                    OnPropertyChanged("Addr2");
                }
            }
        }
        /// <summary>
        /// 城市
        /// </summary>
        public string City
        {
            get
            {
                return city;
            }
            set
            {
                if (city != value)
                {
                    city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        /// <summary>
        /// 州
        /// </summary>
        public string State
        {
            get
            {
                return state;
            }
            set
            {
                if (state != value)
                {
                    state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// 邮编
        /// </summary>
        public string Zip
        {
            get
            {
                return zip;
            }
            set
            {
                if (zip != value)
                {
                    zip = value;
                    OnPropertyChanged("Zip");
                }
            }
        }

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel
        {
            get
            {
                return tel;
            }
            set
            {
                if (tel != value)
                {
                    tel = value;
                    OnPropertyChanged("Tel");
                }
            }
        }

        /// <summary>
        /// 手机
        /// </summary>
        public string Phone
        {
            get
            {
                return phone;
            }
            set
            {
                if (phone != value)
                {
                    phone = value;
                    OnPropertyChanged("Phone");
                }
            }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                if (email != value)
                {
                    email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        private bool _isSubmitted;
        /// <summary>
        /// Not touched by reset, so its value survives a reload of the other fields.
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
                    this.OnPropertyChanged("IsSubmitted");
                }
            }
        }

        #region IDataErrorInfo 成员

        /// <summary>
        /// Only the Recipients check feeds the object-level error. Blank entries are dropped, so an
        /// order with a recipient name returns an empty string.
        /// </summary>
        public string Error
        {
            get
            {

                string[] errors = {
                                      this["Recipients"]
                                  };
                return string.Join(System.Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns the NotNull resource text for Recipients when it is null, empty or whitespace.
        /// All other columns, including Addr1, Zip and CountryIso, report no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Recipients" && string.IsNullOrWhiteSpace(this.Recipients))
                    return Properties.Resources.NotNull;

                return string.Empty;
            }
        }

        private string _errorMessage;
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
                    this.OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage is derived from ErrorMessage, so its notification must be
                    // raised here too, or bindings on it would not refresh.
                    this.OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        /// <summary>
        /// True for any non-blank message; whitespace-only text counts as no error.
        /// </summary>
        public bool HasErrorMessage { get { return !string.IsNullOrWhiteSpace(ErrorMessage); } }

        #endregion
    }

    /// <summary>
    /// Plain name and value pair used for the option lists, with no change notification and no
    /// equality override.
    /// </summary>
    public class MyType
    {
        public string Value { set; get; }
        public string Name { set; get; }
    }
}
