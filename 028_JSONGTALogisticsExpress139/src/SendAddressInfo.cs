/*
 * Holds the sender's address and contact fields as a bindable object. Each setter stores a new
 * value and raises PropertyChanged with the property's name only when the value differs, so bound
 * views refresh once per real change. Validation through IDataErrorInfo checks only the postcode,
 * so every other field may be left empty. Error therefore returns an empty string exactly when
 * SendPostCode contains non-whitespace text.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Express139
{
    /// <summary>
    /// 发货信息地址
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// NonSerialized keeps subscribed handlers out of any formatter that honors the attribute.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            // Removing a handler that was never added leaves the delegate unchanged. Removing the
            // last handler sets the field back to null, which the null check below relies on.
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Every setter calls this after storing the value. The string passed must match the
        /// property's name exactly, or bindings to that property will not refresh.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string _sendpostCode;
        /// <summary>
        /// 寄件人邮编
        /// </summary>
        public string SendPostCode
        {
            get
            {
                return _sendpostCode;
            }
            set
            {
                // Strings compare by value here, so assigning identical text raises nothing, but
                // going from null to an empty string does raise an event.
                if (_sendpostCode != value)
                {
                    _sendpostCode = value;
                    OnPropertyChanged("SendPostCode");
                }
            }
        }

        private string _sendCompany;
        /// <summary>
        /// 寄件人公司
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
                    OnPropertyChanged("SendCompany");
                }
            }
        }

        private string _sendContact;
        /// <summary>
        /// 寄件人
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
                    OnPropertyChanged("SendContact");
                }
            }
        }

        private string _sendTel;
        /// <summary>
        /// 寄件人电话
        /// </summary>
        public string SendTel
        {
            get
            {
                return _sendTel;
            }
            set
            {
                if(_sendTel != value)
                {
                    _sendTel = value;
                    OnPropertyChanged("SendTel");
                }
            }
        }

        private string _sendMobile;
        /// <summary>
        /// 寄件人手机
        /// </summary>
        public string SendMobile
        {
            get
            {
                return _sendMobile;
            }
            set
            {
                if(_sendMobile != value)
                {
                    _sendMobile = value;
                    OnPropertyChanged("SendMobile");
                }
            }
        }

        private string _sendEmail;
        /// <summary>
        /// 寄件人邮箱
        /// </summary>
        public string SendEmail
        {
            get
            {
                return _sendEmail;
            }
            set
            {
                if(_sendEmail != value)
                {
                    _sendEmail = value;
                    OnPropertyChanged("SendEmail");
                }
            }
        }

        private string _sendAddress;
        /// <summary>
        /// 寄件人详细地址
        /// </summary>
        public string SendAddress
        {
            get
            {
                return _sendAddress;
            }
            set
            {
                if(_sendAddress != value)
                {
                    _sendAddress = value;
                    OnPropertyChanged("SendAddress");
                }
            }
        }

        /// <summary>
        /// SendCounty is a separate field from SendCountry below, even though the two names differ
        /// by one letter.
        /// </summary>
        private string _sendCounty;
        /// <summary>
        /// 区县
        /// </summary>
        public string SendCounty
        {
            get
            {
                return _sendCounty;
            }
            set
            {
                if(_sendCounty != value)
                {
                    _sendCounty = value;
                    OnPropertyChanged("SendCounty");
                }
            }
        }

        private string _sendCountry;
        /// <summary>
        /// 国家
        /// </summary>
        public string SendCountry
        {
            get
            {
                return _sendCountry;
            }
            set
            {
                if(_sendCountry != value)
                {
                    _sendCountry = value;
                    OnPropertyChanged("SendCountry");
                }
            }
        }

        private string _sendCity;
        /// <summary>
        /// 城市
        /// </summary>
        public string SendCity
        {
            get
            {
                return _sendCity;
            }
            set
            {
                if(_sendCity != value)
                {
                    _sendCity = value;
                    OnPropertyChanged("SendCity");
                }
            }
        }

        private string _sendProvince;
        /// <summary>
        /// 省份
        /// </summary>
        public string SendProvince
        {
            get
            {
                return _sendProvince;
            }
            set
            {
                if(_sendProvince != value)
                {
                    _sendProvince = value;
                    OnPropertyChanged("SendProvince");
                }
            }
        }
    

        /// <summary>
        /// Collects the message for SendPostCode, the only validated property, and drops it when
        /// blank. The result is either empty or that single resource message.
        /// </summary>
        public string Error
        {
            get
            {
                return String.Join(Environment.NewLine, new[] { 
           this["SendPostCode"]
    
        }.Where(e => !String.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Only "SendPostCode" is checked. Every other column name is treated as valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // A null, empty or whitespace postcode fails, and the message comes from the
                // resource file rather than a literal.
                if (columnName == "SendPostCode" && String.IsNullOrWhiteSpace(SendPostCode))
                    return Properties.Resources.SendPostCodeNotNull;

                // String.Empty is what IDataErrorInfo consumers read as no error for this column.
                return String.Empty;
            }
        }
    }
}
