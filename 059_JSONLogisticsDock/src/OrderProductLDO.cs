/*
 * Holds one order line's product and customs data for data binding. Each property setter compares
 * the new value with its backing field and raises PropertyChanged only when the value actually
 * differs, so assigning the same value again is silent. Subscriptions are kept in a private
 * delegate field through explicit event accessors. IsEditDeclareValue also announces a change to
 * IsEnabale, a read-only negation with no storage of its own, so bindings on either property stay
 * in step.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace JSON.LogisticsDock
{
    public class OrderProductLDO : INotifyPropertyChanged
    {
        /// <summary>
        /// Receives every handler through the explicit add and remove accessors below, which
        /// combine and remove delegates; removing a handler that was never added leaves the list
        /// unchanged.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this._propertyChanged += value;
            }
            remove
            {
                this._propertyChanged -= value;
            }
        }

        /// <summary>
        /// With no subscribers the delegate field is null, hence the check. The name passed must
        /// match the property name exactly, because bindings match on that string; a misspelled
        /// name raises an event that no binding picks up.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private string _productId;
        /// <summary>
        /// 产品Id
        /// </summary>
        public string ProductId
        {
            get
            {
                return this._productId;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises nothing, while
                // switching between null and "" counts as a change and raises the event.
                if (this._productId != value)
                {
                    this._productId = value;
                    this.OnPropertyChanged("ProductId");
                }
            }
        }


        private string _orderID;
        /// <summary>
        /// 订单Id
        /// </summary>
        public string OrderID
        {
            get
            {
                return this._orderID;
            }
            set
            {
                if (this._orderID != value)
                {
                    this._orderID = value;
                    this.OnPropertyChanged("OrderID");
                }
            }
        }



        private string _productName;
        /// <summary>
        /// 产品名称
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


        private string _productUri;
        /// <summary>
        /// 产品链接
        /// </summary>
        public string ProductUri
        {
            get
            {
                return this._productUri;
            }
            set
            {
                if (this._productUri != value)
                {
                    this._productUri = value;
                    this.OnPropertyChanged("ProductUri");
                }
            }
        }


        private string _imageUri;
        /// <summary>
        /// 图片链接
        /// </summary>
        public string ImageUri
        {
            get
            {
                return this._imageUri;
            }
            set
            {
                if (this._imageUri != value)
                {
                    this._imageUri = value;
                    this.OnPropertyChanged("ImageUri");
                }
            }
        }


        private string _tradeNameEn;
		/// <summary>
		/// 英文品名
		/// </summary>
        public string TradeNameEn
        {
            get
            {
                return this._tradeNameEn;
            }
            set
            {
                if (this._tradeNameEn != value)
                {
                    this._tradeNameEn = value;
                    this.OnPropertyChanged("TradeNameEn");
                }
            }
        }


        private string _tradeNameCn;
		/// <summary>
		/// 中文品名
		/// </summary>
        public string TradeNameCn
        {
            get
            {
                return this._tradeNameCn;
            }
            set
            {
                if (this._tradeNameCn != value)
                {
                    this._tradeNameCn = value;
                    this.OnPropertyChanged("TradeNameCn");
                }
            }
        }


        private string _skuCode;
        /// <summary>
        /// SKU编码
        /// </summary>
        public string SkuCode
        {
            get
            {
                return this._skuCode;
            }
            set
            {
                if (this._skuCode != value)
                {
                    this._skuCode = value;
                    this.OnPropertyChanged("SkuCode");
                }
            }
        }


        private string _skuProperties;
        /// <summary>
        /// SKU属性
        /// </summary>
        public string SkuProperties
        {
            get
            {
                return this._skuProperties;
            }
            set
            {
                if (this._skuProperties != value)
                {
                    this._skuProperties = value;
                    this.OnPropertyChanged("SkuProperties");
                }
            }
        }


        /// <summary>
        /// No range check is made, so zero or negative quantities are stored as given.
        /// </summary>
        private int _quantity;
        /// <summary>
        /// 数量
        /// </summary>
        public int Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if (this._quantity != value)
                {
                    this._quantity = value;
                    this.OnPropertyChanged("Quantity");
                }
            }
        }


        private string _unit;
        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                if (this._unit != value)
                {
                    this._unit = value;
                    this.OnPropertyChanged("Unit");
                }
            }
        }


        /// <summary>
        /// The price is kept as a string, unlike the decimal customs value, and nothing here parses
        /// or checks its format.
        /// </summary>
        private string _unitPrice;
        /// <summary>
        /// 单位价格
        /// </summary>
        public string UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                if (this._unitPrice != value)
                {
                    this._unitPrice = value;
                    this.OnPropertyChanged("UnitPrice");
                }
            }
        }


        /// <summary>
        /// Decimal equality ignores trailing zeros: after setting 1.0m, assigning 1.00m compares
        /// equal, so no event fires and the stored value keeps the scale of 1.0.
        /// </summary>
        private decimal _declareValue;
		/// <summary>
		/// 报关价值
		/// </summary>
        public decimal DeclareValue
        {
            get
            {
                return this._declareValue;
            }
            set
            {
                if (this._declareValue != value)
                {
                    this._declareValue = value;
                    this.OnPropertyChanged("DeclareValue");
                }
            }
        }


        /// <summary>
        /// Defaults to false, so IsEnabale starts out true.
        /// </summary>
        private bool _isEditDeclareValue;
        /// <summary>
        /// 是否允许编辑报关价值
        /// </summary>
        public bool IsEditDeclareValue
        {
            get
            {
                return this._isEditDeclareValue;
            }
            set
            {
                if (this._isEditDeclareValue != value)
                {
                    this._isEditDeclareValue = value;
                    this.OnPropertyChanged("IsEditDeclareValue");
                    // IsEnabale has no setter of its own, so its change is raised here; without
                    // this, anything bound to it would keep showing the old state. Setting true
                    // raises both names, and IsEnabale then reads false.
                    this.OnPropertyChanged("IsEnabale");
                }
            }
        }
        /// <summary>
        /// Computed on each read from IsEditDeclareValue rather than stored.
        /// </summary>
        public bool IsEnabale
        {
            get
            {
                return !(this.IsEditDeclareValue);
            }
        }


        /// <summary>
        /// Like the customs value, this accepts zero or negative amounts without a check.
        /// </summary>
        private decimal _declareWeight;
        /// <summary>
        /// 报关重量
        /// </summary>
        public decimal DeclareWeight
        {
            get
            {
                return this._declareWeight;
            }
            set
            {
                if (this._declareWeight != value)
                {
                    this._declareWeight = value;
                    this.OnPropertyChanged("DeclareWeight");
                }
            }
        }


        /// <summary>
        /// Stored as free text, with no format or length check at this level.
        /// </summary>
        private string _hSCode;
        /// <summary>
        /// HS编码
        /// </summary>
        public string HSCode
        {
            get
            {
                return this._hSCode;
            }
            set
            {
                if (this._hSCode != value)
                {
                    this._hSCode = value;
                    this.OnPropertyChanged("HSCode");
                }
            }
        }


        private string _distribution;
        /// <summary>
        /// 物流暗码
        /// </summary>
        public string Distribution
        {
            get
            {
                return this._distribution;
            }
            set
            {
                if (this._distribution != value)
                {
                    this._distribution = value;
                    this.OnPropertyChanged("Distribution");
                }
            }
        }


        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                if (this._remark != value)
                {
                    this._remark = value;
                    this.OnPropertyChanged("Remark");
                }
            }
        }


        /// <summary>
        /// A new property follows the same pattern: its own backing field, an inequality check, and
        /// an OnPropertyChanged call that uses its exact name.
        /// </summary>
        private string _origin;
        /// <summary>
        /// 产地
        /// </summary>
        public string Origin
        {
            get
            {
                return this._origin;
            }
            set
            {
                if (this._origin != value)
                {
                    this._origin = value;
                    this.OnPropertyChanged("Origin");
                }
            }
        }
    }
}
