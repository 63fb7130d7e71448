/*
 * Holds a sender's postcode, contact, phone and address fields for two-way binding. Each property
 * stores its value in a private field and raises PropertyChanged under its own name, but only when
 * the new value differs from the old one, so bindings refresh without redundant notifications.
 * Validation through IDataErrorInfo covers a single rule, a non-blank SendPostCode. Error
 * summarizes that one check for the whole object, so every other field may stay empty.
 */
using JSON.GTA.Logistics.CDEKSystem.Properties;
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.CDEKSystem
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached; the sender passed is always this
            // object.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        string _sendpostCode;
        public string SendPostCode
        {
            get { return _sendpostCode; }
            set
            {
                // Strings compare by value, so assigning an equal string, even a different
                // instance, raises nothing, while going from null to an empty string counts as a
                // change.
                if (_sendpostCode != value)
                {
                    _sendpostCode = value;
                    OnPropertyChanged("SendPostCode");
                }
            }
        }
        string _sendCompany;
        public string SendCompany
        {
            get { return _sendCompany; }
            set
            {
                if (_sendCompany != value)
                {
                    _sendCompany = value;
                    OnPropertyChanged("SendCompany");
                }
            }
        }
        string _sendContact;
        public string SendContact
        {
            get { return _sendContact; }
            set
            {
                if (_sendContact != value)
                {
                    _sendContact = value;
                    OnPropertyChanged("SendContact");
                }
            }
        }
        string _sendTel;
        public string SendTel
        {
            get { return _sendTel; }
            set
            {
                if (_sendTel != value)
                {
                    _sendTel = value;
                    OnPropertyChanged("SendTel");
                }
            }
        }
        string _sendMobile;
        public string SendMobile
        {
            get { return _sendMobile; }
            set
            {
                if (_sendMobile != value)
                {
                    _sendMobile = value;
                    OnPropertyChanged("SendMobile");
                }
            }
        }
        string _sendAddress;
        public string SendAddress
        {
            get { return _sendAddress; }
            set
            {
                if (_sendAddress != value)
                {
                    _sendAddress = value;
                    OnPropertyChanged("SendAddress");
                }
            }
        }
        /// <summary>
        /// SendCounty and SendCountry are separate fields with separate notification names, so
        /// bindings must use the exact property name.
        /// </summary>
        string _sendCounty;
        public string SendCounty
        {
            get { return _sendCounty; }
            set
            {
                if (_sendCounty != value)
                {
                    _sendCounty = value;
                    OnPropertyChanged("SendCounty");
                }
            }
        }
        string _sendCountry;
        public string SendCountry
        {
            get { return _sendCountry; }
            set
            {
                if (_sendCountry != value)
                {
                    _sendCountry = value;
                    OnPropertyChanged("SendCountry");
                }
            }
        }
        string _sendCity;
        public string SendCity
        {
            get { return _sendCity; }
            set
            {
                if (_sendCity != value)
                {
                    _sendCity = value;
                    OnPropertyChanged("SendCity");
                }
            }
        }
        string _sendProvince;
        public string SendProvince
        {
            get { return _sendProvince; }
            set
            {
                if (_sendProvince != value)
                {
                    _sendProvince = value;
                    OnPropertyChanged("SendProvince");
                }
            }
        }

        /// <summary>
        /// Only SendPostCode is checked, so Error is either empty or that single resource message.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new string[]
				{
					this["SendPostCode"]
				};
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }


        /// <summary>
        /// Any column name other than SendPostCode returns an empty string, which WPF binding
        /// treats as valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "SendPostCode":
                        // Whitespace-only input counts as blank, so "  " fails while "101000"
                        // passes; the postcode's format is not checked.
                        if (string.IsNullOrWhiteSpace(this.SendPostCode))
                        { return Resources.SendPostCodeNotNull; }
                        break;
                }
                return string.Empty;
            }
        }
    }
}
