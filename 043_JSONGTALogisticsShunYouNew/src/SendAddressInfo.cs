/*
 * Holds the sender's address as a bindable model for the address dialog and raises PropertyChanged
 * only when a value really changes. It reports validation through IDataErrorInfo. The indexer
 * checks one property by name: optional fields have length limits, and Province, City and
 * ShipperMobile must not be blank. Error runs every check in a fixed order and joins the failures
 * into the single message that AddressInfo tests before saving.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace JSON.GTA.Logistics.ShunYouNew
{
    /// <summary>
    /// 寄件人信息
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        #region 实体

        private string _shipperCompanyName;
        /// <summary>
        /// 公司
        /// </summary>
        public string ShipperCompanyName
        {
            get { return _shipperCompanyName; }
            set
            {
                // The inequality test stops a notification when the same value is set again. Every
                // property setter below uses the same pattern.
                if (_shipperCompanyName != value)
                {
                    _shipperCompanyName = value;
                    this.OnPropertyChanged("ShipperCompanyName");
                }
            }
        }
        private string _shipperName;
        /// <summary>
        /// 姓名
        /// </summary>
        public string ShipperName
        {
            get { return _shipperName; }
            set
            {
                if (_shipperName != value)
                {
                    _shipperName = value;
                    this.OnPropertyChanged("ShipperName");
                }
            }
        }

        private string _province;
        /// <summary>
        /// 省或州
        /// </summary>
        public string Province
        {
            get { return _province; }
            set
            {
                if (_province != value)
                {
                    _province = value;
                    this.OnPropertyChanged("Province");
                }
            }
        }

        private string _city;
        /// <summary>
        /// 市
        /// </summary>
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    this.OnPropertyChanged("City");
                }
            }
        }

        private string _shipperAddress;
        /// <summary>
        /// 地址
        /// </summary>
        public string ShipperAddress
        {
            get { return _shipperAddress; }
            set
            {
                if (_shipperAddress != value)
                {
                    _shipperAddress = value;
                    this.OnPropertyChanged("ShipperAddress");
                }
            }
        }

        /// <summary>
        /// Unlike ShipperTelephone, which is only length-checked, the mobile number is required by
        /// the indexer.
        /// </summary>
        private string _shipperMobile;

        /// <summary>
        /// 移动电话
        /// </summary>
        public string ShipperMobile
        {
            get { return _shipperMobile; }
            set
            {
                if (_shipperMobile != value)
                {
                    _shipperMobile = value;
                    this.OnPropertyChanged("ShipperMobile");
                }
            }
        }
        private string _shipperTelephone;
        /// <summary>
        /// 固定电话
        /// </summary>
        public string ShipperTelephone
        {
            get{ return _shipperTelephone;}
            set {
                if (_shipperTelephone != value)
                {
                    _shipperTelephone = value;
                    this.OnPropertyChanged("ShipperTelephone");
                }
            }
        }

        private string _email;
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    this.OnPropertyChanged("Email");
                }
            }
        }
        private string _shipperFax;
        /// <summary>
        /// 传真
        /// </summary>
        public string ShipperFax
        {
            get { return _shipperFax; }
            set
            {
                if (_shipperFax != value)
                {
                    _shipperFax = value;
                    this.OnPropertyChanged("ShipperFax");
                }
            }
        }
        private string _shipperPostCode;
        /// <summary>
        /// 邮编
        /// </summary>
        public string ShipperPostCode
        {
            get { return _shipperPostCode; }
            set
            {
                if (_shipperPostCode != value)
                {
                    _shipperPostCode = value;
                    this.OnPropertyChanged("ShipperPostCode");
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checking for null first lets the model raise changes before any binding has subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region 数据校验
        /// <summary>
        /// 有问题才会返回数据，否则返回空字符串
        /// </summary>
        /// <param name="columnName"></param>
        public string this[string columnName]
        {
            // Length rules use IsNullOrEmpty, so null or empty passes and only over-long text
            // fails. For example, a 61-character ShipperName is rejected, but 60 characters are
            // accepted. Whitespace-only text still counts toward the length.
            get
            {
                // Returns the first failing message for the named column. Any column name without
                // a rule falls to default and is reported as valid.
                switch (columnName)
                {
                    case "ShipperCompanyName":
                        // Company name allows up to 60 characters.
                        if (!string.IsNullOrEmpty(ShipperCompanyName) && ShipperCompanyName.Length > 60)
                        {
                            return Lang.ShipperCompanyNameLength;
                        }
                        break;
                    case "ShipperName":
                        if (!string.IsNullOrEmpty(ShipperName) && ShipperName.Length > 60)
                        {
                            return Lang.ShipperNameLength;
                        }
                        break;
                    case "ShipperAddress":
                        // Address allows up to 180 characters, three times the name limit.
                        if (!string.IsNullOrEmpty(ShipperAddress) && ShipperAddress.Length > 180)
                        {
                            return Lang.ShipperAddressLength;
                        }
                        break;
                    case "ShipperTelephone":
                        // Telephone and fax each allow up to 30 characters.
                        if (!string.IsNullOrEmpty(ShipperTelephone) && ShipperTelephone.Length > 30)
                        {
                            return Lang.ShipperTelephoneLength;
                        }
                        break;
                    case "ShipperFax":
                        if (!string.IsNullOrEmpty(ShipperFax) && ShipperFax.Length > 30)
                        {
                            return Lang.ShipperFaxLength;
                        }
                        break;
                    case "ShipperPostCode":
                        // Post code allows up to 10 characters. For example, "1234567890" passes
                        // and "12345678901" (11 characters) fails.
                        if (!string.IsNullOrEmpty(ShipperPostCode) && ShipperPostCode.Length > 10)
                        {
                            return Lang.ShipperPostCodeLength;
                        }
                        break;
                    case "Province":
                        // The required fields use IsNullOrWhiteSpace, so a value of only spaces
                        // counts as missing. Their messages are built here rather than read from
                        // Lang.
                        if (string.IsNullOrWhiteSpace(Province))
                        {
                            return string.Format("寄件人'{0}'不能为空", "省");
                        }
                        break;
                    case "City":
                        if (string.IsNullOrWhiteSpace(City))
                        {
                            return string.Format("寄件人'{0}'不能为空", "市");
                        }
                        break;
                    case "ShipperMobile":
                        if (string.IsNullOrWhiteSpace(ShipperMobile))
                        {
                            return string.Format("寄件人'{0}'不能为空", "手机");
                        }
                        break;
                    default:
                        return string.Empty;
                }
                return string.Empty;
            }
        }
        public string Error
        {
            get
            {
                // The order of this array is the order of the lines in the combined message. A new
                // rule in the indexer only affects Error if its name is added here too.
                string[] validationInfo = new string[]
               {
                   this["ShipperCompanyName"], 
                   this["ShipperName"], 
                   this["ShipperAddress"],
                   this["ShipperTelephone"],
                   this["ShipperFax"],
                   this["ShipperPostCode"],
                   this["Province"],
                   this["City"],
                   this["ShipperMobile"]
               };
                // Blank results are filtered out before joining. With no failures the result is an
                // empty string, and two failures give two lines separated by Environment.NewLine.
                return string.Join(Environment.NewLine, validationInfo.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        #endregion
    }
}
