/*
 * Address with per-field validation rules declared as attributes, and change notification through
 * the VerifyObject<Address> base. Most string fields carry a StringValidation with a label, two
 * numeric bounds and a not-Chinese pattern. Phone also carries a custom rule, defined in
 * Validation, that requires Phone or Mobile to be filled. Because that rule reads Mobile, the
 * Mobile setter raises a change for Phone as well. CountryName, County and the trailing
 * auto-properties have no rules, and the auto-properties raise no notification.
 */
using System.ComponentModel.DataAnnotations;
using JSON.GTA.Utilities;
using JSON.GTA.Verification;

namespace JSON.GTA.Entity.Warehouse
{
    public class Address : VerifyObject<Address>
    {
        private string _country;
        private string _countryName;
        private string _province;
        private string _city;
        private string _postcode;
        private string _streetAddress;
        private string _name;
        private string _phone;
        private string _mobile;
        private string _email;
        private string _trademanageId;
        private string _fax;
        private string _county;

        /// <summary>
        /// Country through Name pass 1 as the lower bound, while Phone, Mobile, Email,
        /// TrademanageId and Fax pass 0.
        /// </summary>
        [StringValidation("国家简称",  1, 48, RegexKinds.IsNotChinese)]
        public string Country
        {
            get { return _country; }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    OnPropertyChanged("Country");
                }
            }
        }

        public string CountryName
        {
            get { return _countryName; }
            set
            {
                if (_countryName != value)
                {
                    _countryName = value;
                    OnPropertyChanged("CountryName");
                }
            }
        }
        [StringValidation("省/州",  1, 48, RegexKinds.IsNotChinese)]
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
        [StringValidation("城市", 1, 48, RegexKinds.IsNotChinese)]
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
        [StringValidation("邮政编码",  1, 64, RegexKinds.IsNotChinese)]
        public string Postcode
        {
            get { return _postcode; }
            set
            {
                if (_postcode != value)
                {
                    _postcode = value;
                    OnPropertyChanged("Postcode");
                }
            }
        }
        [StringValidation("街道",  1, 256, RegexKinds.IsNotChinese)]
        public string StreetAddress
        {
            get { return _streetAddress; }
            set
            {
                if (_streetAddress != value)
                {
                    _streetAddress = value;
                    OnPropertyChanged("StreetAddress");
                }
            }
        }
        [StringValidation("名字",  1, 90, RegexKinds.IsNotChinese)]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// The custom rule checks the whole Address rather than this value, and fails when both
        /// Phone and Mobile are blank or whitespace. With a lower bound of 0, Phone alone may be
        /// empty as long as Mobile is not.
        /// </summary>
        [CustomValidation(typeof(Validation), "ValidationAddressPhoneAndMobile")]
        [StringValidation("电话", 0, 54, RegexKinds.IsNotChinese)]
        public string Phone
        {
            get { return _phone; }
            set
            {
                if (_phone != value)
                {
                    _phone = value;
                    OnPropertyChanged("Phone");
                }
            }
        }
        [StringValidation("手机",  0, 30, RegexKinds.IsNotChinese)]
        public string Mobile
        {
            get { return _mobile; }
            set
            {
                if (_mobile != value)
                {
                    _mobile = value;
                    // Phone's custom rule depends on Mobile. Announcing Phone here lets anything
                    // that revalidates on Phone's change notice pick up a newly filled or cleared
                    // Mobile.
                    OnPropertyChanged("Phone");
                    OnPropertyChanged("Mobile");
                }
            }
        }

        /// <summary>
        /// Prefers Phone and falls back to Mobile only when Phone is null, empty or whitespace; it
        /// may then return null if Mobile was never set. For Phone " " and Mobile "123" it returns
        /// "123".
        /// </summary>
        public string GetPhoneOrMobile()
        {
            if (string.IsNullOrWhiteSpace(this.Phone))
                return this.Mobile;
            return this.Phone;
        }

        [StringValidation("邮箱",  0, 64, RegexKinds.IsNotChinese)]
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
        [StringValidation("旺旺Id",  0, 32, RegexKinds.IsNotChinese)]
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
        [StringValidation("传真",  0, 64, RegexKinds.IsNotChinese)]
        public string Fax
        {
            get { return _fax; }
            set
            {
                if (_fax != value)
                {
                    _fax = value;
                    OnPropertyChanged("Fax");
                }
            }
        }
        /// <summary>
        /// County has no validation attribute, unlike the other address parts.
        /// </summary>
        public string County
        {
            get { return _county; }
            set
            {
                if (_county != value)
                {
                    _county = value;
                    OnPropertyChanged("County");
                }
            }
        }

        /// <summary>
        /// These are plain auto-properties, so assigning them raises no PropertyChanged, unlike the
        /// properties above.
        /// </summary>
        public bool IsDefault { get; set; }
        public bool IsNeedToUpdate { get; set; }

        public long AddressId { get; set; }
    }
}
