/*
 * Holds the sender's address fields for a shipment and reports them to a data-binding view. Each
 * property setter stores the new value and raises PropertyChanged with that property's name only
 * when the value actually differs, so bound controls refresh without redundant notifications.
 * Validation goes through the IDataErrorInfo members: the indexer checks one column at a time, and
 * Error gathers the indexer's messages into a single text. Of all the fields, only the post code
 * is checked; it must not be blank.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.WinitMinPacket
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The event uses a hand-written add/remove pair over this field so the attribute can be
        /// applied to the delegate that stores the subscribers.
        /// </summary>
        [NonSerialized]
        PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Raises the event only when there is at least one subscriber; with none, the field is
        /// null and nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        #region SendPostCode
        private string _sendpostCode;

        public string SendPostCode
        {
            get { return _sendpostCode; }
            set
            {
                // String inequality here is an ordinal value comparison, so assigning an equal
                // string, or null again, raises no notification.
                if (_sendpostCode != value)
                {
                    _sendpostCode = value;
                    OnPropertyChanged("SendPostCode");
                }
            }
        }
        #endregion

        #region SendCompany
        private string _sendCompany;

        public string SendCompany
        {
            get { return _sendCompany; }
            set  { 
                if (_sendCompany != value)
                {
                    _sendCompany = value;
                    OnPropertyChanged("SendCompany");
                }
            }
        }
        #endregion

        #region SendContact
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
        #endregion

        #region SendTel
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
        #endregion

        #region SendMobile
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
        #endregion

        #region SendAddress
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
        #endregion

        #region SendCounty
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
        #endregion

        #region SendCountry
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
        #endregion

        #region SendCity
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
        #endregion

        #region SendProvince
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
        #endregion


        /// <summary>
        /// Builds a combined message from the per-column checks, one per line, dropping blank
        /// results; with a valid post code it is the empty string.
        /// </summary>
        public string Error
        {
            get
            {
                // Only SendPostCode is queried, so for example a post code of "  " yields just the
                // resource message, and any other state yields an empty string.
                return string.Join(Environment.NewLine, new[] {
                    this["SendPostCode"]}.Where(e=>!string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// IDataErrorInfo column check: returns a message for an invalid column and the empty
        /// string for a valid or unknown column.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "SendPostCode")
                {
                    // Null, empty and whitespace-only values all count as missing.
                    if (string.IsNullOrWhiteSpace(SendPostCode))
                        return Properties.Resources.SendPostCodeNotNull;
                }
                // Every column other than SendPostCode, and a filled-in post code, fall through to
                // here.
                return string.Empty;
            }
        }
    }
}
