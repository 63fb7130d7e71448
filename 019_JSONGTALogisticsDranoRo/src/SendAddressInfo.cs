/*
 * Holds a sender's address for data binding, raises PropertyChanged from each setter and reports
 * validation through IDataErrorInfo. Each setter compares with the stored value first, so
 * assigning the same string raises no notification. Only SendPostCode is validated: the indexer
 * returns a message when it is blank, and Error gathers the indexer's non-empty messages into one
 * string.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.DranoRo
{
    /// <summary>
    /// 发件人地址信息
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The field: target puts NonSerialized on the event's backing delegate field, so attached
        /// handlers are left out when the object is serialized by a formatter that honours that
        /// attribute.
        /// </summary>
        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Being virtual, a subclass can override it to act on each notification; the null check
        /// skips raising the event when nobody has subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if(PropertyChanged != null)
            {
                // Bindings match the name string exactly, so renaming a property also needs the
                // literal passed by its setter changed.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string _sendpostCode;
        /// <summary>
        /// 邮编
        /// </summary>
        public string SendPostCode
        {
            get
            {
                return _sendpostCode;
            }
            set
            {
                // The string != operator compares ordinally and treats null and empty as
                // different, so changing null to "" still notifies.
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
            get{ return _sendCompany;}
            set
            {
                if(_sendCompany != value)
                {
                    _sendCompany = value;
                    OnPropertyChanged("SendCompany");
                }
            }
        }        private string _sendContact;
        /// <summary>
        /// 联系人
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
        private string _sendTel;
        /// <summary>
        /// 固定电话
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
        private string _sendMobile;
        /// <summary>
        /// 手机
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
        private string _sendAddress;
        /// <summary>
        /// 发件地址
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
        private string _sendCounty;
        /// <summary>
        /// 区/县/镇
        /// </summary>
        public string SendCounty
        {
            get
            {
                return _sendCounty;
            }
            set
            {
                if (_sendCounty != value)
                {
                    _sendCounty = value;
                    OnPropertyChanged("SendCounty");
                }
            }
        }
        private string _sendCountry;
        /// <summary>
        /// 国家/地区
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
        private string _sendCity;
        /// <summary>
        /// 市/区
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
        private string _sendProvince;
        /// <summary>
        /// 省/州
        /// </summary>
        public string SendProvince
        {
            get
            {
                return _sendProvince;
            }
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
        /// Only SendPostCode is checked. Blank entries are filtered out, so a valid object yields
        /// an empty string, and more checks are added by listing more property names in the array.
        /// </summary>
        public string Error
        {
            get
            {
                var properties = new[]{
					this["SendPostCode"]
					};
                return string.Join(Environment.NewLine, properties.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Null, empty and whitespace-only post codes all fail, e.g. "  " returns the
                // message; any other column name returns an empty string.
                if (columnName == "SendPostCode")
                {
                    if (string.IsNullOrWhiteSpace(SendPostCode))
                        return "邮编不能为空";
                }
                return string.Empty;
            }
        }
    }
}
