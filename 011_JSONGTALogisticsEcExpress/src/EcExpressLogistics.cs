/*
 * Connects the EcExpress carrier to the logistics contract. Order creation and label printing each
 * open a modal dialog, and those two entry points report success as a bool. Label printing first
 * passes a login check. It then hands every package's PostAccountId to the PrintLabels window.
 * Tracking queries are not supported. SendAddressInfo is a bindable sender-address model that
 * validates the contact name and address. EcExpressType holds a channel value with its Chinese and
 * English names.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Collections.Generic;

namespace JSON.GTA.Logistics.EcExpress
{
    class EcExpressLogistics : ILogistics2, IDisposable
    {
        #region ILogistics 成员

        public delegate Boolean Del(LogisticsPackage[] packageList);

        public LogisticsCompany Company { get => LogisticsCompany.EcExpress; }

        /// <summary>
        /// Returns whatever CreateOrder.ShowDialog returns for these orders and shop type. Unlike
        /// the other two operations, it makes no login check first.
        /// </summary>
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // A successful login check fetches the account but keeps nothing from it. The method
            // then throws NotSupportedException on every path, so callers cannot use it for
            // tracking.
            if (Helper.ValidationLogin())
            {
                Helper.GetAccount();
            }
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // When the login check fails, no window opens and the result is false.
            if (Helper.ValidationLogin())
            {
                var packageIds = new List<String>();
                // Keeps the package order. PrintLabels splits each id on '-' into a number and a
                // channel. An empty packageList still opens the dialog, with no ids.
                foreach (LogisticsPackage lPackage in packageList)
                {
                    packageIds.Add(lPackage.PostAccountId);
                }
                PrintLabels pLabels = new PrintLabels(packageIds.ToArray());
                // ShowDialog returns a nullable bool. Only an explicit true counts as success;
                // PrintLabels sets true once a label address comes back. Closing the window gives
                // null, which becomes false here.
                return pLabels.ShowDialog() == true;
            }
            return false;
        }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Intentionally empty, because the class holds no resources to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }

    /// <summary>
    /// Each setter stores the value and raises PropertyChanged only when the new value differs from
    /// the old one. This avoids redundant refreshes of bound controls.
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        private string _sendpostCode;
        private string _sendCompany;
        private string _sendContact;
        private string _sendTel;
        private string _sendMobile;
        private string _sendAddress;
        private string _sendCounty;
        /// <summary>
        /// The country defaults to "CN"; every other field starts as null.
        /// </summary>
        private string _sendCountry = "CN";
        private string _sendCity;
        private string _sendProvince;

        #region 实现属性与值绑定的通知机制
        [NonSerialized()]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Property names are passed as string literals. Renaming a property means renaming its
        /// literal too, or bound controls stop refreshing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        public string SendPostCode
        {
            get { return this._sendpostCode; }
            set
            {
                if (this._sendpostCode != value)
                {
                    this._sendpostCode = value;
                    this.OnPropertyChanged("SendPostCode");
                }
            }
        }
        public string SendCompany
        {
            get { return this._sendCompany; }
            set
            {
                if (this._sendCompany != value)
                {
                    this._sendCompany = value;
                    this.OnPropertyChanged("SendCompany");
                }
            }
        }
        public string SendContact
        {
            get { return this._sendContact; }
            set
            {
                if (this._sendContact != value)
                {
                    this._sendContact = value;
                    this.OnPropertyChanged("SendContact");
                }
            }
        }
        public string SendTel
        {
            get { return this._sendTel; }
            set
            {
                if (this._sendTel != value)
                {
                    this._sendTel = value;
                    this.OnPropertyChanged("SendTel");
                }
            }
        }
        public string SendMobile
        {
            get { return this._sendMobile; }
            set
            {
                if (this._sendMobile != value)
                {
                    this._sendMobile = value;
                    this.OnPropertyChanged("SendMobile");
                }
            }
        }

        /// <summary>
        /// Read-only join of SendTel and SendMobile with '/'. For example, "123" and "456" give
        /// "123/456". A null part joins as empty, so a tel alone gives "123/". No setter raises a
        /// change for this name, so a binding to it does not refresh when SendTel or SendMobile
        /// changes.
        /// </summary>
        public string TelAndMobile
        {
            get {
                return String.Join("/", new String[] { this.SendTel, this.SendMobile });
            }
        }

        public string SendAddress
        {
            get { return this._sendAddress; }
            set
            {
                if (this._sendAddress != value)
                {
                    this._sendAddress = value;
                    this.OnPropertyChanged("SendAddress");
                }
            }
        }
        public string SendCounty
        {
            get { return this._sendCounty; }
            set
            {
                if (this._sendCounty != value)
                {
                    this._sendCounty = value;
                    this.OnPropertyChanged("SendCounty");
                }
            }
        }
        public string SendCountry
        {
            get { return this._sendCountry; }
            set
            {
                if (this._sendCountry != value)
                {
                    this._sendCountry = value;
                    this.OnPropertyChanged("SendCountry");
                }
            }
        }

        public string SendCity
        {
            get { return this._sendCity; }
            set
            {
                if (this._sendCity != value)
                {
                    this._sendCity = value;
                    this.OnPropertyChanged("SendCity");
                }
            }
        }
        public string SendProvince
        {
            get { return this._sendProvince; }
            set
            {
                if (this._sendProvince != value)
                {
                    this._sendProvince = value;
                    this.OnPropertyChanged("SendProvince");
                }
            }
        }

        #region IDataErrorInfo 成员

        /// <summary>
        /// Gathers the messages for the listed names and joins them with newlines, dropping blank
        /// ones; an empty result means no errors. The indexer has no case for "TelOrMobile", so
        /// that entry returns an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                return String.Join(Environment.NewLine, new[]{
                   this["SendContact"],
                   this["SendAddress"],
                   this["TelOrMobile"]
                }.Where(e => !String.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only SendContact and SendAddress are checked, and either one fails when null or
                // whitespace. Any other column name, including unknown ones, returns an empty
                // string, which means no error.
                switch (columnName)
                {
                    case "SendContact":
                        if (String.IsNullOrWhiteSpace(this.SendContact))
                        {
                            return "发件人姓名不能为空";
                        }
                        break;
                    case "SendAddress":
                        if (String.IsNullOrWhiteSpace(this.SendAddress))
                        {
                            return "发件人地址不能为空";
                        }
                        break;
                }
                return string.Empty;
            }
        }

        #endregion
    }

    /// <summary>
    /// Plain data holder with no change notification. EcExpressOrder.Channel holds one of these.
    /// </summary>
    public class EcExpressType
    {
        public String Value { get; set; }
        public String NameCn { get; set; }
        public String NameEn { get; set; }
    }
}
