/*
 * Wraps a LogisticsOrder2 in a bindable, self-validating shipment request for the HHExpNew
 * channel. The constructor stores the order as Source and calls Reset. Reset copies the reference
 * number, weight, pieces, remark, receiver address and old tracking number into change-notifying
 * properties, and builds an OrderProduct for each source product. Every setter raises
 * PropertyChanged only when the value actually changes, so bound views refresh without redundant
 * events. Validation through IDataErrorInfo covers only the consignee name and the selected
 * shipping channel; HHNewChannel is the immutable channel description that Shipping_method holds.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.HHExpNew.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.HHExpNew
{
    public class HHExpNewOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backing delegate for PropertyChanged. The explicit add/remove accessors below route
        /// every subscription here, and NonSerialized keeps the subscribers out of the object's
        /// serialized field state.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the call is skipped, so setters can run before any binding
            // exists, as they do inside the constructor's call to Reset.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gets the underlying data object.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// Stays null until Reset finds at least one source product. Replacing the whole collection
        /// raises ContainProduct, while edits inside it raise only the collection's own events.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<OrderProduct> _containProduct;

        public System.Collections.ObjectModel.ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set
            {
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }

        /// <summary>
        /// Filled by Reset from Source.OldLogistics.TrackingNumber.
        /// </summary>
        private string _trackNum;

        public string TrackNum
        {
            get { return _trackNum; }
            set
            {
                if (_trackNum != value)
                {
                    _trackNum = value;
                    OnPropertyChanged("TrackNum");
                }
            }
        }

        /// <summary>
        /// Cargo type choices keyed 1 to 4; Reset picks the entry with key 4 as the default. The
        /// dictionary is static, so every order shares the same instance.
        /// </summary>
        public static Dictionary<int, string> Mail_cargo_types = new Dictionary<int, string> { { 1, "Gif礼品" }, { 2, "CommercialSample 商品货样" }, { 3, "Document 文件" }, { 4, "Other 其他" } };

        /// <summary>
        /// Initializes a new instance of the <see cref="HHExpNewOrder" /> class.
        /// </summary>
        public HHExpNewOrder(LogisticsOrder2 order)
        {
            // A null order is rejected before Source is set, because Reset dereferences Source at
            // once.
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            this.Source = order;

            // Must run after Source is assigned, since every value Reset sets is read from Source.
            this.Reset();
        }

        /// <summary>
        /// 重置命令
        /// </summary>
        public void Reset()
        {
            // Reloads the editable fields from Source through the property setters, so each
            // changed value raises PropertyChanged. Source.Receiver, Receiver.Country and
            // Source.OldLogistics are dereferenced without checks and must be non-null.
            // Consignee_company, Consignee_email, Order_insurance_value, Shipping_method,
            // ErrorMessage and IsSubmitted are not touched and keep their current values.
            this.Reference_no = this.Source.Number;
            // A declared weight of exactly 0 becomes 0.2. Any other value is cast to float, so
            // 1.25 stays 1.25 and a negative value passes through unchanged.
            this.Order_weight = this.Source.DeclareWeight == 0 ? 0.2f : (float)this.Source.DeclareWeight;
            // Looks the pair up by key rather than building it, so the text always matches the
            // dictionary entry. If key 4 were absent, FirstOrDefault would yield a default pair
            // with key 0 and a null value.
            this.Mail_cargo_type = Mail_cargo_types.FirstOrDefault(s => s.Key == 4);
            this.Order_pieces = this.Source.Quantity;
            this.Order_info = this.Source.Remark;
            this.Consignee_name = this.Source.Receiver.Name;
            this.Consignee_countrycode = this.Source.Receiver.Country.Code;
            this.Consignee_province = this.Source.Receiver.Province;
            this.Consignee_city = this.Source.Receiver.City;
            this.Consignee_street = this.Source.Receiver.Street;
            this.Consignee_postcode = this.Source.Receiver.Postcode;
            this.Consignee_telephone = this.Source.Receiver.Tel;
            this.Consignee_mobile = this.Source.Receiver.Mobile;
            this.TrackNum = this.Source.OldLogistics.TrackingNumber;
            // When Source.Products is null or empty, the existing ContainProduct is kept. For a
            // freshly constructed order it therefore stays null.
            if (this.Source.Products != null && this.Source.Products.Count() > 0)
            {
                // Each source product is turned into a new OrderProduct that holds its own copies
                // of the values, so edits in this collection do not write back to the source
                // products.
                this.ContainProduct = new System.Collections.ObjectModel.ObservableCollection<OrderProduct>(this.Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }

        }

        private System.Collections.Generic.KeyValuePair<int, string> mail_cargo_type;

        public System.Collections.Generic.KeyValuePair<int, string> Mail_cargo_type
        {
            get { return mail_cargo_type; }
            set
            {
                // Only the Key is compared, so assigning a pair with the same key but different
                // text is ignored and raises nothing. The default pair has key 0, so the first
                // assignment from Reset, with key 4, always goes through.
                if (mail_cargo_type.Key != value.Key)
                {
                    mail_cargo_type = value;
                    OnPropertyChanged("Mail_cargo_type");
                }
            }
        }

        private int order_pieces;

        public int Order_pieces
        {
            get { return order_pieces; }
            set
            {
                if (order_pieces != value)
                {
                    order_pieces = value;
                    OnPropertyChanged("Order_pieces");
                }
            }
        }

        private double _order_insurance_value;

        public double Order_insurance_value
        {
            get { return _order_insurance_value; }
            set
            {
                if (_order_insurance_value != value)
                {
                    _order_insurance_value = value;
                    OnPropertyChanged("Order_insurance_value");
                }
            }
        }

        private string reference_no;

        /// <summary>
        /// Filled by Reset from Source.Number.
        /// </summary>
        public string Reference_no
        {
            get { return reference_no; }
            set
            {
                if (reference_no != value)
                {
                    reference_no = value;
                    OnPropertyChanged("Reference_no");
                }
            }
        }

        private HHNewChannel shipping_method;

        public HHNewChannel Shipping_method
        {
            get { return shipping_method; }
            set
            {
                // HHNewChannel does not override equality, so this is a reference comparison. A
                // new instance with identical fields still counts as a change and raises the
                // event.
                if (this.shipping_method != value)
                {
                    shipping_method = value;
                    OnPropertyChanged("Shipping_method");
                }
            }
        }

        private float order_weight;

        public float Order_weight
        {
            get { return order_weight; }
            set
            {
                if (order_weight != value)
                {
                    order_weight = value;
                    OnPropertyChanged("Order_weight");
                }
            }
        }

        private string order_info;

        public string Order_info
        {
            get { return order_info; }
            set
            {
                if (order_info != value)
                {
                    order_info = value;
                    OnPropertyChanged("Order_info");
                }
            }
        }

        private string consignee_name;

        public string Consignee_name
        {
            get { return consignee_name; }
            set
            {
                if (consignee_name != value)
                {
                    consignee_name = value;
                    OnPropertyChanged("Consignee_name");
                }
            }
        }

        private string consignee_company;

        public string Consignee_company
        {
            get { return consignee_company; }
            set
            {
                if (consignee_company != value)
                {
                    consignee_company = value;
                    OnPropertyChanged("Consignee_company");
                }
            }
        }

        private string consignee_countrycode;

        public string Consignee_countrycode
        {
            get { return consignee_countrycode; }
            set
            {
                if (consignee_countrycode != value)
                {
                    consignee_countrycode = value;
                    OnPropertyChanged("Consignee_countrycode");
                }
            }
        }

        private string consignee_province;

        public string Consignee_province
        {
            get { return consignee_province; }
            set
            {
                if (consignee_province != value)
                {
                    consignee_province = value;
                    OnPropertyChanged("Consignee_province");
                }
            }
        }

        private string consignee_city;

        public string Consignee_city
        {
            get { return consignee_city; }
            set
            {
                if (consignee_city != value)
                {
                    consignee_city = value;
                    OnPropertyChanged("Consignee_city");
                }
            }
        }

        private string consignee_street;

        public string Consignee_street
        {
            get { return consignee_street; }
            set
            {
                if (consignee_street != value)
                {
                    consignee_street = value;
                    OnPropertyChanged("Consignee_street");
                }
            }
        }

        private string consignee_postcode;

        public string Consignee_postcode
        {
            get { return consignee_postcode; }
            set
            {
                if (consignee_postcode != value)
                {
                    consignee_postcode = value;
                    OnPropertyChanged("Consignee_postcode");
                }
            }
        }

        private string consignee_telephone;

        public string Consignee_telephone
        {
            get { return consignee_telephone; }
            set
            {
                if (consignee_telephone != value)
                {
                    consignee_telephone = value;
                    OnPropertyChanged("Consignee_telephone");
                }
            }
        }

        private string consignee_mobile;

        public string Consignee_mobile
        {
            get { return consignee_mobile; }
            set
            {
                if (consignee_mobile != value)
                {
                    consignee_mobile = value;
                    OnPropertyChanged("Consignee_mobile");
                }
            }
        }

        private string consignee_email;

        public string Consignee_email
        {
            get { return consignee_email; }
            set
            {
                if (consignee_email != value)
                {
                    consignee_email = value;
                    OnPropertyChanged("Consignee_email");
                }
            }
        }

        private string _errorMessage;

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    // HasErrorMessage is derived from ErrorMessage, so it is announced here as
                    // well. Without this second event, a binding to HasErrorMessage would not
                    // refresh.
                    OnPropertyChanged("ErrorMessage");
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            get
            {
                // Whitespace-only messages count as no error.
                return !string.IsNullOrWhiteSpace(this.ErrorMessage);
            }
        }

        private bool _isSubmitted;

        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    OnPropertyChanged("IsSubmitted");
                }
            }
        }

        public string Error
        {
            get
            {
                // Combines the per-property checks for Consignee_name and Shipping_method. Empty
                // results are dropped and the rest are joined with newlines, so a fully valid
                // order yields an empty string and one with both problems yields two lines, the
                // name message first.
                string[] result = new string[] {
                    
                    this["Consignee_name"],
                    this["Shipping_method"]
                };
                return string.Join(Environment.NewLine, result.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the two listed names are validated. Any other property name, including the
                // address and weight fields, yields an empty string, which means valid.
                switch (columnName)
                {
                    case "Consignee_name":
                        if (string.IsNullOrWhiteSpace(this.Consignee_name))
                        {
                            return Resources.NotNull;
                        }
                        break;
                    case "Shipping_method":
                        // A channel counts as missing when none is selected or when its Code is
                        // null, empty or whitespace.
                        if (this.Shipping_method == null || string.IsNullOrWhiteSpace(this.Shipping_method.Code))
                        {
                            return "所选物流渠道不能为空";
                        }
                        break;
                }
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Immutable description of a shipping channel: the constructor sets all five values and the
    /// setters are private, so a channel cannot change after it is chosen.
    /// </summary>
    public class HHNewChannel
    {
        public HHNewChannel(string code, string cn_name, string en_name, string group_code, string track_status)
        {
            this.Code = code;
            this.Cn_name = cn_name;
            this.En_name = en_name;
            this.Group_code = group_code;
            this.Track_status = track_status;
        }

        public string Code { get; private set; }
        public string Cn_name { get; private set; }
        public string En_name { get; private set; }
        public string Group_code { get; private set; }
        public string Track_status { get; private set; }
    }
}
