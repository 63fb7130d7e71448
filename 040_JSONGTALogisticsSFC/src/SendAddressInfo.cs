/*
 * Holds the sender address used in SFC order requests and supports binding with change
 * notification and IDataErrorInfo validation. SFCLogistics.SetAddress fills it from the shop's
 * default sender. GetAddress then reads Error to decide whether the user must configure the sender
 * before submitting. Only the postcode is required; every other field may stay empty. getPostData
 * writes contact, address, postcode and company into the request.
 */
using System;
using System.ComponentModel;
using System.Linq;
namespace JSON.GTA.Logistics.SFC
{
    /// <summary>
    /// 发件人信息
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Subscribers live in this field behind the explicit event; the attribute keeps them out
        /// of field-based serialization.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _sendpostCode;
        /// <summary>
        /// The only required field; a blank value makes Error non-empty and stops SubmitSingle
        /// until it is configured.
        /// </summary>
        public string SendPostCode
        {
            get
            {
                return _sendpostCode;
            }
            set
            {
                // Setters use string equality, so assigning identical text raises no
                // PropertyChanged.
                if (_sendpostCode != value)
                {
                    _sendpostCode = value;
                    this.OnPropertyChanged("SendPostCode");
                }
            }
        }

        private string _sendCompany;
        /// <summary>
        /// SetAddress never fills this, so getPostData sends an empty shipperCompanyName unless
        /// something else sets it.
        /// </summary>
        public string SendCompany
        {
            get
            {
                return _sendCompany;
            }
            set
            {
                if (_sendCompany != value)
                {
                    _sendCompany = value;
                    this.OnPropertyChanged("SendCompany");
                }
            }
        }

        private string _sendContact;
        /// <summary>
        /// Sent as shipperName; SetAddress fills it from the default sender's name.
        /// </summary>
        public string SendContact
        {
            get
            {
                return _sendContact;
            }
            set
            {
                if (_sendContact != value)
                {
                    _sendContact = value;
                    this.OnPropertyChanged("SendContact");
                }
            }
        }

        private string _sendTel;
        /// <summary>
        /// Filled by SetAddress but not written into the order request.
        /// </summary>
        public string SendTel
        {
            get
            {
                return _sendTel;
            }
            set
            {
                if (_sendTel != value)
                {
                    _sendTel = value;
                    this.OnPropertyChanged("SendTel");
                }
            }
        }

        private string _sendMobile;
        /// <summary>
        /// Filled by SetAddress but not written into the order request.
        /// </summary>
        public string SendMobile
        {
            get
            {
                return _sendMobile;
            }
            set
            {
                if (_sendMobile != value)
                {
                    _sendMobile = value;
                    this.OnPropertyChanged("SendMobile");
                }
            }
        }

        private string _sendAddress;
        /// <summary>
        /// Sent as shipperAddress after "&amp;" is replaced and the text escaped.
        /// </summary>
        public string SendAddress
        {
            get
            {
                return _sendAddress;
            }
            set
            {
                if (_sendAddress != value)
                {
                    _sendAddress = value;
                    this.OnPropertyChanged("SendAddress");
                }
            }
        }

        private string _sendCounty;
        /// <summary>
        /// Neither filled by SetAddress nor sent in the request.
        /// </summary>
        public string SendCounty
        {
            get
            {
                return _sendCounty;
            }
            set
            {
                if (_sendCounty != value)
                {
                    _sendCounty = value;
                    this.OnPropertyChanged("SendCounty");
                }
            }
        }

        private string _sendCountry;
        /// <summary>
        /// City, province and country are filled by SetAddress but do not appear in the request
        /// body.
        /// </summary>
        public string SendCountry
        {
            get
            {
                return _sendCountry;
            }
            set
            {
                if (_sendCountry != value)
                {
                    _sendCountry = value;
                    this.OnPropertyChanged("SendCountry");
                }
            }
        }

        private string _sendCity;
        public string SendCity
        {
            get
            {
                return _sendCity;
            }
            set
            {
                if (_sendCity != value)
                {
                    _sendCity = value;
                    this.OnPropertyChanged("SendCity");
                }
            }
        }

        private string _sendProvince;
        public string SendProvince
        {
            get
            {
                return _sendProvince;
            }
            set
            {
                if (_sendProvince != value)
                {
                    _sendProvince = value;
                    this.OnPropertyChanged("SendProvince");
                }
            }
        }
        /// <summary>
        /// Joins the non-blank column messages with newlines; with only the postcode checked it is
        /// either empty or the SendPostCodeNotNull text.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new[] { this["SendPostCode"] };
                return String.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// Reports only a blank SendPostCode; every other column name returns an empty string,
        /// meaning valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "SendPostCode" && string.IsNullOrWhiteSpace(SendPostCode))
                    return Properties.Resources.SendPostCodeNotNull;
                return String.Empty;
            }
        }
    }
}
