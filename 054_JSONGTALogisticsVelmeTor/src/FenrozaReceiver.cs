/*
 * Holds a parcel receiver's contact and address details for data binding. It raises change
 * notifications for Name and Email only, and reports validation messages through IDataErrorInfo.
 * Validation covers just the name and the resolved country. The other properties are plain
 * auto-properties that neither notify nor validate.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// 收件人
    /// </summary>
    internal class FenrozaReceiver : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Stores the subscribed handlers; the attribute keeps them out of field-based
        /// serialization.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged += value; }
            remove { this._propertyChanged -= value; }
        }

        /// <summary>
        /// With no subscribers the field is null and the call does nothing; otherwise every handler
        /// receives this object and the property name.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // Notifies only when the value really changes, so assigning the same string again
                // raises no event; Email below works the same way.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string _email;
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

        public string Phone { get; set; }

        public string Mobile { get; set; }

        public string CompanyName { get; set; }

        public Country2 Country { get; set; }

        /// <summary>
        /// 店铺订单中的国家（中文名）
        /// </summary>
        public string SourceCountry { get; set; }

        /// <summary>
        /// 州/省
        /// </summary>
        public string State { get; set; }

        public string City { get; set; }

        public string Postcode { get; set; }

        public string Street { get; set; }

        public string Street1 { get; set; }

        public string Street2 { get; set; }

        public string Error
        {
            get
            {
                // Checks Name and Country only and drops blank results, so a valid receiver yields
                // an empty string and two failures yield two lines.
                var result = new string[] { this["Name"], this["Country"] };
                return string.Join(Environment.NewLine, result.Where(item => !string.IsNullOrEmpty(item)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Any other column name falls through to an empty string, meaning no error.
                switch (columnName)
                {
                    case "Name":
                        if (string.IsNullOrWhiteSpace(Name))
                        {
                            return "收件人名称不能为空";
                        }
                        break;
                    case "Country":
                        // Country stays null when no country was matched; the message quotes
                        // SourceCountry, which String.Format renders as nothing if it is null.
                        if (Country == null)
                        {
                            return string.Format("无法识别的国家：{0}", SourceCountry);
                        }
                        break;
                }
                return string.Empty;
            }
        }
    }
}
