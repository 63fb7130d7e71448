/*
 * Bindable model of the sender's address: postcode, company, contact, telephone, mobile, street
 * address, county, country, city and province. Each setter raises PropertyChanged only when the
 * new string differs from the stored one. IDataErrorInfo reports a problem only for a blank
 * postcode. A new instance starts with every field null, so it fails validation until SendPostCode
 * is filled.
 */
using JSON.GTA.ControlLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.ComponentModel;

namespace JSON.GTA.Logistics.HHExpNew
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// All subscribers added through the PropertyChanged accessors are stored in this single
        /// delegate. NonSerialized excludes it from field serialization, so saving the address does
        /// not carry the bound views along.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised while no view is bound.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 邮编
        /// </summary>
        private string _sendpostCode;
        public string SendPostCode
        {
            get { return _sendpostCode; }
            set
            {
                // Strings are compared by value, so assigning an equal string raises no event.
                // Null and an empty string count as different, so changing a null field to empty
                // still notifies.
                if (_sendpostCode != value)
                {
                    _sendpostCode = value;
                    OnPropertyChanged("SendPostCode");
                }
            }
        }

        /// <summary>
        /// 发件公司
        /// </summary>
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

        /// <summary>
        /// 发件联系人
        /// </summary>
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

        /// <summary>
        /// 发件电话
        /// </summary>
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

        /// <summary>
        /// 发件手机
        /// </summary>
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
        /// 发件地址
        /// </summary>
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

        /// <summary>
        /// 发件区
        /// </summary>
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
        /// 发件国家
        /// </summary>
        private string _sendCountry;
        /// <summary>
        /// Country, like the other fields, is free text with no format check.
        /// </summary>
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

        /// <summary>
        /// 发件城市
        /// </summary>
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

        /// <summary>
        /// 发件省份
        /// </summary>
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
                // Collects the messages of all validated properties, which here is only
                // SendPostCode, and joins the non-empty ones with newlines. With a postcode set,
                // the result is an empty string.
                string[] result = new string[] {
                    
                     this["SendPostCode"]
                };
                return string.Join(Environment.NewLine, result.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only SendPostCode is checked; the other nine fields, including address and
                // country, may be blank without an error.
                switch (columnName)
                {
                    case "SendPostCode":
                        // Whitespace-only postcodes are treated as blank.
                        if (string.IsNullOrWhiteSpace(this.SendPostCode))
                        {
                            return Properties.Resources.SendPostCodeNotNull;
                        }
                        break;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Leaves every field null. Assigning them afterwards through the properties raises one
        /// PropertyChanged event for each field whose value differs.
        /// </summary>
        public SendAddressInfo()
        { }
    }
}
