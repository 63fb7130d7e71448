/*
 * Wraps a LogisticsOrder2 source record in an editable model that data binding can observe and
 * validate. The constructor requires a non-null source and calls Reset, which assigns receiver,
 * remark, tracking and product data to properties; calling Reset again replaces edits to those
 * properties with source values. Each setter raises PropertyChanged only when the new value
 * differs, and ErrorMessage also raises HasErrorMessage. Validation through IDataErrorInfo checks
 * only ShippName and Channel, and Error joins their messages. BatteryTypes is one static list
 * shared by all instances and supplies the default BatteryType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.Winit
{
    public class WinitOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        #region
        /// <summary>
        /// The explicit event accessors store handlers in this field, and the NonSerialized
        /// attribute makes serializers that honour it skip the field.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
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

        /// <summary>
        /// Passed names must match property names exactly, or bound views listening for that
        /// property are not refreshed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        public LogisticsOrder2 Source { get; private set; }
        /// <summary>
        /// A null source throws ArgumentNullException before any property is set, so every
        /// constructed instance has a Source and already holds its values.
        /// </summary>
        public WinitOrder(LogisticsOrder2 data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            this.Source = data;
            Reset();
        }
        /// <summary>
        /// Properties with no mapping here (Channel, Company, Email, DoorNo, Recipient_phone,
        /// ErrorMessage, IsSubmitted) keep their current values. Because setters compare first, a
        /// property whose value is already equal raises no notification. Source.Receiver,
        /// Source.OldLogistics and Source.Products must be non-null, or this method throws
        /// NullReferenceException partway through.
        /// </summary>
        public void Reset()
        {
            RefNo = Source.Number;
            Recipient_province = Source.Receiver.Province;
            // A blank or whitespace-only province falls back to the city: Province "" and City
            // "Berlin" give Recipient_province "Berlin", while Recipient_city is still set to
            // "Berlin" below.
            if(string.IsNullOrWhiteSpace( Recipient_province)){
                Recipient_province = Source.Receiver.City;
            }
            ShippName = Source.Receiver.Name;
            Recipient_city = Source.Receiver.City;
            Recipient_address1 = Source.Receiver.Street1;
            Recipient_address2 = Source.Receiver.Street2;
            Recipient_postcode = Source.Receiver.Postcode;
            // Tel and Mobile are joined with "|", skipping null or blank entries: "123" and "456"
            // give "123|456", a blank Tel with "456" gives "456", and both blank give an empty
            // string.
            Tel = string.Join("|", new string[] { Source.Receiver.Tel, Source.Receiver.Mobile }.Where(t => !string.IsNullOrWhiteSpace(t)));
            Remark = Source.Remark;
            TrackNo = Source.OldLogistics.TrackingNumber;
            Country = Source.Receiver.Country;
            // Every Reset sets the battery type back to the first shared entry, the one whose
            // Value is "NOBattery", replacing any earlier choice.
            BatteryType = BatteryTypes.FirstOrDefault();
            // Each source product is wrapped in a new OrderProduct, so edits made through the
            // wrappers before this call are not kept.
            var pList = new List<OrderProduct>();
            foreach (var p in Source.Products)
            {
                pList.Add(new OrderProduct(p));
            }
            // A new collection instance replaces the old one, so views bound to the previous
            // instance must re-read OrderProducts when its change notification fires.
            OrderProducts = new ObservableCollection<OrderProduct>(pList);
        }

        string _trackNo;
        public string TrackNo
        {
            get { return _trackNo; } 
            set
            {
                if (_trackNo != value)
                {
                    _trackNo = value;
                    OnPropertyChanged("TrackNo");
                }
            }
        }

        ObservableCollection<OrderProduct> _orderProducts;
        public ObservableCollection<OrderProduct> OrderProducts
        {
            get { return _orderProducts; }
            set
            {
                // Collections are compared by reference, so assigning a new collection always
                // raises a notification, even when its items are equal.
                if (_orderProducts != value)
                {
                    _orderProducts = value;
                    OnPropertyChanged("OrderProducts");
                }
            }
        }
        string _refNo;
        public string RefNo
        {
            get { return _refNo; }
            set
            {
                if (_refNo != value)
                {
                    _refNo = value;
                    OnPropertyChanged("RefNo");
                }
            }
        }
        MyTypes otype;
        public MyTypes Channel
        {
            get { return otype; }
            set
            {
                if (otype != value)
                {
                    otype = value;
                    OnPropertyChanged("Channel");
                }
            }
        }
        Country2 _country;
        public Country2 Country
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
        /// <summary>
        /// The order of this list matters because Reset takes its first item as the default.
        /// Because the list is static, any change to it is visible to every WinitOrder.
        /// </summary>
        public static List<MyTypes> BatteryTypes = new List<MyTypes>() { 
        new MyTypes{Name = "不带电",Value = "NOBattery"},
        new MyTypes{Name = "带电",Value = "WithBattery"},
        new MyTypes{Name = "纯电池",Value = "Battery"},};
        string recipient_province;
        public string Recipient_province
        {
            get { return recipient_province; }
            set
            {
                if (recipient_province != value)
                {
                    recipient_province = value;
                    OnPropertyChanged("Recipient_province");
                }
            }
        }

        string recipient_city;
        public string Recipient_city
        {
            get { return recipient_city; }
            set
            {
                if (recipient_city != value)
                {
                    recipient_city = value;
                    OnPropertyChanged("Recipient_city");
                }
            }
        }
        string _company;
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

        string _shippName;
        public string ShippName
        {
            get { return _shippName; }
            set
            {
                if (_shippName != value)
                {
                    _shippName = value;
                    OnPropertyChanged("ShippName");
                }
            }
        }
        string _email;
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
        string recipient_address1;
        public string Recipient_address1
        {
            get { return recipient_address1; }
            set
            {
                if (recipient_address1 != value)
                {
                    recipient_address1 = value;
                    OnPropertyChanged("Recipient_address1");
                }
            }
        }
        string recipient_address2;
        public string Recipient_address2
        {
            get { return recipient_address2; }
            set
            {
                if (recipient_address2 != value)
                {
                    recipient_address2 = value;
                    OnPropertyChanged("Recipient_address2");
                }
            }
        }
        string _doorNo;
        public string DoorNo
        {
            get { return _doorNo; }
            set
            {
                if (_doorNo != value)
                {
                    _doorNo = value;
                    OnPropertyChanged("DoorNo");
                }
            }
        }
        string recipient_postcode;
        public string Recipient_postcode
        {
            get { return recipient_postcode; }
            set
            {
                if (recipient_postcode != value)
                {
                    recipient_postcode = value;
                    OnPropertyChanged("Recipient_postcode");
                }
            }
        }
        string tel;
        public string Tel
        {
            get { return tel; }
            set
            {
                if (tel != value)
                {
                    tel = value;
                    OnPropertyChanged("Tel");
                }
            }
        }
        string recipient_phone;
        public string Recipient_phone
        {
            get { return recipient_phone; }
            set
            {
                if (recipient_phone != value)
                {
                    recipient_phone = value;
                    OnPropertyChanged("Recipient_phone");
                }
            }
        }
        string _remark;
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
        MyTypes _batteryType;
        public MyTypes BatteryType
        {
            get { return _batteryType; }
            set
            {
                if (_batteryType != value)
                {
                    _batteryType = value;
                    OnPropertyChanged("BatteryType");
                }
            }
        }
        /// <summary>
        /// Text of the last failure reported for this order; a null, empty or whitespace value
        /// means there is no error.
        /// </summary>
        string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage has no setter of its own. It is raised here so bound views
                    // re-read it whenever the message changes.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        public bool HasErrorMessage
        {
            get
            {
                // A whitespace-only message such as " " counts as no error.
                return !string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }

        bool _isSubmitted;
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

        /// <summary>
        /// Collects the messages for ShippName and Channel, one per line, omitting empty ones: with
        /// both fields invalid it returns two lines, and with both valid it returns an empty
        /// string.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Join(Environment.NewLine, new[] 
                { 
                    this["ShippName"] ,
                     this["Channel"] 
                }.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns a fixed message for ShippName or Channel when that value is invalid. Any other
        /// column name, or a valid value, returns string.Empty, which binding treats as no error.
        /// </summary>
        public string this[string columnName]
        {
            get 
            {
                switch (columnName)
                {
                    case "ShippName":
                        // A name made only of spaces is rejected the same way as null or empty.
                        if (string.IsNullOrWhiteSpace(ShippName))
                        {
                            return "收件人名字不能为空";
                        }
                        break;
                    case "Channel":
                        // Reset never assigns Channel, so a newly constructed order fails this
                        // check until a channel is set.
                        if (Channel == null)
                        {
                            return "物流渠道不能为空";
                        }
                        break;
                }
                return string.Empty;
            }
        }

    }
}
