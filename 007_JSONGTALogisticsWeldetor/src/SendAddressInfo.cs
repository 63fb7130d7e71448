/*
 * Holds the sender's address for the Weldetor plug-in and reports validation errors through
 * IDataErrorInfo. Every property setter stores the new value and raises PropertyChanged only when
 * it differs. The event is hand-written, and its backing delegate is excluded from serialization.
 * Validation covers only the postal code: the indexer flags it when blank, and Error gathers the
 * indexer's non-empty messages into one string.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Weldetor
{
    /// <summary>
    /// 发件人地址模型 
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo
    {
     
        #region 字段

        /// <summary>
        /// An explicit delegate field lets NonSerialized apply directly, so listeners such as bound
        /// views are not serialized with the address.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        private string _sendpostCode;
        private string _sendCompany;
        private string _sendContact;
        private string _sendTel;
        private string _sendMobile;
        private string _sendAddress;
        private string _sendCountry;
        private string _sendCity;
        private string _sendProvince;

        #endregion 字段

        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Add and remove only combine the delegate into the private field; OnPropertyChanged
            // reads the same field.
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The field is null when nobody has subscribed, so raising is skipped instead of
            // throwing.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region 属性
        /// <summary>
        ///  发件人邮政编码
        /// </summary>
        public string SendPostCode
        {
            get
            {
                return _sendpostCode;
            }
            set
            {
                // Strings compare by value, so assigning the same text raises nothing, while
                // switching between null and the empty string does raise.
                if (_sendpostCode != value)
                {
                    _sendpostCode = value;
                    OnPropertyChanged("SendPostCode");
                }
            }
        }

        /// <summary>
        /// 发件人公司
        /// </summary>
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

        /// <summary>
        /// 发件联系人
        /// </summary>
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

        /// <summary>
        /// 发件人电话
        /// </summary>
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

        /// <summary>
        /// 发件人手机
        /// </summary>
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

        /// <summary>
        /// Sender street address; like every field here except the postal code, it is never
        /// validated.
        /// </summary>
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
        /// 发件人国家
        /// </summary>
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

        /// <summary>
        /// 发件人城市
        /// </summary>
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

        /// <summary>
        /// 发件人省
        /// </summary>
        public string SendProvince
        {
            get { return _sendProvince; }
            set
            {
                // As with every setter here, the string passed must equal the property name for
                // bound views to refresh.
                if (_sendProvince != value)
                {
                    _sendProvince = value;
                    OnPropertyChanged("SendProvince");
                }
            }
        }



        #endregion 属性

        #region IDataErrorInfo 成员

        public string Error
        {
            get
            {
                // Only the postal code is checked; adding a validated field means listing its name
                // here as well as handling it in the indexer.
                var items = new string[]
                {
                    this["SendPostCode"],
                };
                // Blank messages are dropped and the rest are joined by newlines, so a valid
                // address yields an empty string, and a postal code of "  " yields the single
                // message.
                return string.Join(Environment.NewLine,
                    items.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Whitespace-only counts as missing. Any other column name, or a filled postal
                // code, returns empty, so the remaining fields never report an error.
                if (columnName == "SendPostCode"
                    && string.IsNullOrWhiteSpace(this.SendPostCode))
                {
                    return "邮编不能为空";
                }
                return string.Empty;
            }
        }

        #endregion
    }

}
