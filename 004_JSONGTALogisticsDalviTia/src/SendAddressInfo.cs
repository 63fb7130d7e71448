/*
 * Holds the sender's address as bindable properties and validates it for data-bound forms. Each
 * setter stores its value and raises PropertyChanged only when the value differs. TelAndMobile
 * combines telephone and mobile into the form the request sends. The indexer returns a message for
 * a missing contact name or address, and Error joins the non-blank messages of the checked names
 * into one line-separated text.
 */
using System;
using System.Linq;
using System.ComponentModel;
namespace JSON.GTA.Logistics.DalviTia
{
    /// <summary>
    /// 发件人实体
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        #region INotifyPropertyChanged实现

        /// <summary>
        /// Holds the handler list behind PropertyChanged; the explicit accessors add handlers to it
        /// and remove them from it.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }

            remove
            {
                _propertyChanged -= value;
            }
        }

        /// <summary>
        /// Raises only when handlers exist. Setters call it after storing, so handlers read the new
        /// value.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region 发件信息属性

        private string _sendpostCode;
        /// <summary>
        /// 邮编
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

        private string _sendCompany;
        /// <summary>
        /// 公司
        /// </summary>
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

        private string _sendContact;
        /// <summary>
        /// 联系人
        /// </summary>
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

        private string _sendTel;
        /// <summary>
        /// 电话
        /// </summary>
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

        private string _sendMobile;
        /// <summary>
        /// 联系方式
        /// </summary>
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
        /// 电话与手机组合的联系方式
        /// </summary>
        public string TelAndMobile
        {
            // Joins with a slash even when a part is null, because string.Join treats null as
            // empty. For example, tel 0571-1 with mobile 138 gives "0571-1/138", mobile alone
            // gives "/138", and neither gives "/".
            get { return string.Join("/", SendTel, SendMobile); } 
        }

        private string _sendAddress;
        /// <summary>
        /// 详细地址
        /// </summary>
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


        private string _sendCounty;
        /// <summary>
        /// 区县
        /// </summary>
        public string SendCounty {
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
        /// Starts as CN, and GetAddress also sets CN explicitly.
        /// </summary>
        private string _sendCountry="CN";
        /// <summary>
        /// 国家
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

        private string _sendCity;
        /// <summary>
        /// 城市
        /// </summary>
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

        private string _sendProvince;
        /// <summary>
        /// 省份
        /// </summary>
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

        #region IDataErrorInfo
        /// <summary>
        /// Queries four names, but the indexer handles only SendContact and SendAddress, so
        /// SendPostCode and TelOrMobile come back empty and add no text. For example, a blank
        /// contact and a blank address give their two messages separated by Environment.NewLine.
        /// </summary>
        public string Error
        {
            get
            {
                // 返回错误时的异常信息
                return string.Join(Environment.NewLine, new[] { this["SendContact"], this["SendPostCode"], this["SendAddress"], this["TelOrMobile"] }.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// Returns a message for a blank or whitespace-only contact or address, and an empty string
        /// for every other case; WPF binding validation treats the empty string as valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // 验证错误之后返回的错误信息
                switch (columnName)
                {
                    case "SendContact":
                        if (string.IsNullOrWhiteSpace(SendContact))
                        {
                            return "发件人姓名不能为空";
                        }
                        break;
                    case "SendAddress":
                        if (string.IsNullOrWhiteSpace(SendAddress))
                        {
                            return "发件人地址不能为空";
                        }
                        break;
                }

                return string.Empty; // 验证通过返回空字符串
            }
        }
        #endregion
    }
}
