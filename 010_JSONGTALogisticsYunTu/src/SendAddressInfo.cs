/*
 * Holds a sender's address as bindable strings: postcode, company, contact, phone, mobile, street
 * address, county, city, province and country. Each setter stores the new value and raises
 * PropertyChanged with the property's name only when the value differs, so bound views get no
 * redundant notifications. The class also implements IDataErrorInfo. The indexer returns a message
 * for a column name, and Error gathers the non-blank messages for the columns it checks, which
 * here is only SendPostCode.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.YunTu
{
    /// <summary>
    /// 发件人信息类
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged,IDataErrorInfo
    { 
        #region Public Fields
        /// <summary>
        /// Backing delegate for the PropertyChanged event. NonSerialized keeps the subscribed
        /// handlers out of formatter-based serialization of the address.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Explicit add and remove accessors store subscriptions in the private field above, so the
        /// NonSerialized attribute on that field covers every handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged for the given name. With no subscribers the field is null and
        /// nothing happens. It is virtual so a subclass can react to changes as well.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region 邮编
        private string _sendpostCode;
        public string SendPostCode
        {
            get
            {
                return this._sendpostCode;
            }
            set
            {
                // The equality check suppresses the event when the same value is assigned again.
                // String != compares by value, so assigning an equal but separate string instance
                // also raises nothing. All the other properties follow this same store-then-notify
                // pattern.
                if (this._sendpostCode != value)
                {
                    this._sendpostCode = value;
                    this.OnPropertyChanged("SendPostCode");
                }
            }
        } 
        #endregion
        #region 公司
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
        #endregion
        #region 联系人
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
        #endregion
        #region 电话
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
        #endregion
        #region 手机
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
        #endregion
        #region 详细地址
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
        #endregion
        #region 区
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
        #endregion
        #region 国家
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
        #endregion
        #region 市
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
        #endregion
        #region 省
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
        #endregion
        #region 验证
        /// <summary>
        /// IDateErrorInfo成员。
        /// </summary>
        public string Error
        {
            get
            {
                // SendPostCode is the only column checked; each array entry is the indexer's
                // message for one column.
                var properties = new[] {
                                    this["SendPostCode"],                                   
                };
                // Blank messages are dropped and the rest are joined one per line. An address with
                // no messages therefore yields an empty string, which callers can test with
                // IsNullOrWhiteSpace.
                return string.Join(Environment.NewLine, properties.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// Column indexer of IDataErrorInfo, read by Error above. An empty string means the column
        /// has no message.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "SendPostCode" )
                {
                    if (string.IsNullOrWhiteSpace(this.SendPostCode))
                    {
                        return "";
                    }                        
                }               
                // Any column name other than SendPostCode falls through to here and is reported as
                // having no message.
                return string.Empty;
            }
        } 
        #endregion

    }
    
}
