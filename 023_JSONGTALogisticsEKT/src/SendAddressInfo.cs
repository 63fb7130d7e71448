/*
 * SendAddressInfo holds the sender's address and contact details as bindable properties, and each
 * setter raises PropertyChanged only when its value changes. The event keeps its handlers in a
 * NonSerialized backing delegate, so they are left out of serialization. Validation through
 * IDataErrorInfo covers SendPostCode only: the indexer returns a resource message when it is null
 * or whitespace, and Error reports that same check as a summary.
 */
using System;
using System.Linq;
using System.ComponentModel;
using JSON.GTA.Logistics.EKT.Properties;

namespace JSON.GTA.Logistics.EKT
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// NonSerialized can mark only a field, so the event uses explicit add and remove accessors
        /// over this delegate to keep handlers out of serialization.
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
            // With no subscribers this does nothing; each setter calls it after storing the new
            // value.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The only field checked by the indexer and by Error.
        /// </summary>
        private string _sendpostCode;
        /// <summary>
        /// 发件地
        /// </summary>
        public string SendPostCode
        {
            get { return _sendpostCode; }
            set
            {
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

        private string _sendCountry;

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
            get
            {
                // Holds only the SendPostCode check; any other sender field added to validation
                // must also be listed here to appear in Error.
                string[] errors = new string[] 
                {
                    this["SendPostCode"]
                };
                // Empty results are filtered out, so a valid post code gives an empty string and a
                // missing one gives exactly the resource message.
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Any column other than SendPostCode gives an empty string, so the other sender
                // fields never show a validation error. For example, SendPostCode "  " returns
                // Resources.SendPostCodeNotNull, and "100000" returns an empty string.
                if (columnName == "SendPostCode" && string.IsNullOrWhiteSpace(SendPostCode)) return Resources.SendPostCodeNotNull;
                return string.Empty;
            }
        }
    }
}
