/*
 * Holds a sender's address as bindable properties. Each setter stores a differing value and raises
 * PropertyChanged with the property's name; assigning an equal value raises nothing. Validation
 * goes through IDataErrorInfo: the indexer checks three rules by name, and Error gathers their
 * messages into one text. TelOrMobile has no backing field and is evaluated fresh on every read.
 * SendCountry starts as "CN", while every other text starts null.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Veldevex
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Applied to the field behind the event, so a formatter that honours the attribute skips
        /// the handler list when serializing an instance.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        // Events
        public event PropertyChangedEventHandler PropertyChanged
        {
            // The custom accessors keep handlers in the single field that OnPropertyChanged reads.
            // Adding the same handler twice makes it run twice, and removing it drops one
            // occurrence.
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
            // With no subscribers the field is null, so this check avoids invoking a null
            // delegate.
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        private string _sendpostCode;
        public string SendPostCode
        {
            get { return _sendpostCode; }
            set
            {
                // Strings compare by value, so assigning the same text again, or null over null,
                // raises no event.
                if (_sendpostCode != value)
                {
                    _sendpostCode = value;
                    OnPropertyChanged("SendPostCode");
                }
            }
        }
        private string _sendCompany;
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
        private string _sendContact;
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
        private string _sendTel;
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

        private string _sendMobile;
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
        /// <summary>
        /// True when the mobile or the landline holds a non-blank value; whitespace-only text
        /// counts as missing. Neither SendTel nor SendMobile raises a change under this name.
        /// </summary>
        public bool TelOrMobile
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(SendMobile) || !string.IsNullOrWhiteSpace(SendTel))
                {
                    return true;
                }
                return false;
            }
        }
        private string _sendAddress;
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
        private string _sendCounty;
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
        /// <summary>
        /// Defaults to "CN", so a fresh instance already has a country before any binding writes
        /// one.
        /// </summary>
        private string _sendCountry = "CN";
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
        private string _sendCity;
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
        private string _sendProvince;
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

        public string Error
        {
            // Checks the contact, address and phone rules in that order by reusing the indexer, so
            // the messages match those shown per field.
            get
            { string[] result = new string[] { this["SendContact"], this["SendAddress"], this["TelOrMobile"] };
                // Blank results are dropped before joining. For example, a missing contact plus no
                // phone yields two lines, and a fully valid instance yields an empty string.
                return string.Join(System.Environment.NewLine,
                    result.Where(e => !string.IsNullOrWhiteSpace(e))); }
        }

        public string this[string columnName]
        {
            get
            {
                // Names other than the three below, such as SendPostCode or SendCity, fall out of
                // the switch and count as valid.
                switch (columnName)
                {
                    case "SendContact":
                        if (string.IsNullOrWhiteSpace(SendContact))
                        {
                            return "发件人姓名不能为空";
                        }
                        break;
                    case "SendAddress":
                        if (string.IsNullOrWhiteSpace(SendAddress))
                        {
                            return "发件人地址不能为空";
                        }
                        break;
                    case "TelOrMobile":

                        // Reads the computed property, so clearing one number while the other is
                        // still filled keeps this rule satisfied.
                        if (!TelOrMobile)
                        {
                            return "电话和手机必须填写一个！";
                        }
                        break;
                }
                // The valid result is an empty string, not null, and Error filters it out.
                return string.Empty;
            }
        }
    }
}
