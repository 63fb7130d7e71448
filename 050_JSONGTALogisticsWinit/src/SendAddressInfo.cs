/*
 * Holds a sender's address as ten string properties that raise PropertyChanged only when their
 * value actually changes, so bound views refresh. It also reports validation through
 * IDataErrorInfo. Each setter compares the stored and new string by value, then stores the new
 * value and calls OnPropertyChanged with the property's own name. Validation covers only
 * SendPostCode: the indexer returns a resource message when it is null, empty or whitespace. Error
 * collects the non-blank indexer results into one newline-separated text.
 */
using JSON.GTA.Logistics.Winit.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Winit
{
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backing delegate for the explicit PropertyChanged accessors; NonSerialized keeps
        /// subscribed handlers out of binary serialization of this object.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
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
        /// With no subscribers the null check skips the call. The name passed must match the
        /// property's exact spelling, or bindings on that property will not refresh.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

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
        /// Assigning the same text again raises no notification, because string != compares
        /// contents, not references.
        /// </summary>
        public string SendPostCode
        {
            get { return this._sendpostCode; }
            set
            {
                if (this._sendpostCode != value)
                {
                    this._sendpostCode = value;
                    this.OnPropertyChanged("SendPostCode");
                }
            }
        }

        public string SendCompany
        {
            get { return this._sendCompany; }
            set
            {
                if (this._sendCompany != value)
                {
                    this._sendCompany = value;
                    this.OnPropertyChanged("SendCompany");
                }
            }
        }

        public string SendContact
        {
            get { return this._sendContact; }
            set
            {
                if (this._sendContact != value)
                {
                    this._sendContact = value;
                    this.OnPropertyChanged("SendContact");
                }
            }
        }

        public string SendTel
        {
            get { return this._sendTel; }
            set
            {
                if (this._sendTel != value)
                {
                    this._sendTel = value;
                    this.OnPropertyChanged("SendTel");
                }
            }
        }

        public string SendMobile
        {
            get { return this._sendMobile; }
            set
            {
                if (this._sendMobile != value)
                {
                    this._sendMobile = value;
                    this.OnPropertyChanged("SendMobile");
                }
            }
        }

        public string SendAddress
        {
            get { return this._sendAddress; }
            set
            {
                if (this._sendAddress != value)
                {
                    this._sendAddress = value;
                    this.OnPropertyChanged("SendAddress");
                }
            }
        }

        public string SendCounty
        {
            get { return this._sendCounty; }
            set
            {
                if (this._sendCounty != value)
                {
                    this._sendCounty = value;
                    this.OnPropertyChanged("SendCounty");
                }
            }
        }

        public string SendCountry
        {
            get { return this._sendCountry; }
            set
            {
                if (this._sendCountry != value)
                {
                    this._sendCountry = value;
                    this.OnPropertyChanged("SendCountry");
                }
            }
        }

        public string SendCity
        {
            get { return this._sendCity; }
            set
            {
                if (this._sendCity != value)
                {
                    this._sendCity = value;
                    this.OnPropertyChanged("SendCity");
                }
            }
        }

        public string SendProvince
        {
            get { return this._sendProvince; }
            set
            {
                if (this._sendProvince != value)
                {
                    this._sendProvince = value;
                    this.OnPropertyChanged("SendProvince");
                }
            }
        }

        /// <summary>
        /// Joins every non-blank per-property message with Environment.NewLine. Example: a
        /// SendPostCode of "  " yields Resources.SendPostCodeNotNull, while "10001" yields an empty
        /// string, meaning no errors. A newly validated property has to be added to this array as
        /// well as to the indexer.
        /// </summary>
        public string Error
        {
            get
            {
                IEnumerable<string> errors = new[] { this["SendPostCode"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns the validation message for one property name, or string.Empty when the property
        /// is valid or not validated. Names are matched case-sensitively, so any name other than
        /// "SendPostCode" passes.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "SendPostCode" && string.IsNullOrWhiteSpace(this.SendPostCode))
                {
                    return Resources.SendPostCodeNotNull;
                }
                return string.Empty;
            }
        }
    }
}
