/*
 * Holds one order line's product data for a bound view and works out per-line totals when built
 * from a LogisticsProduct2. The constructor copies names, quantity, SKU, title, image, SKU
 * properties, remark, order and product ids and unit price. It also works out total weight and
 * total declared value from per-unit figures, with defaults when those are missing. Most
 * properties raise PropertyChanged only when the new value differs, so bindings refresh only on
 * real changes. ProductId instead reads and writes through the wrapped SoldaLioOrderProduct. The
 * IDataErrorInfo members report no error for any property.
 */
using JSON.GTA.API.Contract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace JSON.GTA.Logistics.SoldaLio
{
    /// <summary>
    /// 速卖通产品信息类
    /// </summary>
    public class ProductInfo : INotifyPropertyChanged,IDataErrorInfo
    {
        public ProductInfo(LogisticsProduct2 data)
        {
            // Must run before ProductId is assigned further down, because that property's getter
            // and setter both dereference OrderProduct; moving this line after that assignment
            // would throw a NullReferenceException.
            this.OrderProduct = new SoldaLioOrderProduct();
            this.CnName = data.TradeNameCn;
            this.EnName = data.TradeNameEn;
            this.Count = data.Quantity;
            // Weight is a line total: with no declared weight each unit counts as 0.1, so a
            // quantity of 3 gives 0.3 (subject to double rounding); with a declared weight of 0.25
            // and quantity 4 the total is 1.0.
            this.Weigth = !data.DeclareWeight.HasValue ? 0.1 * data.Quantity : data.DeclareWeight.Value * data.Quantity;
            // Declared value is also a line total: with none declared each unit counts as 2, so
            // quantity 5 gives 10. Otherwise the unit value is multiplied by the quantity and
            // rounded to two decimals, so 1.234 × 3 = 3.702 is stored as 3.7.
            this.DelcareValue = !data.DeclareValue.HasValue ? 2 * data.Quantity : Math.Round((double)data.DeclareValue.Value * data.Quantity,2);
            this.Sku = data.SkuCode;
            this.Title = data.Title;
            this.ImagUrl = data.ImageUri;
            this.SkuProperties = data.SkuProperties;
            this.Remark = data.Remark;
            this.ProductId = data.ProductId;
            this.OrderId = data.OrderId;
            // Subject and Title both start from the same source title, but only Title raises
            // change notifications.
            this.Subject = data.Title;
            this.Price = data.UnitPrice;
        }

        /// <summary>
        /// Created in the constructor and used as the store for ProductId; replacing it later also
        /// changes what ProductId returns.
        /// </summary>
        public SoldaLioOrderProduct OrderProduct
        {
            get;set;
        }

        /// <summary>
        /// Delegates to OrderProduct instead of a field of its own, and raises no PropertyChanged,
        /// so bound views do not see changes made through it.
        /// </summary>
        public string ProductId
        {
            get { return OrderProduct.ProductId; }
            set { OrderProduct.ProductId = value; }
        }

        /// <summary>
        /// OrderId and Subject are plain auto-properties without change notification.
        /// </summary>
        public string OrderId { get; set; }

        public string Subject { get; set; }

        private double price;
        /// <summary>
        /// 产品单价
        /// </summary>
        public double Price
        {
            get { return price; }
            set
            {
                // The inequality check keeps re-assigning the same value from raising
                // PropertyChanged; every notifying setter in this class follows the same pattern.
                if (price != value)
                {
                    price = value;
                    this.OnPropertyChanged("Price");
                }
            }
        }

        private string remark;
        /// <summary>
        /// 产品备注
        /// </summary>
        public string Remark
        {
            get { return remark; }
            set
            {
                if (remark != value)
                {
                    remark = value;
                    this.OnPropertyChanged("Remark");
                }
            }
        }

        private string _hsCode;
        /// <summary>
        /// HS编码
        /// </summary>
        public string HsCode
        {
            get { return _hsCode; }
            set
            {
                if (_hsCode != value)
                {
                    _hsCode = value;
                    this.OnPropertyChanged("HsCode");
                }
            }
        }

        private string skuProperties;
        /// <summary>
        /// 产品属性
        /// </summary>
        public string SkuProperties
        {
            get { return skuProperties; }
            set
            {
                if (skuProperties != value)
                {
                    skuProperties = value;
                    this.OnPropertyChanged("SkuProperties");
                }
            }
        }

        private string _enName;
        /// <summary>
        /// 商品英文名
        /// </summary>
        public string EnName
        {
            get { return _enName; }
            set
            {
                if (_enName != value)
                {
                    _enName = value;
                    this.OnPropertyChanged("EnName");
                }
            }
        }

        private string _cnName;
        /// <summary>
        /// 商品中文名
        /// </summary>
        public string CnName
        {
            get { return _cnName; }
            set
            {
                if (_cnName != value)
                {
                    _cnName = value;
                    this.OnPropertyChanged("CnName");
                }
            }
        }

        private int _count;
        /// <summary>
        ///  产品数量
        /// </summary>
        public int Count
        {
            get { return _count; }
            set
            {
                if (_count != value)
                {
                    _count = value;
                    this.OnPropertyChanged("Count");
                }
            }
        }

        private string _unit;
        /// <summary>
        /// 产品单位
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    this.OnPropertyChanged("Unit");
                }
            }
        }

        /// <summary>
        /// Nullable so a view can clear it, although the constructor always stores a number.
        /// </summary>
        private double? _weigth;
        /// <summary>
        /// 产品总重量
        /// </summary>
        public double? Weigth
        {
            get { return _weigth; }
            set
            {
                if (_weigth != value)
                {
                    _weigth = value;
                    this.OnPropertyChanged("Weigth");
                }
            }
        }

        /// <summary>
        /// Holds the declared total for the whole line, not the unit price; Price holds the
        /// per-unit amount.
        /// </summary>
        private double _delcareValue;
        /// <summary>
        /// 申报总金额
        /// </summary>
        public double DelcareValue
        {
            get { return _delcareValue; }
            set
            {
                if (_delcareValue != value)
                {
                    _delcareValue = value;
                    this.OnPropertyChanged("DelcareValue");
                }
            }
        }

        private string _origin;
        /// <summary>
        /// 产地
        /// </summary>
        public string Origin
        {
            get { return _origin; }
            set
            {
                if (_origin != value)
                {
                    _origin = value;
                    this.OnPropertyChanged("Origin");
                }
            }
        }

        private string _description;
        /// <summary>
        /// 产品描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }

        private string _taxationID;
        /// <summary>
        /// 产品税号
        /// </summary>
        public string TaxationID
        {
            get { return _taxationID; }
            set
            {
                if (_taxationID != value)
                {
                    _taxationID = value;
                    this.OnPropertyChanged("TaxationID");
                }
            }
        }

        private string _sku;
        /// <summary>
        /// 产品唯一编码
        /// </summary>
        public string Sku
        {
            get { return _sku; }
            set
            {
                if (_sku != value)
                {
                    _sku = value;
                    this.OnPropertyChanged("Sku");
                }
            }
        }

        private string _title;
        /// <summary>
        /// 产品标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    this.OnPropertyChanged("Title");
                }
            }
        }

        private string _imagUrl;
        /// <summary>
        /// 产品图片链接
        /// </summary>
        public string ImagUrl
        {
            get { return _imagUrl; }
            set
            {
                if (_imagUrl != value)
                {
                    _imagUrl = value;
                    this.OnPropertyChanged("ImagUrl");
                }
            }
        }

        #region INotifyPropertyChanged
        
        /// <summary>
        /// The event's handlers are kept in this explicit backing field so the NonSerialized
        /// attribute can apply to it, which keeps subscribers out of binary serialization of the
        /// object.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// The null check covers the case where nothing is subscribed, since the delegate field is
        /// then null; virtual so a derived class can change how notifications are raised.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region IDataErrorInfo
        /// <summary>
        /// Builds an empty list and joins its non-blank entries, so the result is always an empty
        /// string.
        /// </summary>
        public string Error
        {
            get
            {
                var properties = new List<string>();
                return string.Join(Environment.NewLine, properties.Where(p => !string.IsNullOrWhiteSpace(p)));
            }
        }

        /// <summary>
        /// Returns an empty string for every column name, so bound fields never show a validation
        /// error.
        /// </summary>
        public string this[string columnName]
        {
            get { return string.Empty; }
        }
        #endregion
    }
}
