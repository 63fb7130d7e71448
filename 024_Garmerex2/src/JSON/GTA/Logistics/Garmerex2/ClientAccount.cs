/*
 * Holds one company's authorization Id and secret key, with change notification and IDataErrorInfo
 * validation. The indexer gives one message per property, Error joins the non-blank messages, and
 * IsValid means Error is empty. Save and Read use that same rule to decide whether to persist
 * values or accept stored ones. Stored data is a two-string array holding the Id as text and then
 * the key.
 */
using System.ComponentModel;
using System;
using System.Linq;
using JSON.GTA;
using JSON.GTA.Logistics;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// 表示一个账户信息
    /// </summary>
    public class ClientAccount : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// NonSerialized keeps subscribers out of any serialization of the account; the event
        /// exposes the field through explicit accessors.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// 表示属性值已更改。
        /// </summary>
        /// <param name="propertyName">已更改的属性名称。</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private long _id;
        /// <summary>
        /// 授权Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set
            {
                // Notifications fire only on real changes, so when Read assigns an unchanged value
                // nothing is raised.
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string _secretKey;
        /// <summary>
        /// 授权密钥
        /// </summary>
        public string SecretKey
        {
            // The getter trims, so validation, Save and requests all see the key without
            // surrounding whitespace, while the field keeps what was entered.
            get { return null != _secretKey ? _secretKey.Trim() : _secretKey; }
            set
            {
                // The comparison uses the untrimmed field, so adding a space still counts as a
                // change and notifies.
                if (_secretKey != value)
                {
                    _secretKey = value;
                    OnPropertyChanged("SecretKey");
                }
            }
        }
        public bool IsValid()
        {
            return string.IsNullOrEmpty(this.Error);
        }

        #region /* IDataErrorInfo members */
        public string Error
        {
            get
            {
                // Example: Id 0 with key "  " gives both messages joined by a newline. Id 5 with
                // key "k" gives an empty string, so IsValid is true.
                return string.Join(Environment.NewLine, (new[] { this["Id"], this["SecretKey"] }).Where(e => !string.IsNullOrWhiteSpace(e)).ToArray());
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Id":
                        if (Id <= 0) return "授权Id必须大于零";
                        break;
                    case "SecretKey":
                        if (string.IsNullOrWhiteSpace(SecretKey)) return "授权密钥不能为空";
                        break;
                }
                // Unknown column names and valid values both return an empty string, which means
                // no error.
                return string.Empty;
            }
        }
        #endregion


        /// <summary>
        /// 保存到本地。
        /// </summary>
        public bool Save(LogisticsCompany company)
        {
            if (this.IsValid())
            {
                // Id is stored as decimal text, which Read parses back with long.TryParse.
                LogisticsClientHelper.Save(company, new string[] { Id.ToString(), SecretKey });
                return true;
            }
            return false;
        }

        /// <summary>
        /// 从本地读取账户信息
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public bool Read(LogisticsCompany company)
        {
            var authorization = LogisticsClientHelper.Read(company);
            long id;
            // Stored data is accepted only when there are exactly two entries, the first parses as
            // a long and the second is non-blank. A zero or negative Id still passes here and is
            // then rejected by the returned IsValid.
            if (authorization != null && authorization.Length == 2 && long.TryParse(authorization[0], out id) && !string.IsNullOrWhiteSpace(authorization[1]))
            {
                Id = id;
                SecretKey = authorization[1];
            }
            else
            {
                // Any other stored data resets both fields, so the result of a failed read is
                // always Id 0 and an empty key.
                Id = 0;
                SecretKey = string.Empty;
            }
            return IsValid();
        }
    }
}
