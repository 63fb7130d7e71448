/*
 * Wraps a LogisticsOrder2 as an editable shipping order whose fields can be bound to and
 * validated. The constructor stores the source and calls Reset, which copies the order number,
 * receiver details and products into observable properties. Every property setter raises
 * PropertyChanged only when the new value differs from the stored one. The IDataErrorInfo members
 * validate only the recipient name and country. ErrorMessage and IsSubmitted hold status that
 * nothing in this class assigns; MyType is an unrelated pair of strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.Logistics.SFC.Properties;
using JSON.GTA.Logistics.SFC.Service;


namespace JSON.GTA.Logistics.SFC
{
    /// <summary>
    /// Implements both change notification and per-property validation, so a data-binding layer can
    /// observe edits and ask for messages on the same object.
    /// </summary>
    public class SFCOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The attribute can sit only on a field, which is why the event below uses explicit add
        /// and remove accessors over this delegate field rather than a field-like event.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the delegate is null, and invoking it would throw
            // NullReferenceException, so notifications are silently skipped until someone
            // subscribes.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Stays null when the source order has no products, so readers of ContainProduct must
        /// allow for null.
        /// </summary>
        private ObservableCollection<OrderProduct> _containProduct;

        /// <summary>
        /// Initializes a new instance of the <see cref="SFCOrder"/> class.
        /// </summary>
        /// <param name="order">The order.</param>
        public SFCOrder(LogisticsOrder2 order)
        {

            // Reset dereferences Source immediately, so a null order is rejected here before any
            // field is touched.
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            // Source must be assigned before Reset, because Reset reads every value from it.
            this.Source = order;
            Reset();
        }


        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        public LogisticsOrder2 Source { get; private set; }

        private string _errorMessage;

        public ObservableCollection<OrderProduct> ContainProduct
        {
            // Equality here is by reference: assigning a new collection raises a notification, but
            // adding or removing items only raises the collection's own change events.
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
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {

            // Reset overwrites only the order number, the receiver fields, IsRemoteConfirm and the
            // product list; Remark, Weight, ShippingMethod, RecipientCountry and the goods, HS
            // code and material fields keep whatever they held. Source.Receiver must be non-null,
            // or the first access below throws NullReferenceException.
            this.CustomerOrderNo = this.Source.Number;
            this.RecipientName = Source.Receiver.Name;

            this.RecipientState = Source.Receiver.Province;
            this.RecipientAddress = Source.Receiver.Street;
            this.RecipientZipCode = Source.Receiver.Postcode;
            // The separator is always inserted, and null parts count as empty: Tel "123" with
            // Mobile null gives "123/", and both null give "/".
            this.RecipientPhone = string.Join("/", Source.Receiver.Tel, Source.Receiver.Mobile);
            this.RecipientEmail = Source.Receiver.Email;
            this.RecipientCity = Source.Receiver.City;
            // Looks up the entry with key 1 in the shared RemoteConfirms table. If that key were
            // missing, FirstOrDefault would return the default pair (0, null).
            this.IsRemoteConfirm = RemoteConfirms.FirstOrDefault(s => s.Key == 1);
            // With null or empty products ContainProduct is left as it was, so calling Reset again
            // keeps the previous collection instead of clearing it. ToArray snapshots the wrapped
            // products, each in a fresh OrderProduct.
            if (Source.Products != null && Source.Products.Count > 0)
                this.ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());



        }





        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>The number.</value>
        public string CustomerOrderNo
        {
            // CustomerOrderNo is assigned only in Reset and raises no PropertyChanged, so bound
            // views read it once and never see later changes.
            get;
            private set;
        }

        private string remark;
        /// <summary>
        /// Gets or sets the remark.
        /// </summary>
        /// <value>The remark.</value>
        public string Remark
        {
            get { return this.remark; }
            set
            {
                if (this.remark != value)
                {
                    this.remark = value;
                    this.OnPropertyChanged("Remark");
                }
            }
        }
        private double weight;
        /// <summary>
        /// Gets or sets the weight.
        /// </summary>
        /// <value>The weight.</value>
        public double Weight
        {
            get { return this.weight; }
            set
            {
                // Exact double comparison: since NaN != NaN is true, assigning NaN repeatedly
                // raises a notification each time.
                if (this.weight != value)
                {
                    this.weight = value;
                    this.OnPropertyChanged("Weight");
                }
            }
        }

        private shiptype shippingMethod;

        public shiptype ShippingMethod
        {
            get { return shippingMethod; }
            set
            {
                // Uses whatever != the shiptype type defines; for a class without an operator
                // overload this is reference comparison, so an equal but distinct instance still
                // counts as a change.
                if (this.shippingMethod != value)
                {
                    this.shippingMethod = value;
                    this.OnPropertyChanged("ShippingMethod");
                }
            }
        }

        private country recipientCountry;
        /// <summary>
        /// Gets or sets the recipient country.
        /// </summary>
        /// <value>The recipient country.</value>
        public country RecipientCountry
        {
            get { return this.recipientCountry; }
            set
            {
                // Validation below treats this value as missing when it is null or its enName is
                // blank.
                if (this.recipientCountry != value)
                {
                    this.recipientCountry = value;
                    this.OnPropertyChanged("RecipientCountry");
                }
            }
        }

        private string recipientName;
        /// <summary>
        /// Gets or sets the name of the recipient.
        /// </summary>
        /// <value>The name of the recipient.</value>
        public string RecipientName
        {
            get { return this.recipientName; }
            set
            {
                if (this.recipientName != value)
                {
                    this.recipientName = value;
                    this.OnPropertyChanged("RecipientName");
                }
            }
        }
        private string recipientState;
        /// <summary>
        /// Gets or sets the state of the recipient.
        /// </summary>
        /// <value>The state of the recipient.</value>
        public string RecipientState
        {
            get { return this.recipientState; }
            set
            {
                if (this.recipientState != value)
                {
                    this.recipientState = value;
                    this.OnPropertyChanged("RecipientState");
                }
            }
        }

        private string recipientCity;
        /// <summary>
        /// Gets or sets the city of the recipient.
        /// </summary>
        /// <value>The city of the recipient.</value>
        public string RecipientCity
        {
            get { return this.recipientCity; }
            set
            {
                if (this.recipientCity != value)
                {
                    this.recipientCity = value;
                    this.OnPropertyChanged("RecipientCity");
                }
            }
        }

        private string recipientAddress;
        /// <summary>
        /// Gets or sets the recipient address.
        /// </summary>
        /// <value>The recipient address.</value>
        public string RecipientAddress
        {
            get { return recipientAddress; }
            set
            {
                if (this.recipientAddress != value)
                {
                    this.recipientAddress = value;
                    this.OnPropertyChanged("RecipientAddress");
                }
            }
        }
        private string recipientZipCode;
        /// <summary>
        /// Gets or sets the recipient ZIP code.
        /// </summary>
        /// <value>The recipient ZIP code.</value>
        public string RecipientZipCode
        {
            get { return this.recipientZipCode; }
            set
            {
                if (this.recipientZipCode != value)
                {
                    this.recipientZipCode = value;
                    this.OnPropertyChanged("RecipientZipCode");
                }
            }
        }
        private string recipientPhone;
        /// <summary>
        /// Gets or sets the recipient phone.
        /// </summary>
        /// <value>The recipient phone.</value>
        public string RecipientPhone
        {
            get { return this.recipientPhone; }
            set
            {
                if (this.recipientPhone != value)
                {
                    this.recipientPhone = value;
                    this.OnPropertyChanged("RecipientPhone");
                }
            }
        }
        private string recipientEmail;
        /// <summary>
        /// Gets or sets the recipient email.
        /// </summary>
        /// <value>The recipient email.</value>
        public string RecipientEmail
        {
            get { return this.recipientEmail; }
            set
            {
                if (this.recipientEmail != value)
                {
                    this.recipientEmail = value;
                    this.OnPropertyChanged("RecipientEmail");
                }
            }
        }

        private string goodsDescription;
        /// <summary>
        /// Gets or sets the goods description.
        /// </summary>
        /// <value>The goods description.</value>
        public string GoodsDescription
        {
            get { return this.goodsDescription; }
            set
            {
                if (this.goodsDescription != value)
                {
                    this.goodsDescription = value;
                    this.OnPropertyChanged("GoodsDescription");
                }
            }
        }


        private int goodsQuantity;
        /// <summary>
        /// Gets or sets the goods quantity.
        /// </summary>
        /// <value>The goods quantity.</value>
        public int GoodsQuantity
        {
            get { return this.goodsQuantity; }
            set
            {
                if (this.goodsQuantity != value)
                {
                    this.goodsQuantity = value;
                    this.OnPropertyChanged("GoodsQuantity");
                }
            }
        }

        private float goodsDeclareWorth;
        /// <summary>
        /// Gets or sets the goods declare worth.
        /// </summary>
        /// <value>The goods declare worth.</value>
        public float GoodsDeclareWorth
        {
            get { return this.goodsDeclareWorth; }
            set
            {
                // Exact float comparison, as with Weight; values that differ only by rounding
                // still count as a change.
                if (this.goodsDeclareWorth != value)
                {
                    this.goodsDeclareWorth = value;
                    this.OnPropertyChanged("GoodsDeclareWorth");
                }
            }
        }
        private float evaluate;
        /// <summary>
        /// Gets or sets the Evaluate.
        /// </summary>
        /// <value>The Evaluate.</value>
        public float Evaluate
        {
            get { return this.evaluate; }
            set
            {
                if (this.evaluate != value)
                {
                    this.evaluate = value;
                    this.OnPropertyChanged("Evaluate");
                }
            }
        }
        private string taxesNumber;
        /// <summary>
        /// Gets or sets the taxes number.
        /// </summary>
        /// <value>The taxes number.</value>
        public string TaxesNumber
        {
            get { return this.taxesNumber; }
            set
            {
                if (this.taxesNumber != value)
                {
                    this.taxesNumber = value;
                    this.OnPropertyChanged("TaxesNumber");
                }
            }
        }
        private KeyValuePair<int, string> isRemoteConfirm;

        /// <summary>
        /// Static and mutable, so every instance shares this table; edits to it affect which pair
        /// Reset selects for all orders.
        /// </summary>
        public static Dictionary<int, string> RemoteConfirms = new Dictionary<int, string>() { { 0, "不同意" }, { 1, "同意" } };
        public KeyValuePair<int, string> IsRemoteConfirm
        {
            get { return this.isRemoteConfirm; }
            set
            {
                // Only the Key is compared: with the current value (1, "同意"), assigning (1, "x")
                // is ignored and the stored text stays unchanged.
                if (this.isRemoteConfirm.Key != value.Key)
                {
                    this.isRemoteConfirm = value;
                    this.OnPropertyChanged("IsRemoteConfirm");
                }
            }
        }
        private string detailDescriptionCN;

        public string DetailDescriptionCN
        {
            get { return detailDescriptionCN; }
            set
            {
                if (this.detailDescriptionCN != value)
                {
                    this.detailDescriptionCN = value;
                    this.OnPropertyChanged("DetailDescriptionCN");
                }
            }
        }
        private string hsCode;

        public string HsCode
        {
            get { return hsCode; }
            set
            {
                if (this.hsCode != value)
                {
                    this.hsCode = value;
                    this.OnPropertyChanged("HsCode");
                }
            }
        }
        private string enMaterial;

        public string EnMaterial
        {
            get { return enMaterial; }
            set
            {
                if (this.enMaterial != value)
                {
                    this.enMaterial = value;
                    this.OnPropertyChanged("EnMaterial");
                }
            }
        }

        private string cnMaterial;

        public string CnMaterial
        {
            get { return cnMaterial; }
            set
            {
                if (this.cnMaterial != value)
                {
                    this.cnMaterial = value;
                    this.OnPropertyChanged("CnMaterial");
                }
            }
        }



        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                if (_errorMessage != value)
                {
                    // HasErrorMessage has no backing field and is derived from ErrorMessage, so
                    // its notification must be raised here too or bound views would show a stale
                    // flag.
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance has error message.
        /// </summary>
        /// <value><c>true</c> if this instance has error message; otherwise, <c>false</c>.</value>
        public bool HasErrorMessage
        {
            get
            {
                // A whitespace-only message counts as no error, matching the filter used in Error.
                return !string.IsNullOrWhiteSpace(ErrorMessage);
            }
        }


        private bool _isSubmitted;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is submitted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is submitted; otherwise, <c>false</c>.
        /// </value>
        public bool IsSubmitted
        {
            get
            {
                return _isSubmitted;
            }
            set
            {
                // Only this setter changes the flag; nothing in this class sets it.
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    OnPropertyChanged("IsSubmitted");
                }
            }
        }
        /// <summary>
        /// 获取对象的错误信息。
        /// </summary>
        public string Error
        {
            get
            {
                // Aggregates only the two validated properties. With both invalid the result is
                // Resources.NotNull twice, separated by Environment.NewLine; with both valid it is
                // an empty string.
                var errors = new[] { this["RecipientName"], this["RecipientCountry"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// 获取指定属性的错误信息。
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // The switch matches property names case-sensitively. Any other name, including
                // one spelled differently, falls through to an empty string, which IDataErrorInfo
                // treats as valid.
                switch (columnName)
                {
                    case "RecipientName":
                        // Blank or whitespace-only names fail, so "  " is reported the same as
                        // null.
                        return string.IsNullOrWhiteSpace(RecipientName) ? Resources.NotNull : string.Empty;
                    case "RecipientCountry":
                        // Checks null first so the enName access cannot throw: a null country or
                        // one with a blank enName both yield the NotNull message.
                        return (RecipientCountry == null || string.IsNullOrWhiteSpace(RecipientCountry.enName)) ? Resources.NotNull : string.Empty;
                }
                return string.Empty;
            }
        }


    }
    /// <summary>
    /// Holds two independent strings with no validation or change notification, unlike SFCOrder.
    /// </summary>
    public class MyType
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
