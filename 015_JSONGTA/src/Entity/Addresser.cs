/*
 * Describes a sender's address as an entity checked by VerifyObject, with Name marked required
 * through a resource message. Country, Province, City, Street, Email and TrademanageId raise a
 * change notice only when the value really changes. IsDefault raises one on every set. Name, Zip,
 * Tel, Mobile and Fax raise none, and read back null when they hold only blanks. Clone and Compare
 * read through these getters, so they see the same values a caller would.
 */
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using JSON.GTA.Verification;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 发件人实体类
    /// </summary>
    public class Addresser : VerifyObject<Addresser>
    {
        #region 公开字段

        /// <summary>
        /// 表示一个空的发件人
        /// </summary>
        public static Addresser Empty = new Addresser();
        #endregion
        #region 公开属性
        /// <summary>
        /// 唯一标识
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Name keeps the raw string, but the getter turns an empty or whitespace value into null.
        /// A value of "  " therefore reads as null and fails the Required check.
        /// </summary>
        private string _name;
        /// <summary>
        /// 发件人名称
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(RSEntity), ErrorMessageResourceName = "RequiredFieldNameMessage")]
        public string Name
        {
            // Setting Name raises no change notice, unlike the located fields below.
            get { return string.IsNullOrWhiteSpace(_name) ? null : _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 发件人地址
        /// </summary>
        public string Address
        {
            // Address is read-only and simply hands back Street, so it changes whenever Street
            // does and raises no notice of its own.
            get { return this.Street; }
        }
        private string _country;
        /// <summary>
        /// 发件人国家
        /// </summary>
        public string Country
        {
            get { return _country; }
            set
            {
                // A notice is raised only when the new string differs by ordinal equality, so
                // setting the same value twice notifies once.
                if (_country != value)
                {
                    _country = value;
                    OnPropertyChanged("Country");
                }
            }
        }
        private string _province;
        /// <summary>
        /// 省份或者洲
        /// </summary>
        public string Province
        {
            get { return _province; }
            set
            {
                if (_province != value)
                {
                    _province = value;
                    OnPropertyChanged("Province");
                }
            }
        }
        private string _city;
        /// <summary>
        /// 发件人城市
        /// </summary>
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        private string _street;
        /// <summary>
        /// 发件人详细地址
        /// </summary>
        public string Street
        {
            get { return _street; }
            set
            {
                if (_street != value)
                {
                    _street = value;
                    OnPropertyChanged("Street");
                }
            }
        }
        private string _email;
        /// <summary>
        /// 发件人邮件
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _trademanageId;
        /// <summary>
        /// 发件人贸易邮
        /// </summary>
        public string TrademanageId
        {
            get { return _trademanageId; }
            set
            {
                if (_trademanageId != value)
                {
                    _trademanageId = value;
                    OnPropertyChanged("TrademanageId");
                }
            }
        }
        private string _zip;
        /// <summary>
        /// 发件人邮编
        /// </summary>
        public string Zip
        {
            // Zip, Tel, Mobile and Fax follow the same pattern as Name: the raw value is stored as
            // set, blanks read as null, and no change notice is raised.
            get { return string.IsNullOrWhiteSpace(_zip) ? null : _zip; }
            set { _zip = value; }
        }
        private string _tel;
        /// <summary>
        /// 发件人座机
        /// </summary>
        public string Tel
        {
            get { return string.IsNullOrWhiteSpace(_tel) ? null : _tel; }
            set { _tel = value; }
        }
        private string _mobile;
        /// <summary>
        /// 发件人手机
        /// </summary>
        public string Mobile
        {
            get { return string.IsNullOrWhiteSpace(_mobile) ? null : _mobile; }
            set { _mobile = value; }
        }
        /// <summary>
        /// 固话和手机账号字符串
        /// </summary>
        public string TelAndMobile
        {
            // Reads the raw fields rather than the getters, drops blank ones, and joins the rest
            // with ", ". With tel "0571-1" and mobile "" the result is "0571-1". With both set it
            // is "0571-1, 138". With neither set it is null.
            get { var vals = (new string[] { _tel, _mobile }).Where(val => !string.IsNullOrWhiteSpace(val)).ToArray(); return vals.Length > 0 ? string.Join(", ", vals) : null; }
        }
        private string _fax;
        /// <summary>
        /// 发件人传真
        /// </summary>
        public string Fax
        {
            get { return string.IsNullOrWhiteSpace(_fax) ? null : _fax; }
            set { _fax = value; }
        }
        private bool _isDefault;
        /// <summary>
        /// 是否是默认发件人
        /// </summary>
        public bool IsDefault
        {
            get { return _isDefault; }
            set
            {
                // Unlike the other notifying setters, this one raises IsDefault even when the
                // value does not change.
                _isDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public Addresser Clone()
        {
            // Copies every field.
            return new Addresser()
            {
                ID = this.ID,
                Street = this.Street,
                Email = this.Email,
                TrademanageId = this.TrademanageId,
                Country = this.Country,
                City = this.City,
                Province = this.Province,
                Fax = this.Fax,
                IsDefault = this.IsDefault,
                Mobile = this.Mobile,
                Name = this.Name,
                Zip = this.Zip,
                Tel = this.Tel
            };
        }

        /// <summary>
        /// 比较对象是否一致
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool Compare(Addresser val)
        {
            // Email and TrademanageId are left out of this comparison, so addresses that
            // differ only in those two fields compare as equal.
            return val != null && this.ID == val.ID
                && this.Street == val.Street
                && this.City == val.City
                && this.Province == val.Province
                && this.Country == val.Country
                && this.Fax == val.Fax
                && this.IsDefault == val.IsDefault
                && this.Mobile == val.Mobile
                && this.Name == val.Name
                && this.Zip == val.Zip
                && this.Tel == val.Tel;
        }
        #endregion
    }
}
