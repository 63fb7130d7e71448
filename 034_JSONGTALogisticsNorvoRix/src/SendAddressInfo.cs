/*
 * Sender address model that the AddressInfo dialog binds and Common saves as JSON. Each setter
 * raises PropertyChanged only when the stored text actually changes, so bindings refresh once per
 * real edit. IDataErrorInfo validation covers only the postal code. The indexer returns a message
 * when the code is blank, and Error joins the non-blank per-field messages with newlines.
 */
namespace JSON.GTA.Logistics.NorvoRix
{
    using System;
    using System.ComponentModel;
    using System.Linq;

    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// NonSerialized applies only to fields, so the handler is held in an explicit field behind
        /// a custom event so the attribute can mark it.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Subscribers, such as WPF bindings, are added to and removed from the marked field
        /// instead of a compiler-made one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this._propertyChanged += value;
            }

            remove
            {
                this._propertyChanged -= value;
            }
        }

        /// <summary>
        /// When there are no subscribers, the call does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private string _sendpostCode;
        /// <summary>
        /// This is the one required field; the indexer reports it when it is null, empty or
        /// whitespace.
        /// </summary>
        public string SendPostCode
        {
            get
            {
                return this._sendpostCode;
            }

            set
            {
                // The comparison is ordinal string equality, so assigning the same text raises no
                // notification; null to empty still counts as a change.
                if (this._sendpostCode != value)
                {
                    this._sendpostCode = value;
                    this.OnPropertyChanged("SendPostCode");
                }
            }
        }

        private string _sendCompany;
        public string SendCompany
        {
            get
            {
                return this._sendCompany;
            }

            set
            {
                if (this._sendCompany != value)
                {
                    this._sendCompany = value;
                    this.OnPropertyChanged("SendCompany");
                }
            }
        }
        private string _sendContact;
        public string SendContact
        {
            get
            {
                return this._sendContact;
            }

            set
            {
                if (this._sendContact != value)
                {
                    this._sendContact = value;
                    this.OnPropertyChanged("SendContact");
                }
            }
        }
        private string _sendTel;
        public string SendTel
        {
            get
            {
                return this._sendTel;
            }

            set
            {
                if (this._sendTel != value)
                {
                    this._sendTel = value;
                    this.OnPropertyChanged("SendTel");
                }
            }
        }
        private string _sendMobile;
        public string SendMobile
        {
            get
            {
                return this._sendMobile;
            }

            set
            {
                if (this._sendMobile != value)
                {
                    this._sendMobile = value;
                    this.OnPropertyChanged("SendMobile");
                }
            }
        }
        private string _sendAddress;
        public string SendAddress
        {
            get
            {
                return this._sendAddress;
            }

            set
            {
                if (this._sendAddress != value)
                {
                    this._sendAddress = value;
                    this.OnPropertyChanged("SendAddress");
                }
            }
        }
        /// <summary>
        /// SendCounty and SendCountry are separate values with their own fields and notifications,
        /// even though the names differ by one letter.
        /// </summary>
        private string _sendCounty;
        public string SendCounty
        {
            get
            {
                return this._sendCounty;
            }

            set
            {
                if (this._sendCounty != value)
                {
                    this._sendCounty = value;
                    this.OnPropertyChanged("SendCounty");
                }
            }
        }
        private string _sendCountry;
        public string SendCountry
        {
            get
            {
                return this._sendCountry;
            }

            set
            {
                if (this._sendCountry != value)
                {
                    this._sendCountry = value;
                    this.OnPropertyChanged("SendCountry");
                }
            }
        }
        private string _sendCity;
        public string SendCity
        {
            get
            {
                return this._sendCity;
            }

            set
            {
                if (this._sendCity != value)
                {
                    this._sendCity = value;
                    this.OnPropertyChanged("SendCity");
                }
            }
        }
        /// <summary>
        /// Same pattern as the other properties: store, then notify with the property's own name so
        /// the matching binding refreshes.
        /// </summary>
        private string _sendProvince;
        public string SendProvince
        {
            get
            {
                return this._sendProvince;
            }

            set
            {
                if (this._sendProvince != value)
                {
                    this._sendProvince = value;
                    this.OnPropertyChanged("SendProvince");
                }
            }
        }
        public string Error
        {
            get
            {
                // Only SendPostCode is listed, so a rule added to the indexer for another field
                // also has to be added here to appear in Error.
                String[] propertyNames = new String[]{
                        this["SendPostCode"]};

                // Blank results are dropped, so with a postal code filled in Error is the empty
                // string; a blank code yields just its one message.
                return String.Join(Environment.NewLine, propertyNames.Where(e => !String.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Any other column name, or a filled-in postal code, falls through to the empty
                // text below, which WPF treats as valid.
                if (columnName == "SendPostCode" && string.IsNullOrWhiteSpace(SendPostCode))
                    return "邮编不能为空";

                return string.Empty;

            }
        }
    }
}
