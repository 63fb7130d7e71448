/*
 * Bindable sender address made of ten string fields. No constructor sets them, so all start null
 * until assigned. Each setter stores the value and raises PropertyChanged only when it differs
 * from the current one. Validation through IDataErrorInfo requires only a non-blank postcode and
 * reports it with the SendPostCodeNotNull resource. Every other field accepts any value, including
 * null or empty.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.HY_express
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The event's backing field is excluded from serializers that honour NonSerialized, so
        /// subscribed handlers are not carried along.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Without subscribers the event is null, and the check stops a NullReferenceException.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Each private field backs the property of the same name. Writes go through the properties
        /// so the change events fire.
        /// </summary>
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

        /// <summary>
        /// The only validated field. A blank value makes both the indexer and Error return the
        /// postcode message.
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
        /// SendCounty and SendCountry are separate fields with separate change events. Setting one
        /// does not affect the other.
        /// </summary>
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
        /// Runs the indexer for SendPostCode and joins any non-blank messages with newlines. An
        /// empty string means the address passes.
        /// </summary>
        public string Error
        {
            get
            {
                string[] validationProperties = new string[] { this["SendPostCode"] };

                return string.Join(Environment.NewLine,
                    from e in validationProperties
                    where !string.IsNullOrWhiteSpace(e)
                    select e);
            }
        }

        /// <summary>
        /// A null, empty or whitespace-only SendPostCode returns the resource text. Every other
        /// column name, known or not, returns an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "SendPostCode" && string.IsNullOrWhiteSpace(SendPostCode))
                {
                    return Properties.Resources.SendPostCodeNotNull;
                }
                return string.Empty;
            }
        }
    }
}
