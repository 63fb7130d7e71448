/*
 * Holds a recipient's mainland address for data binding. Each settable field raises
 * PropertyChanged only when its value changes. Validation goes through IDataErrorInfo: the indexer
 * checks one named field and returns a resource message or an empty string. Error runs the indexer
 * over all seven fields and joins whatever messages come back. Country is fixed and is left out of
 * XML serialization.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.ComponentModel;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 收件人中国收件地址，实现对数据绑定的支持
    /// </summary>
    [Serializable]
    public class ChineseAddress : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// 当属性值变更时发生
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// 当数据项的值更改时发生
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // The event is built on an explicit delegate field so that the field can be marked
            // NonSerialized. Binary serialization then skips subscribers, such as bound controls,
            // that are usually not serializable.
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// 表示成员值发生变化时引发
        /// </summary>
        /// <param name="propertyName">成员名</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler field is read once and then called. With no subscribers nothing happens.
            if (_propertyChanged != null) { _propertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
        }
        private string _name;
        /// <summary>
        /// 姓名
        /// </summary>
        [XmlElement]
        public string Name
        {
            get { return this._name; }
            set
            {
                // String comparison is ordinal, so only a real change raises the event. Repeated
                // sets of the same text from a bound control do not cause extra notices.
                if (this._name != value)
                {
                    this._name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
        private string _phone;
        /// <summary>
        /// 联系电话
        /// </summary>
        [XmlElement]
        public string Phone
        {
            get { return this._phone; }
            set
            {
                if (this._phone != value)
                {
                    this._phone = value;
                    this.OnPropertyChanged("Phone");
                }
            }
        }
        private string _postcode;
        /// <summary>
        /// 邮政编码
        /// </summary>
        [XmlElement]
        public string Postcode
        {
            get { return this._postcode; }
            set
            {
                if (this._postcode != value)
                {
                    this._postcode = value;
                    this.OnPropertyChanged("Postcode");
                }
            }
        }
        /// <summary>
        /// 取得国家，恒为“中国”
        /// </summary>
        [XmlIgnore]
        public string Country { get { return "中国"; } }
        /// <summary>
        /// Province, City and Street follow the same compare-then-notify pattern as Name.
        /// </summary>
        private string _province;
        /// <summary>
        /// 省，自治区或直辖市
        /// </summary>
        [XmlElement]
        public string Province
        {
            get { return this._province; }
            set
            {
                if (this._province != value)
                {
                    this._province = value;
                    this.OnPropertyChanged("Province");
                }
            }
        }
        private string _city;
        /// <summary>
        /// 市或地区
        /// </summary>
        [XmlElement]
        public string City
        {
            get { return this._city; }
            set
            {
                if (this._city != value)
                {
                    this._city = value;
                    this.OnPropertyChanged("City");
                }
            }
        }
        /// <summary>
        /// County has no XmlElement attribute, but as a public read/write property XmlSerializer
        /// still writes it, as an element by default.
        /// </summary>
        private string _county;
        /// <summary>
        /// 县或区
        /// </summary>
        public string County
        {
            get { return this._county; }
            set
            {
                if (this._county != value)
                {
                    this._county = value;
                    this.OnPropertyChanged("County");
                }
            }
        }
        private string _street;
        /// <summary>
        /// 取得或设置街道门牌信息
        /// </summary>
        [XmlElement]
        public string Street
        {
            get { return this._street; }
            set
            {
                if (this._street != value)
                {
                    this._street = value;
                    this.OnPropertyChanged("Street");
                }
            }
        }
        /// <summary>
        /// 取得地址本身是否有效，如果无效则为具体的错误消息
        /// </summary>
        public string Error
        {
            get
            {
                // Checks the fields in a fixed order, so messages appear in that order: Name,
                // Phone, Postcode, Province, City, County, Street.
                var errs = new string[] {
                    this["Name"],
                    this["Phone"],
                    this["Postcode"],
                    this["Province"],
                    this["City"],
                    this["County"],
                    this["Street"]
                };
                // Blank results are dropped, so a fully valid address gives an empty string. Two
                // failures give two lines separated by Environment.NewLine.
                return string.Join(Environment.NewLine, errs.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// 获取指定属性的错误
        /// </summary>
        /// <param name="columnName">属性名称</param>
        /// <returns>如果属性有错误则表示具体的错误消息</returns>
        public string this[string columnName]
        {
            get
            {
                // Any name not listed here, including Country, falls through to an empty string,
                // which means "no error".
                switch (columnName)
                {
                    case "Name":
                        if (string.IsNullOrWhiteSpace(this.Name)) { return RSEntity.EmptyName; }
                        break;
                    case "Phone":
                        if (string.IsNullOrWhiteSpace(this.Phone)) { return RSEntity.EmptyTel; }
                        break;
                    case "Postcode":
                        if (string.IsNullOrWhiteSpace(this.Postcode)) { return RSEntity.EmptyZip; }
                        // Runs only after the blank check, so a blank postcode reports the
                        // empty-zip message rather than the invalid one. "310000" passes. "31000"
                        // and "3100000" fail. In .NET, \d also accepts non-ASCII Unicode digits.
                        if (!Regex.IsMatch(this.Postcode, @"^\d{6}$")) { return RSEntity.InvalidZip; }
                        break;
                    case "Province":
                        if (string.IsNullOrWhiteSpace(this.Province)) { return RSEntity.ProvinceRequired; }
                        break;
                    case "City":
                        if (string.IsNullOrWhiteSpace(this.City)) { return RSEntity.CityRequired; }
                        break;
                    case "County":
                        if (string.IsNullOrWhiteSpace(this.County)) { return RSEntity.CountyRequired; }
                        break;
                    case "Street":
                        if (string.IsNullOrWhiteSpace(this.Street)) { return RSEntity.StreetRequired; }
                        break;
                }
                // An empty string, not null, signals a valid field, as IDataErrorInfo expects.
                return string.Empty;
            }
        }
    }
}
