/*
 * Holds the sender's address fields and SF customer code for WPF binding, raising PropertyChanged
 * only when a value actually changes and exposing validation through IDataErrorInfo. Each setter
 * compares the new value with the stored one, stores it, and notifies under the property's own
 * name. Validation covers only SendPostCode: the indexer returns a message when that field is
 * blank, and Error gathers that message for the whole object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.SFTHui
{
    /// <summary>
    /// 发件人
    /// </summary>
    public class SendAddressInfo:INotifyPropertyChanged,IDataErrorInfo
    {
        /// <summary>
        /// NonSerialized keeps the subscriber list out of field-based serialization of this object.
        /// </summary>
        [NonSerialized]
        System.ComponentModel.PropertyChangedEventHandler _propertyChanged;


        /// <summary>
        /// Handlers are combined and removed by hand on _propertyChanged; removing a handler that
        /// was never added leaves the list unchanged.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(this._propertyChanged, value); }
            remove { this._propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(this._propertyChanged, value); }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, no event is raised.
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// 发件人 邮编
        /// </summary>
        string _sendpostCode;
		public string SendPostCode
		{
			get
			{
				return _sendpostCode;
			}
			set
			{
				// Strings compare by value, so assigning an equal string raises nothing, while a
				// change from null to empty still counts as a change and notifies.
				if (this._sendpostCode != value) 
				{
					this._sendpostCode = value; 
					// The name passed must match the property name exactly, or bound views do not
					// refresh.
					this.OnPropertyChanged("SendPostCode");
				}
			}
		}

        /// <summary>
        /// 发件人 公司
        /// </summary>
        string _sendCompany;
        public string SendCompany
        {
            get
            {
                return _sendCompany;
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
        /// <summary>
        /// 发件人 联系人
        /// </summary>
        string _sendContact;
        public string SendContact
        {
            get
            {
                return _sendContact;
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
        /// <summary>
        /// 发件人 电话
        /// </summary>
        string _sendTel;
        public string SendTel
        {
            get
            {
                return _sendTel;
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

        /// <summary>
        /// 发件人 手机
        /// </summary>
        string _sendMobile;
        public string SendMobile
        {
            get
            {
                return _sendMobile;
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

        /// <summary>
        /// 发件人 地址
        /// </summary>
        string _sendAddress;
        public string SendAddress
        {
            get
            {
                return _sendAddress;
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
        /// 发件人 区县
        /// </summary>
        string _sendCounty;
        public string SendCounty
        {
            get
            {
                return _sendCounty;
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

        /// <summary>
        /// 发件人 国家
        /// </summary>
        string _sendCountry = "CN";
        /// <summary>
        /// Defaults to CN, so a new object already has that country before any binding sets it.
        /// </summary>
        public string SendCountry
        {
            get
            {
                return _sendCountry;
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
        /// <summary>
        /// 发件人 城市   
        /// </summary>
        string _sendCity;
        public string SendCity
        {
            get
            {
              
                return _sendCity;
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
        /// 发件人 省份
        /// </summary>
        string _sendProvince;
        public string SendProvince
        {
            get
            {
                return _sendProvince;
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
        /// <summary>
        /// 顺丰客户编码
        /// </summary>
        string  j_shippercode;

        /// <summary>
        /// The change notification uses the property name "J_shippercode".
        /// Bindings to J_shippercode match property names case-sensitively.
        /// </summary>
        public string J_shippercode
        {
            get
            {

                return j_shippercode;
            }
            set
            {

                if (j_shippercode != value)
                {
                    j_shippercode = value;
                    this.OnPropertyChanged("J_shippercode");
                }
            }
        }
        /// <summary>
        /// Builds the object-level error by running the indexer for each validated column and
        /// joining the non-blank results with newlines. For example, a blank SendPostCode yields
        /// the SendPostCodeNotNull text, and a filled one yields an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new[]{
                    this["SendPostCode"]
                };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        public string this[string columnName]
        {
            get
            {
                // Any other column, and a filled SendPostCode, return string.Empty, which WPF
                // treats as valid.
                if (columnName == "SendPostCode")
                {
                    // Whitespace-only text counts as blank, so a value of two spaces is reported
                    // as missing.
                    if (string.IsNullOrWhiteSpace(SendPostCode))
                        return Properties.Resources.SendPostCodeNotNull;
                }
                return string.Empty;
            }
        }
    }
}
