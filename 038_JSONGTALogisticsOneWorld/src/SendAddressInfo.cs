/*
 * Holds the sender's address details as a bindable model for forms that edit the shipping origin.
 * Each setter raises PropertyChanged only when its value actually changes, so bound controls
 * update without redundant notifications. Validation goes through IDataErrorInfo and checks only
 * the postal code. A missing or whitespace-only SendPostCode yields a message from the project
 * resources, and every other field is accepted as it is.
 */
using JSON.GTA.Logistics.OneWorld.Properties;
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.OneWorld
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        #region NotifyProperty
        /// <summary>
        /// Excludes the handler list from serialization, so subscribers attached by views never
        /// travel with the address data.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }

        /// <summary>
        /// Virtual, so a subclass can intercept notifications; all setters route through it by
        /// property name string.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        string _sendpostCode;
        /// <summary>
        /// All properties below use the same compare-then-notify pattern, so assigning an identical
        /// value raises no event.
        /// </summary>
        public string SendPostCode { get => _sendpostCode; set { if (_sendpostCode != value) { _sendpostCode = value; OnPropertyChanged("SendPostCode"); } } }

        string _sendCompany;
        public string SendCompany { get => _sendCompany; set { if (_sendCompany != value) { _sendCompany = value; OnPropertyChanged("SendCompany"); } } }

        string _sendContact;
        public string SendContact { get => _sendContact; set { if (_sendContact != value) { _sendContact = value; OnPropertyChanged("SendContact"); } } }

        string _sendTel;
        public string SendTel { get => _sendTel; set { if (_sendTel != value) { _sendTel = value; OnPropertyChanged("SendTel"); } } }

        string _sendMobile;
        public string SendMobile { get => _sendMobile; set { if (_sendMobile != value) { _sendMobile = value; OnPropertyChanged("SendMobile"); } } }

        string _sendAddress;
        public string SendAddress { get => _sendAddress; set { if (_sendAddress != value) { _sendAddress = value; OnPropertyChanged("SendAddress"); } } }

        string _sendCounty;
        /// <summary>
        /// SendCounty and SendCountry are separate fields with separate notifications, and neither
        /// takes part in validation.
        /// </summary>
        public string SendCounty { get => _sendCounty; set { if (_sendCounty != value) { _sendCounty = value; OnPropertyChanged("SendCounty"); } } }

        string _sendCountry;
        public string SendCountry { get => _sendCountry; set { if (_sendCountry != value) { _sendCountry = value; OnPropertyChanged("SendCountry"); } } }

        string _sendCity;
        public string SendCity { get => _sendCity; set { if (_sendCity != value) { _sendCity = value; OnPropertyChanged("SendCity"); } } }

        string _sendProvince;
        public string SendProvince { get => _sendProvince; set { if (_sendProvince != value) { _sendProvince = value; OnPropertyChanged("SendProvince"); } } }
        #region
        /// <summary>
        /// Runs the indexer for each listed column and joins the non-blank messages with newlines.
        /// With only SendPostCode listed, the result is either that one message or an empty string,
        /// never null.
        /// </summary>
        public string Error
        {
            get
            {
                var validation = new string[] {
                    this["SendPostCode"]
                };
                return string.Join(System.Environment.NewLine, validation.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Whitespace-only counts as missing here, so "  " fails just as null does; any other
        /// column name, or a filled postcode, returns string.Empty.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName=="SendPostCode" && string.IsNullOrWhiteSpace(SendPostCode))
                {
                    return Resources.SendPostCodeNotNull;
                }
                return string.Empty;
            }
        }
        #endregion
    }
}
