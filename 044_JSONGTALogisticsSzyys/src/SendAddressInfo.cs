/*
 * Sender address details for a shipment, exposed as bindable properties for the UI. Each setter
 * updates its backing field and raises PropertyChanged only when the value changes. IDataErrorInfo
 * requires only the postcode, so every other field may be left empty.
 */
using System;
using System.Linq;
using System.ComponentModel;
using JSON.GTA.Logistics.Szyys.Properties;

namespace JSON.GTA.Logistics.Szyys
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Marked NonSerialized so that serializers honouring the attribute skip the subscriber
        /// list.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        private string _sendpostCode;
        private string _sendCompany;
        private string _sendContact;
        private string _sendTel;
        private string _sendMobile;
        private string _sendAddress;
        private string _sendCounty;
        private string _sendCountry;
        private string _sendCity;
        private string _sendProvince;

        #region INotifyPropertyChanged 成员
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged only when there are subscribers; the string passed must equal the
        /// property name for bindings to update.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public string SendPostCode
        {
            get { return _sendpostCode; }
            // The backing field name differs in case from the property, but the notification uses
            // the property name SendPostCode, which is also the column the validation indexer
            // checks.
            set { if (_sendpostCode != value) { _sendpostCode = value; OnPropertyChanged("SendPostCode"); } }
        }

        public string SendCompany { 
            get { return _sendCompany; }
            set { if (_sendCompany != value) { _sendCompany = value; OnPropertyChanged("SendCompany"); } }
        }

        public string SendContact { 
            get { return _sendContact; }
            set { if (_sendContact != value) { _sendContact = value; OnPropertyChanged("SendContact"); } }
        }

        public string SendTel { 
            get { return _sendTel; }
            set { if (_sendTel != value) { _sendTel = value; OnPropertyChanged("SendTel"); } }
        }

        public string SendMobile {
            get { return _sendMobile; }
            set { if (_sendMobile != value) { _sendMobile = value; OnPropertyChanged("SendMobile"); } }
        }

        public string SendAddress {
            get { return _sendAddress; }
            set { if (_sendAddress != value) { _sendAddress = value; OnPropertyChanged("SendAddress"); } }
        }

        public string SendCounty
        {
            get { return _sendCounty; }
            set { if (_sendCounty!= value) { _sendCounty = value; OnPropertyChanged("SendCounty"); } }
        }

        public string SendCountry { 
            get { return _sendCountry; }
            set { if (_sendCountry != value) { _sendCountry = value; OnPropertyChanged("SendCountry"); } }
        }
        public string SendCity
        {
            get { return _sendCity; }
            set { if (_sendCity != value) { _sendCity = value; OnPropertyChanged("SendCity"); } }
        }

        public string SendProvince
        {
            get { return _sendProvince; }
            set { if (_sendProvince != value) { _sendProvince = value; OnPropertyChanged("SendProvince"); } }
        }

        #region IDataErrorInfo 成员

        /// <summary>
        /// Whole-object error text, built from the same check the indexer runs for SendPostCode.
        /// Blank results are dropped before joining with newlines, so a valid object returns an
        /// empty string. Example: a null SendPostCode gives the SendPostCodeNotNull resource text.
        /// </summary>
        public string Error
        {
            get
            {
                
                string[] errors = {
                                      this["SendPostCode"]
                                  };
                return string.Join(System.Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns the resource message only for the column SendPostCode, and only when that value
        /// is null, empty or whitespace. Every other column name, known or not, returns an empty
        /// string.
        /// </summary>
        public string this[string columnName]
        {
            get {
                if(columnName == "SendPostCode" && string.IsNullOrWhiteSpace(this.SendPostCode))
                    return Properties.Resources.SendPostCodeNotNull;

                return string.Empty;
            }
        }

        #endregion
    }
}
