/*
 * Holds one product line of a logistics order as a bindable, self-validating model. The
 * constructor copies fields from a LogisticsProduct2 and fills in defaults for a missing declared
 * price, a missing weight and the currency unit. Each property setter raises PropertyChanged only
 * when the value actually changes, so bound views refresh without redundant notifications.
 * Validation goes through IDataErrorInfo: the indexer checks the English declared name, price and
 * quantity one at a time, and Error combines whichever of those three fail into a single message.
 */
using JSON.GTA.Logistics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.OneWorld
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Keeps the subscriber list out of serialization, so handlers attached by views are never
        /// written out with the product data.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Explicit accessors store handlers in the private delegate field, which OnPropertyChanged
        /// then invokes directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }

        protected void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string _unit;
        /// <summary>
        /// Each instance gets its own currency list, and its order matters because the constructor
        /// takes the first entry as the default Unit.
        /// </summary>
        private List<string> _units = new List<string>() { "USD", "GBP", "CNY" };
        private string _title;
        private string _skuCode;
        private string _productUrl;
        private string _declareNameEn;
        private string _declareNameCn;
        private double _declarePrice;
        private int _declareQuantity;
        private double _declareWeight;
        /// <summary>
        /// The property setters are used instead of the fields, so every value copied here also
        /// raises PropertyChanged for any listener already attached.
        /// </summary>
        public OrderProduct(LogisticsProduct2 source)
        {
            // A missing DeclareValue becomes 0, and 0 fails the "DeclarePrice" check in the
            // indexer, so such a product stays invalid until a price above zero is entered.
            if (source.DeclareValue.HasValue)
            {
                this.DeclarePrice = source.DeclareValue.Value;
            }
            else
            {
                this.DeclarePrice = 0;
            }
            this.Title = source.Title;
            this.SkuCode = source.SkuCode;
            this.DeclareNameCn = source.TradeNameCn;
            this.DeclareNameEn = source.TradeNameEn;
            this.DeclareQuantity = source.Quantity;
            // A product with no declared weight is given 0.3, which GetPostDataJson in ViewModel
            // multiplies by quantity when it totals the parcel weight.
            this.DeclareWeight = source.DeclareWeight.HasValue ? source.DeclareWeight.Value : 0.3D;
            // The link is built from SkuCode and ProductId in that order; for example, SkuCode 123
            // and ProductId 456 give ".../item/123/456.html".
            this.ProductUrl = string.Format("https://www.aliexpress.com/item/{0}/{1}.html", source.SkuCode, source.ProductId);
            // With the default list this sets Unit to "USD"; if Units were empty, FirstOrDefault
            // would leave Unit null.
            this.Unit = this.Units.FirstOrDefault();
        }

        /// <summary>
        /// Every property below uses the same compare-then-notify pattern, keyed by the property's
        /// own name string.
        /// </summary>
        public string Unit { get => _unit; set { if (_unit != value) { _unit = value; OnPropertyChanged("Unit"); } } }
        public List<string> Units { get { return _units; } set { if (_units != value) { _units = value; OnPropertyChanged("Units"); } } }
        public string Title { get => _title; set { if (_title != value) { _title = value; OnPropertyChanged("Title"); } } }
        public string SkuCode { get => _skuCode; set { if (_skuCode != value) { _skuCode = value; OnPropertyChanged("SkuCode"); } } }
        public string ProductUrl { get => _productUrl; set { if (_productUrl != value) { _productUrl = value; OnPropertyChanged("ProductUrl"); } } }
        public string DeclareNameEn { get => _declareNameEn; set { if (_declareNameEn != value) { _declareNameEn = value; OnPropertyChanged("DeclareNameEn"); } } }
        public string DeclareNameCn { get => _declareNameCn; set { if (_declareNameCn != value) { _declareNameCn = value; OnPropertyChanged("DeclareNameCn"); } } }
        public double DeclarePrice { get => _declarePrice; set { if (_declarePrice != value) { _declarePrice = value; OnPropertyChanged("DeclarePrice"); } } }
        public int DeclareQuantity { get => _declareQuantity; set { if (_declareQuantity != value) { _declareQuantity = value; OnPropertyChanged("DeclareQuantity"); } } }
        public double DeclareWeight { get => _declareWeight; set { if (_declareWeight != value) { _declareWeight = value; OnPropertyChanged("DeclareWeight"); } } }
        /// <summary>
        /// Gathers the messages for the three checked columns, drops the empty ones, and returns
        /// null when nothing fails.
        /// </summary>
        public string Error
        {
            get
            {
                var list = new System.Collections.Generic.List<string>(new[] {
                    this["DeclareNameEn"], this["DeclarePrice"], this["DeclareQuantity"]
                });
                // The indexer returns string.Empty for a valid column, so after this only real
                // errors remain.
                list.RemoveAll((e) => string.IsNullOrEmpty(e));
                if (list.Count > 0)
                {
                    // Joins failures with the Chinese enumeration comma; if the price and quantity
                    // both fail, the result is those two messages separated by "、".
                    return string.Join("、", list);
                }
                return null;
            }
        }
        /// <summary>
        /// Returns a formatted message from the shared Formats templates when the named column is
        /// invalid. Price and quantity must be strictly greater than zero, and the English name
        /// must be non-empty.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "DeclareNameEn":
                        if (string.IsNullOrEmpty(this.DeclareNameEn))
                        {
                            return string.Format(JSON.GTA.Formats.NotNull, JSON.GTA.Keywords.DeclareNameEn);
                        }
                        break;
                    case "DeclarePrice":
                        if (this.DeclarePrice <= 0)
                        {
                            return string.Format(JSON.GTA.Formats.GreaterThanZero, JSON.GTA.Keywords.DeclarePrice);
                        }
                        break;
                    case "DeclareQuantity":
                        if (this.DeclareQuantity <= 0)
                        {
                            return string.Format(JSON.GTA.Formats.GreaterThanZero, JSON.GTA.Keywords.DeclareQuantity);
                        }
                        break;
                }
                // Valid columns and any column name not listed above yield string.Empty, which
                // binding treats as no error.
                return string.Empty;
            }
        }
    }
}
