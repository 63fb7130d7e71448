/*
 * Wraps one LogisticsOrder2 as an editable, bindable EcExpress shipment row. The constructor
 * stores the source order and calls reset, which copies the receiver, weight, memo and products
 * into properties that raise PropertyChanged when they change. reset can run again to discard
 * edits and reload from the source. Channel, Company and the submission state (ErrorMessage,
 * IsSubmitted, ReturnValue) are left to other code to fill. IDataErrorInfo requires a receiver
 * name, an address, a country with a code and a non-zero weight.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.EcExpress
{
    public class EcExpressOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        #region 视图数据
        /// <summary>
        /// Line items shown for the order, built from the source products by reset.
        /// </summary>
        private ObservableCollection<OrderProduct> _containProduct;
        #endregion

        private EcExpressType _channel;

        private string _saleNo;
        private string trNum;
        private string _company;
        private string fullName;
        public string _telAndMobile;
        private string email;
        private string addr;
        private Country2 country;
        private string state;
        private string city;
        private string zip;
        private double weight;
        private string memo;

        private string _errorMessage;
        private bool _isSubmitted;


        #region 实现属性与值绑定的通知机制
        [NonSerialized()]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Starts as "N" and changes only through the ReturnValue setter.
        /// </summary>
        private String _returnValue = "N";

        /// <summary>
        /// Rejects a null order before anything else. It then fills every property from the order,
        /// so a new instance already shows the order's data.
        /// </summary>
        public EcExpressOrder(LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            this.Source = order;
            this.reset();
        }

        /// <summary>
        /// Overwrites edits to every property it sets, and each assignment goes through its setter,
        /// so bindings refresh. The source's OldLogistics, Receiver and Receiver.Country must be
        /// non-null, or a NullReferenceException is thrown partway through.
        /// </summary>
        public void reset()
        {
            this.SaleNo = this.Source.Number;
            this.TrNum = this.Source.OldLogistics.TrackingNumber;
            this.FullName = this.Source.Receiver.Name;
            // Keeps only non-blank numbers, separated by a space. Tel "123" with Mobile null gives
            // "123"; both blank gives "".
            this.TelAndMobile = String.Join(" ", new[] { this.Source.Receiver.Tel, this.Source.Receiver.Mobile }
                                           .Where(t => !String.IsNullOrWhiteSpace(t)));
            this.Addr = this.Source.Receiver.Street;
            // Looks up the country in Country2Collection.Current by code. With no match the
            // property becomes null, and the "Country" validation then reports an error.
            this.Country = Country2Collection.Current.FirstOrDefault(s => s.Code == this.Source.Receiver.Country.Code);
            this.State = this.Source.Receiver.Province;
            this.City = this.Source.Receiver.City;
            this.Zip = this.Source.Receiver.Postcode;
            // The cast to Single rounds to single precision before the value widens to double. A
            // declared weight of 0.1 is stored as about 0.10000000149011612.
            this.Weight = (Single)this.Source.DeclareWeight;
            this.Memo = this.Source.Remark;
            this.Email = this.Source.Receiver.Email;
            // The collection is replaced only when there are products. Otherwise ContainProduct
            // keeps its previous value, which is null on a fresh instance.
            if (this.Source.Products != null &&
                this.Source.Products.Count() > 0)
            {
                this.ContainProduct = new ObservableCollection<OrderProduct>(this.Source.Products.Select(p =>
                    new OrderProduct(p)).ToArray());
            }
        }

        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return this._containProduct; }
            set
            {
                if (this._containProduct != value)
                {
                    this._containProduct = value;
                    this.OnPropertyChanged("ContainProduct");
                }
            }
        }

        /// <summary>
        /// Set only by the constructor, so reset always reloads from the same order.
        /// </summary>
        public LogisticsOrder2 Source
        {
            get;
            private set;
        }

        /// <summary>
        /// reset never touches this property; it stays null until something outside assigns a
        /// channel.
        /// </summary>
        public EcExpressType Channel
        {
            get { return this._channel; }
            set
            {
                if (this._channel != value)
                {
                    this._channel = value;
                    this.OnPropertyChanged("Channel");
                }

            }
        }

        public string SaleNo
        {
            get { return this._saleNo; }
            set
            {
                if (this._saleNo != value)
                {
                    this._saleNo = value;
                    this.OnPropertyChanged("SaleNo");
                }
            }
        }

        public string TrNum
        {
            get { return this.trNum; }
            set
            {
                if (this.trNum != value)
                {
                    this.trNum = value;
                    this.OnPropertyChanged("TrNum");
                }
            }
        }

        /// <summary>
        /// Not filled by reset, so it starts null.
        /// </summary>
        public string Company
        {
            get { return this._company; }
            set
            {
                if (this._company != value)
                {
                    this._company = value;
                    this.OnPropertyChanged("Company");
                }
            }
        }
        public string FullName
        {
            get { return this.fullName; }
            set
            {
                if (this.fullName != value)
                {
                    this.fullName = value;
                    this.OnPropertyChanged("FullName");
                }
            }
        }
        public string TelAndMobile
        {
            get { return this._telAndMobile; }
            set
            {
                if (this._telAndMobile != value)
                {
                    this._telAndMobile = value;
                    this.OnPropertyChanged("TelAndMobile");
                }
            }
        }
        public string Email
        {
            get { return this.email; }
            set
            {
                if (this.email != value)
                {
                    this.email = value;
                    this.OnPropertyChanged("Email");
                }
            }
        }
        public string Addr
        {
            get { return this.addr; }
            set
            {
                if (this.addr != value)
                {
                    this.addr = value;
                    this.OnPropertyChanged("Addr");
                }
            }
        }
        public Country2 Country
        {
            get { return this.country; }
            set
            {
                if (this.country != value)
                {
                    this.country = value;
                    this.OnPropertyChanged("Country");
                }
            }
        }
        public string State
        {
            get { return this.state; }
            set
            {
                if (this.state != value)
                {
                    this.state = value;
                    this.OnPropertyChanged("State");
                }
            }
        }
        public string City
        {
            get { return this.city; }
            set
            {
                if (this.city != value)
                {
                    this.city = value;
                    this.OnPropertyChanged("City");
                }
            }
        }
        public string Zip
        {
            get { return this.zip; }
            set
            {
                if (this.zip != value)
                {
                    this.zip = value;
                    this.OnPropertyChanged("Zip");
                }
            }
        }
        /// <summary>
        /// Uses exact comparison. The validator rejects only a weight of exactly 0, so negative
        /// weights pass.
        /// </summary>
        public double Weight
        {
            get { return this.weight; }
            set
            {
                if (this.weight != value)
                {
                    this.weight = value;
                    this.OnPropertyChanged("Weight");
                }
            }
        }
        public string Memo
        {
            get { return this.memo; }
            set
            {
                if (this.memo != value)
                {
                    this.memo = value;
                    this.OnPropertyChanged("Memo");
                }
            }
        }

        /// <summary>
        /// Also raises "HasErrorMessage", because that property is derived from this one and has no
        /// setter of its own to notify.
        /// </summary>
        public string ErrorMessage
        {
            get { return this._errorMessage; }
            set
            {
                if (this._errorMessage != value)
                {
                    this._errorMessage = value;
                    this.OnPropertyChanged("ErrorMessage");
                    this.OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        /// <summary>
        /// True for any message that is not null, empty or whitespace.
        /// </summary>
        public bool HasErrorMessage
        {
            get { return !String.IsNullOrWhiteSpace(ErrorMessage); }
        }
        public bool IsSubmitted
        {
            get { return this._isSubmitted; }
            set
            {
                if (this._isSubmitted != value)
                {
                    this._isSubmitted = value;
                    this.OnPropertyChanged("IsSubmitted");
                }
            }
        }
        public String ReturnValue
        {
            get { return this._returnValue; }
            set
            {
                if (this._returnValue != value)
                {
                    this._returnValue = value;
                    this.OnPropertyChanged("ReturnValue");
                }
            }
        }
        #region IDataErrorInfo 成员

        /// <summary>
        /// Joins the failing messages for the four checked fields with newlines. An empty string
        /// means every check passed.
        /// </summary>
        public string Error
        {
            get
            {
                return String.Join(Environment.NewLine, new[]{
                   this["FullName"],
                   this["Addr"],
                   this["Country"],
                   this["Weight"]
                }.Where(e => !String.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Names outside the four cases, whether misspelled or unknown, return an empty string and
        /// so never count as errors.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "FullName":
                        if (String.IsNullOrWhiteSpace(this.FullName))
                        {
                            return "收件人姓名不能为空";
                        }
                        break;
                    case "Addr":
                        if (String.IsNullOrWhiteSpace(this.Addr))
                        {
                            return "收件人地址不能为空";
                        }
                        break;
                    case "Country":
                        // Fails both when no country was matched and when the matched country has
                        // a blank code.
                        if (Country == null || String.IsNullOrWhiteSpace(this.Country.Code))
                        {
                            return "收件人国家不能为空";
                        }
                        break;
                    case "Weight":
                        if (this.Weight == 0D)
                        {
                            return "重量不能为0";
                        }
                        break;
                }
                return string.Empty;
            }
        }

        #endregion
    }

}
