/*
 * Wraps one logistics order in an editable, bindable form that an editing screen can change
 * without touching the order itself. The constructor stores the order as Source and calls Reset,
 * which copies receiver, tracking, weight and product data into change-notifying properties.
 * Choosing a delivery Method looks up the receiver's City in Helper.PlaceDic, fills OrderCitys
 * with the matching places and preselects the first one as OrderCityClass. Validation goes through
 * IDataErrorInfo, and lookup failures are reported through ErrorMessage and HasErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.TELBEDEX
{
    /// <summary>
    /// 预先获取物流单中信息，方便在界面中修改.
    /// </summary>
    public class OrderInfo : IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the bindable properties; each setter raises PropertyChanged only when
        /// the new value differs from the stored one by the != test.
        /// </summary>
        private Map _method;
        private Place _orderCityClass;
        private List<Place> _orderCitys;
        private string _building1;
        private string _mobile;
        private int _weight;
        /// <summary>
        /// Starts as today's date with the time cut to midnight; Reset does not touch this, Pay or
        /// SendType, so these defaults or user edits survive a Reset.
        /// </summary>
        private DateTime _sendDate = DateTime.Now.Date;
        private int _pay = 2;
        private int _sendType = 1;
        private string _trackNum;
        private string _orderNo;
        private bool _readOnly;
        private string _fullName;
        private Country2 _country;
        private string _street;
        private string _city;
        private string _state;
        private string _postalCode;
        private string _company;
        private string _phone;
        private string _email;
        private ObservableCollection<OrderProduct> declareInvoices;
        private string _errorMessage;
        private bool _isSubmitted;

        /// <summary>
        /// Takes the order to edit; Reset needs Source to be set first, so the null check and the
        /// assignment must come before it.
        /// </summary>
        public OrderInfo(LogisticsOrder2 order)
        {
            if (order == null)
            {
                // The exception names the parameter "Order" as written, not the real parameter
                // name.
                throw new ArgumentNullException("Order");
            }

            Source = order;
            Reset();
        }

        /// <summary>
        /// 重置.
        /// </summary>
        public void Reset()
        {
            // Reset overwrites the editable fields from Source again, but leaves Method, the place
            // selection, Company and ErrorMessage as they are.
            OrderNo = Source.Number;
            // An order number longer than 20 characters turns ReadOnly on; nothing in Reset turns
            // it off again, so it stays on across later resets.
            if (OrderNo.Length > 20)
            {
                ReadOnly = true;
            }

            // Source.Receiver and Source.OldLogistics must be non-null, since their members are
            // read without checks.
            Country = Source.Receiver.Country;
            FullName = Source.Receiver.Name;
            Street = Source.Receiver.Street;
            City = Source.Receiver.City;
            State = Source.Receiver.Province;
            PostalCode = Source.Receiver.Postcode;
            // Each phone field falls back to the other when it is null or whitespace: with Tel
            // blank and Mobile "X", both Phone and Mobile become "X".
            Phone = string.IsNullOrWhiteSpace(Source.Receiver.Tel) ? Source.Receiver.Mobile : Source.Receiver.Tel;
            Mobile = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) ? Source.Receiver.Tel : Source.Receiver.Mobile;
            Email = Source.Receiver.Email;
            TrackNum = Source.OldLogistics.TrackingNumber;
            
            // The declared weight is multiplied by 1000 and truncated, so 0.2567 gives 256; a
            // declared weight of exactly 0 becomes 100 instead.
            Weight = Source.DeclareWeight == 0 ? 100 : (int)(Source.DeclareWeight * 1000);

            Building1 = ".";

            // 产品
            if (Source.Products != null && Source.Products.Count > 0)
            {
                // Each source product is wrapped in its own OrderProduct; when Products is null or
                // empty the current DeclareInvoices collection is kept as it is.
                DeclareInvoices = new ObservableCollection<OrderProduct>(this.Source.Products.Select((p) => new OrderProduct(p)).ToArray());
            }
        }

        /// <summary>
        /// 获取或者设置投递方式.
        /// </summary>
        public Map Method
        {
            // The delivery method; setting it also rebuilds the list of selectable delivery places
            // for the current City.
            get
            {
                return _method;
            }

            set
            {
                if (_method != value)
                {
                    _method = value;
                    // The change is announced before the place lookup, so Method stays set even
                    // when the lookup returns early or fails.
                    OnPropertyChanged("Method");

                    if (value != null)
                    {
                        if (Helper.PlaceDic == null)
                        {
                            // Without a place dictionary the method is kept but OrderCitys and
                            // OrderCityClass stay as they were.
                            return;
                        }

                        // City must be non-null here, because ToUpper runs outside the try block;
                        // the upper-cased text is the dictionary key.
                        string city = this.City.ToUpper();
                        try
                        {
                            // Keeps the places for this city whose DeliveryId, as text, is
                            // contained in the method's Value; a city missing from the dictionary
                            // throws here and goes to the catch.
                            var places = Helper.PlaceDic[city].Where(t => value.Value.Contains(t.DeliveryId.ToString())).ToList();

                            if (places != null)
                            {
                                OrderCitys = new List<Place>(places);
                            }
                            else
                            {
                                OrderCitys = new List<Place>();
                            }

                            if (OrderCitys.Count > 0)
                            {
                                // The first matching place becomes the selection; with no matches
                                // the previous OrderCityClass stays selected.
                                OrderCityClass = OrderCitys.FirstOrDefault();
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure in the lookup is reported by naming the chosen method in
                            // ErrorMessage; a later successful lookup does not clear this message.
                            this.ErrorMessage = string.Format("该城市不存在{0}的站点", value.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selected delivery place; the indexer reports it as required when it is null.
        /// </summary>
        public Place OrderCityClass
        {
            get
            {
                return _orderCityClass;
            }

            set
            {
                if (_orderCityClass != value)
                {
                    _orderCityClass = value;
                    OnPropertyChanged("OrderCityClass");
                }
            }
        }

        /// <summary>
        /// The places offered for the current Method, replaced as a whole list on each lookup so
        /// bindings see one change.
        /// </summary>
        public List<Place> OrderCitys
        {
            get
            {
                return _orderCitys;
            }

            set
            {
                if (_orderCitys != value)
                {
                    _orderCitys = value;
                    OnPropertyChanged("OrderCitys");
                }
            }
        }

        public string Building1
        {
            get
            {
                return _building1;
            }

            set
            {
                if (_building1 != value)
                {
                    _building1 = value;

                    OnPropertyChanged("Building1");
                }
            }
        }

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

        public int Weight
        {
            get
            {
                return _weight;
            }

            set
            {
                if (_weight != value)
                {
                    _weight = value;

                    OnPropertyChanged("Weight");
                }
            }
        }

        /// <summary>
        /// 获取或设置发货日期.
        /// </summary>
        public DateTime SendDate
        {
            get
            {
                return _sendDate;
            }

            set
            {
                if (_sendDate != value)
                {
                    _sendDate = value;
                    OnPropertyChanged("SendDate");
                }
            }
        }

        public int Pay
        {
            get
            {
                return _pay;
            }

            set
            {
                if (_pay != value)
                {
                    _pay = value;
                    OnPropertyChanged("Pay");
                }
            }
        }

        public int SendType
        {
            get
            {
                return _sendType;
            }

            set
            {
                if (_sendType != value)
                {
                    _sendType = value;
                    OnPropertyChanged("SendType");
                }
            }
        }

        public string TrackNum
        {
            get
            {
                return _trackNum;
            }

            set
            {
                if (_trackNum != value)
                {
                    _trackNum = value;
                    OnPropertyChanged("TrackNum");
                }
            }
        }

        public string OrderNo
        {
            get
            {
                return _orderNo;
            }

            set
            {
                if (_orderNo != value)
                {
                    _orderNo = value;
                    OnPropertyChanged("OrderNo");
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }

            set
            {
                if (_readOnly != value)
                {
                    _readOnly = value;
                    OnPropertyChanged("ReadOnly");
                }
            }
        }

        /// <summary>
        /// The wrapped order, set once by the constructor and read by Reset as the source of every
        /// copied value.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        public string FullName
        {
            get
            {
                return _fullName;
            }

            set
            {
                if (_fullName != value)
                {
                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        public Country2 Country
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

        public string Street
        {
            get
            {
                return _street;
            }

            set
            {
                if (_street != value)
                {
                    _street = value;
                    OnPropertyChanged("Street");
                }
            }
        }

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

        public string PostalCode
        {
            get
            {
                return _postalCode;
            }

            set
            {
                if (_postalCode != value)
                {
                    _postalCode = value;
                    OnPropertyChanged("PostalCode");
                }
            }
        }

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

                    OnPropertyChanged("Company");
                }
            }
        }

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

        public ObservableCollection<OrderProduct> DeclareInvoices
        {
            get
            {
                return declareInvoices;
            }

            set
            {
                if (declareInvoices != value)
                {
                    declareInvoices = value;
                    OnPropertyChanged("DeclareInvoices");
                }
            }
        }

        /// <summary>
        /// Message shown for a failed place lookup.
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
                    // HasErrorMessage is computed from ErrorMessage, so its change must be raised
                    // here for bindings to refresh.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            get
            {
                // True only when the message holds some non-whitespace text.
                return !string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }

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
        /// Collects the indexer messages for Country, OrderCityClass and Phone and joins the
        /// non-blank ones with line breaks; Country has no case in the indexer, so it adds an empty
        /// string that the filter drops.
        /// </summary>
        public string Error
        {
            get
            {
                List<string> errors = new List<string>();
                errors.Add(this["Country"]);
                errors.Add(this["OrderCityClass"]);
                errors.Add(this["Phone"]);
                return string.Join(Environment.NewLine, errors.Where((e) => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns a message for a named property, or an empty string when the value is valid or
        /// the name has no rule.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = string.Empty;
                switch (columnName)
                {
                    case "OrderCityClass":
                        if (OrderCityClass == null)
                        {
                            // Returns at once with the message; valid values and unknown names
                            // fall through to the empty string.
                            return "派送站点不可为空!";
                        }

                        break;
                    case "Phone":
                        if (string.IsNullOrWhiteSpace(Phone))
                        {
                            return "电话不能为空!";
                        }

                        break;
                }

                return error;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
