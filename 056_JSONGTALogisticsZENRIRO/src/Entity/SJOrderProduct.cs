/*
 * Turns one LogisticsProduct2 into an editable customs-declaration line for an SJOrder. The
 * constructor copies identity, names, quantity, SKU, weight and declared price, and sets the
 * declaration unit to pieces. Every property setter notifies only on a real change. The
 * IDataErrorInfo members check the two product names, the quantity, the unit price and the item
 * code, and the owning order merges these messages into its own Error.
 */
namespace JSON.GTA.Logistics.ZENRIRO.Entity
{
    using System;
    using System.ComponentModel;
    using System.Linq;

    public class SJOrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Fields (8) 

        private string _distribution;
        private Nullable<double> _weight;
        private string _productID;
        private string _productName;
        private string _productUrl;
        private string _productImage;
        private string _itemCode;
        /// <summary>
        /// Keeps subscribers out of field-based serialization; the PropertyChanged accessors add
        /// and remove handlers on this field.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// logisticsProduct is dereferenced at once, so it must not be null.
        /// </summary>
        public SJOrderProduct(LogisticsProduct2 logisticsProduct)
        {
            // ProductID and ProductName carry the sales record's id and title; neither is
            // validated.
            this.ProductID = logisticsProduct.ProductId;
            this.ProductName = logisticsProduct.Title;
            this.PkgCnName = logisticsProduct.TradeNameCn;
            this.PkgEnName = logisticsProduct.TradeNameEn;
            this.Num = logisticsProduct.Quantity;
            this.ItemCode = logisticsProduct.SkuCode;
            // Distribution receives the SKU properties text unchanged and is not validated.
            this.Distribution = logisticsProduct.SkuProperties;
            // A missing declared weight becomes 0 rather than null; Weight is not validated, so 0
            // passes.
            this.Weight = logisticsProduct.DeclareWeight == null ? 0 : logisticsProduct.DeclareWeight;
            this.ProductUrl = logisticsProduct.ProductUrl;
            this.ProductImage = logisticsProduct.ImageUri;
            // A missing declared value becomes 0, which fails the unit price check until the price
            // is edited.
            if (logisticsProduct.DeclareValue != null)
            {
                // The cast is reached only after the null check above, so DeclareValue holds a
                // value here.
                this.UnitPrice = (double)logisticsProduct.DeclareValue;
            }
            else
            {
                this.UnitPrice = 0;
            }
            // Every product starts with the piece unit.
            this.Unit = new SJPostType("件", "PCE");
        }

        #endregion Constructors 

        #region Properties (14) 

        /// <summary>
        /// 配货信息
        /// </summary>
        public string Distribution
        {
            get
            {
                return this._distribution;
            }

            set
            {
                // Each setter in this class follows this pattern: it stores the value and raises
                // PropertyChanged only when the new value differs.
                if (this._distribution != value)
                {
                    this._distribution = value;
                    this.OnPropertyChanged("Distribution");
                }
            }
        }

        /// <summary>
        /// 货物重量
        /// </summary>
        public Nullable<double> Weight
        {
            get
            {
                return this._weight;
            }

            set
            {
                // Nullable comparison: a change between null and a number, or between two numbers,
                // notifies; null to null does not.
                if (this._weight != value)
                {
                    this._weight = value;
                    this.OnPropertyChanged("Weight");
                }
            }
        }

        /// <summary>
        /// 销售记录号
        /// </summary>
        public string ProductID
        {
            get
            {
                return this._productID;
            }

            set
            {
                if (this._productID != value)
                {
                    this._productID = value;
                    this.OnPropertyChanged("ProductID");
                }
            }
        }

        /// <summary>
        /// 销售记录名称
        /// </summary>
        public string ProductName
        {
            get
            {
                return this._productName;
            }

            set
            {
                if (this._productName != value)
                {
                    this._productName = value;
                    this.OnPropertyChanged("ProductName");
                }
            }
        }

        /// <summary>
        /// 销售记录的URL页面
        /// </summary>
        public string ProductUrl
        {
            get
            {
                return this._productUrl;
            }

            set
            {
                if (this._productUrl != value)
                {
                    this._productUrl = value;
                    this.OnPropertyChanged("ProductUrl");
                }
            }
        }

        /// <summary>
        /// 销售记录的产品图片
        /// </summary>
        public string ProductImage
        {
            get
            {
                return this._productImage;
            }

            set
            {
                if (this._productImage != value)
                {
                    this._productImage = value;
                    this.OnPropertyChanged("ProductImage");
                }
            }
        }

        /// <summary>
        /// 物品唯一编码
        /// </summary>
        public string ItemCode
        {
            get
            {
                return this._itemCode;
            }

            set
            {
                if (this._itemCode != value)
                {
                    this._itemCode = value;
                    this.OnPropertyChanged("ItemCode");
                }
            }
        }

        // 表示属性更改时通知的事件。
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Adding the same handler twice makes it run twice per change; removing one that was
            // never added has no effect.
            add
            {
                this._propertyChanged += value;
            }

            remove
            {
                this._propertyChanged -= value;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised.
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // 产品英文品名
        private string _pkgEnName;

        public string PkgEnName
        {
            get
            {
                return this._pkgEnName;
            }
            set
            {
                if (_pkgEnName != value)
                {
                    _pkgEnName = value;
                    this.OnPropertyChanged("PkgEnName");
                }
            }
        }

        // 产品中文品名
        private string _pkgCnName;

        public string PkgCnName
        {
            get
            {
                return this._pkgCnName;
            }
            set
            {
                if (_pkgCnName != value)
                {
                    _pkgCnName = value;
                    this.OnPropertyChanged("PkgCnName");
                }
            }
        }

        // 产品数量
        private int _num;

        public int Num
        {
            get
            {
                return this._num;
            }
            set
            {
                if (_num != value)
                {
                    _num = value;
                    this.OnPropertyChanged("Num");
                }
            }
        }

        //产品单价
        private double unitPrice;

        /// <summary>
        /// Exact double comparison: any different value, however small the difference, notifies.
        /// </summary>
        public double UnitPrice
        {
            get
            {
                return this.unitPrice;
            }
            set
            {
                if (unitPrice != value)
                {
                    unitPrice = value;
                    this.OnPropertyChanged("UnitPrice");
                }
            }
        }

        // 申报单位
        private SJPostType _unit;

        public SJPostType Unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    this.OnPropertyChanged("Unit");
                }
            }
        }

        // 海关编码
        private string _haikwanCode;

        /// <summary>
        /// Never filled by the constructor and not part of validation, so it stays null unless
        /// assigned.
        /// </summary>
        public string HaikwanCode
        {
            get
            {
                return this._haikwanCode;
            }
            set
            {
                if (_haikwanCode != value)
                {
                    _haikwanCode = value;
                    this.OnPropertyChanged("HaikwanCode");
                }
            }
        }

        // 错误的信息
        public string Error
        {
            get
            {
                // Runs five checks in this order and drops blank results; Weight, Distribution,
                // Unit and HaikwanCode are not checked. A product with both names, quantity 2,
                // price 3.5 and an item code yields an empty string.
                string[] array = { this["PkgEnName"], this["PkgCnName"], this["Num"], this["UnitPrice"], this["ItemCode"] };
                return string.Join(Environment.NewLine, array.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        // 取得相关错误信息
        public string this[string columnName]
        {
            get
            {
                // Unknown column names, including properties not listed here, return an empty
                // string and so count as valid.
                switch (columnName)
                {
                    case "PkgEnName": if (string.IsNullOrWhiteSpace(this.PkgEnName)) return "英文品名不能为空";
                        break;
                    case "PkgCnName": if (string.IsNullOrWhiteSpace(this.PkgCnName)) return "中文品名不能为空";
                        break;
                    case "Num":
                        // The valid range is 1 to 999999: 0 and 1000000 both fail, while 999999
                        // passes.
                        if (this.Num <= 0 || this.Num >= 1000000) return "数量必须大于0并且小于1000000";
                        break;
                    // Zero and negative prices fail; 0.01 passes.
                    case "UnitPrice": if (this.UnitPrice <= 0) return "单价必须大于零";
                        break;
                    case "ItemCode": if (string.IsNullOrWhiteSpace(this.ItemCode)) return "商家编码不能为空!";
                        break;
                }

                return string.Empty;
            }
        }

        #endregion Properties 
    }
}
