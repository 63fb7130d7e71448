/*
 * Wraps one LogisticsOrder2 as an editable, bindable order. reset copies receiver details, note,
 * reference number, tracking number and a fresh product list out of Source, and the constructor
 * calls it so that a new instance starts filled. Every property raises PropertyChanged only when
 * its value actually changes. IDataErrorInfo validation covers only Apname. IsSubmitted is what
 * the order window uses to decide which orders to drop, and HasErrorMessage is derived from
 * ErrorMessage.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Etg56.Properties;
using JSON.GTA.Utilities;
using System.Text.RegularExpressions;
using JSON.GTA.Logistics.Etg56.Service;

namespace JSON.GTA.Logistics.Etg56 {
    public class Etg56Order : INotifyPropertyChanged, IDataErrorInfo {

        #region Constructor

        /// <summary>
        /// Keeps the original order so reset can rebuild the fields from it. Only the constructor
        /// assigns it, because the setter is private.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        public Etg56Order(LogisticsOrder2 data) {
            if (data == null) {
                throw new ArgumentNullException("data");
            }
            Source = data;
            // Fills every field from Source at once. reset never sets Apmethod, IsSubmitted or
            // ErrorMessage.
            reset();
        }

        public void reset() {

            Apname = Source.Receiver.Name;
            Apaddress = Source.Receiver.Street1;
            // A tracking number is copied only when it is non-blank and contains no character from
            // this ideograph range. Otherwise Aptracking keeps its previous value, which is null
            // on a new instance.
            Regex reg = new Regex(@"[一-龥]");//去除单号为中文
            if (!string.IsNullOrWhiteSpace(Source.OldLogistics.TrackingNumber) && !reg.IsMatch(Source.OldLogistics.TrackingNumber))//为平邮客户系统默认单号
            {
                Aptracking = Source.OldLogistics.TrackingNumber;
            }
            Apnote = Source.Remark;
            // ApTel prefers Mobile and falls back to Tel, while ApTel2 always takes Tel. With an
            // empty Mobile and a Tel of 123, both fields become 123.
            ApTel = Source.Receiver.Mobile;
            ApTel2 = Source.Receiver.Tel;
            if (string.IsNullOrWhiteSpace(ApTel)) {
                ApTel = Source.Receiver.Tel;
            }
            ZipCode = Source.Receiver.Postcode;
            RefNo = Source.Number;
            City = Source.Receiver.City;
            Province = Source.Receiver.Province;
            Address2 = Source.Receiver.Street2;
            // Only the country's code is kept as the destination.
            Apdestination = Source.Receiver.Country.Code;


            // A new collection is built from Source.Products each time, so a reset discards
            // product edits. When Source has no products, the current ContainProduct is left as it
            // is, which is null for a new instance.
            if (Source.Products != null && Source.Products.Count > 0) {
                this.ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }
        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// The handler is stored in a plain field so that [NonSerialized] can apply to it, keeping
        /// subscribers out of field-based serialization. The explicit add and remove accessors
        /// simply combine delegates on that field.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                _propertyChanged += value;
            }
            remove {
                _propertyChanged -= value;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName) {
            if (_propertyChanged != null) {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region 包含产品集合
        private ObservableCollection<OrderProduct> _containProduct;
        public ObservableCollection<OrderProduct> ContainProduct {
            get { return _containProduct; }
            set {
                // Replacing the whole collection raises this property's change. Additions and
                // removals inside the collection are reported by the ObservableCollection itself.
                if (_containProduct != value) {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }
        #endregion


        #region 是否提交

        private bool _isSubmitted;
        /// <summary>
        /// RemoveSubmit in the order window removes the orders whose flag is true.
        /// </summary>
        public bool IsSubmitted {
            get { return _isSubmitted; }
            set {
                if (_isSubmitted != value) {
                    _isSubmitted = value;
                    this.OnPropertyChanged("IsSubmitted");
                }
            }
        }
        #endregion


        private shipType apmethod;
        /// <summary>
        /// shipType comes from the service namespace. reset never assigns this property, so it
        /// keeps its default until something else sets it.
        /// </summary>
        public shipType Apmethod {
            get { return apmethod; }
            set {
                if (this.apmethod != value) {
                    this.apmethod = value;
                    this.OnPropertyChanged("Apmethod");
                }
            }
        }

        private string apname;
        public string Apname {
            get { return this.apname; }
            set {
                if (this.apname != value) {
                    this.apname = value;
                    this.OnPropertyChanged("Apname");
                }
            }
        }

        private string apaddress;
        public string Apaddress {
            get { return this.apaddress; }
            set {
                if (this.apaddress != value) {
                    this.apaddress = value;
                    this.OnPropertyChanged("Apaddress");
                }
            }
        }
        private string apdestination;
        public string Apdestination {
            get { return this.apdestination; }
            set {
                if (this.apdestination != value) {
                    this.apdestination = value;
                    this.OnPropertyChanged("Apdestination");
                }
            }
        }
        private string aptracking;
        public string Aptracking {
            get { return this.aptracking; }
            set {
                if (this.aptracking != value) {
                    this.aptracking = value;
                    this.OnPropertyChanged("Aptracking");
                }
            }
        }

        private string apnote;
        public string Apnote {
            get { return this.apnote; }
            set {
                if (this.apnote != value) {
                    this.apnote = value;
                    this.OnPropertyChanged("Apnote");        //备注
                }
            }
        }

        private string apTel;
        public string ApTel {
            get { return this.apTel; }
            set {
                if (this.apTel != value) {
                    this.apTel = value;
                    this.OnPropertyChanged("ApTel");        //客户电话1
                }
            }
        }

        private string _apTel2;
        public string ApTel2 {
            get { return _apTel2; }
            set {
                if (this._apTel2 != value) {
                    this._apTel2 = value;
                    this.OnPropertyChanged("ApTel2");        //客户电话2
                }
            }
        }

        private string zipCode;
        public string ZipCode {
            get { return this.zipCode; }
            set {
                if (this.zipCode != value) {
                    this.zipCode = value;
                    this.OnPropertyChanged("ZipCode");    //邮编
                }
            }
        }

        private string refNo;
        public string RefNo {
            get { return this.refNo; }
            set {
                if (this.refNo != value) {
                    this.refNo = value;
                    this.OnPropertyChanged("RefNo");       //客户参考号(客单号)
                }
            }
        }

        private string city;
        public string City {
            get { return city; }
            set {
                if (this.city != value) {
                    this.city = value;
                    this.OnPropertyChanged("City");       //城市
                }
            }
        }

        private string province;
        public string Province {
            get { return this.province; }
            set {
                if (this.province != value) {
                    this.province = value;
                    this.OnPropertyChanged("Province");        //省份
                }
            }
        }

        private string address2;
        public string Address2 {
            get { return address2; }
            set {
                if (this.address2 != value) {
                    this.address2 = value;
                    this.OnPropertyChanged("Address2"); //地址2
                }
            }
        }

        #region IDataErrorInfo
        /// <summary>
        /// Joins the non-blank messages from the indexer with newlines. Only Apname is checked, so
        /// Error is either empty or the NotNull message.
        /// </summary>
        public string Error {
            get {
                string[] props = new string[] { this["Apname"] };
                return string.Join(Environment.NewLine, props.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns an error only for a blank Apname. Every other column, and a filled Apname,
        /// returns an empty string, which WPF treats as valid.
        /// </summary>
        public string this[string columnName] {
            get {
                if (columnName == "Apname" && string.IsNullOrWhiteSpace(this.Apname)) {
                    return Resources.NotNull;
                }
                return string.Empty;
            }
        }

        #endregion

        #region 错误信息
        private string _errorMessage;
        public string ErrorMessage {
            get { return _errorMessage; }
            set {
                if (_errorMessage != value) {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage is computed from ErrorMessage, so its change is raised here
                    // as well. Without this, bindings to HasErrorMessage would not refresh.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage {
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }
        #endregion
    }
}
