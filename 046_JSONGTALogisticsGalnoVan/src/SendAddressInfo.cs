/*
 * Holds the sender's address and contact details as bindable properties, and each setter raises
 * PropertyChanged only when its value changes. It implements IDataErrorInfo, but the only named
 * check, for SendPostCode, returns an empty string on both branches. As a result, neither the
 * indexer nor Error ever reports a message.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace JSON.GTA.Logistics.GalnoVan
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Subscriptions go to the private delegate below through explicit accessors, so that field
        /// can be marked [NonSerialized] and left out of formatter serialization.
        /// </summary>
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

        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// The delegate is read into a local before the test, so a concurrent unsubscribe between
        /// the test and the call cannot null it out.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = _propertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// No rule restricts its content, and blank values are accepted.
        /// </summary>
        private string _sendpostCode;
        public string SendPostCode
        {
            get
            {
                return _sendpostCode;
            }
            set
            {
                // The inequality check keeps bindings from being notified when the same value is
                // assigned again. Every setter in this class follows the same pattern.
                if (_sendpostCode != value)
                {
                    _sendpostCode = value;
                    OnPropertyChanged("SendPostCode");
                }
            }
        }
        /// <summary>
        /// Stored and announced like the other sender fields. No validation case refers to it.
        /// </summary>
        private string _sendCompany;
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
                    OnPropertyChanged("SendTel");
                }
            }
        }
        private string _sendMobile;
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
                    OnPropertyChanged("SendMobile");
                }
            }
        }
        private string _sendAddress;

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
                    OnPropertyChanged("SendAddress");
                }
            }
        }

        /// <summary>
        /// SendCounty and SendCountry are separate properties with separate notifications, so
        /// bindings must use the exact name intended.
        /// </summary>
        private string _sendCounty;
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
                    OnPropertyChanged("SendCounty");
                }
            }
        }

        private string _sendCountry;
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
                    OnPropertyChanged("SendCountry");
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
                    OnPropertyChanged("SendCity");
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
                    OnPropertyChanged("SendProvince");
                }
            }
        }
        /// <summary>
        /// 存在错误
        /// </summary>
        public string Error
        {
            get
            {
                // Error consults only SendPostCode and returns the newline-joined non-blank
                // messages. With the indexer below, that result is always an empty string.
                string[] props = new string[] {this["SendPostCode"] };
                return string.Join(Environment.NewLine, props.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// The per-column lookup that data binding calls for validation; any non-empty return would
        /// be shown as an error for that column.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // Column names without a case fall through to string.Empty, which binding treats
                // as valid.
                switch (columnName)
                {
                    case "SendPostCode":
                        if (string.IsNullOrWhiteSpace(SendPostCode))
                        {
                            // A blank post code returns an empty string, the same as the valid
                            // case, so a blank value is accepted.
                            return "";
                        }
                        break;


                }
                return string.Empty;
            }
        }

    }
}
