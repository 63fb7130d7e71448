/*
 * Wraps one product of a logistics order as a bindable, self-validating row. The constructor
 * copies the product's names, quantity, declared weight and value, and SKU data, and fills in
 * defaults where weight or value is missing. Every property setter raises PropertyChanged only
 * when the value actually changes. Validation goes through IDataErrorInfo: the indexer checks four
 * columns and Error joins their messages. A bound view can therefore flag blank pick or product
 * names, a quantity below 1 and a price not above 0.01.
 */
using System;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.Logistics.CDEKHaiWai.Properties;

namespace JSON.GTA.Logistics.CDEKHaiWai
{ 
    public class OrderProduct : INotifyPropertyChanged,IDataErrorInfo
    {
         #region 构造函数
        /// <summary>
        /// Unit, Currency, SourceArea and HsCode are not set here, so they keep their default
        /// values until a binding or caller assigns them.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            Name = product.TradeNameCn;
            EName = product.TradeNameEn;
            Count = product.Quantity;
            #region 重量，与尺码。
            // Declared weight is rounded to three places, e.g. 1.23456 becomes 1.235; when no
            // weight is declared, 0.1 is used.
            Weight = product.DeclareWeight.HasValue ? Math.Round(Convert.ToDouble(product.DeclareWeight),3) : 0.1;
            #endregion
            // Declared value keeps up to ten decimals; a missing value defaults to 2, which passes
            // the Amount check.
            Amount = product.DeclareValue.HasValue ? (Math.Round(Convert.ToDouble(product.DeclareValue), 10)) : 2;//单价
            // Joins SKU code and SKU properties with a pipe, e.g. "A01" and "Red" give "A01|Red".
            DiNote = string.Join("|", product.SkuCode, product.SkuProperties);  //配货备注
            // The pick name is the bare SKU code, so a product without a SKU fails the DiPickName
            // check.
            DiPickName = product.SkuCode;
            ProductName = product.Title;//产品名称

        }
        #endregion
        #region Public Fields
        /// <summary>
        /// NonSerialized keeps subscribed handlers out of binary serialization; the explicit event
        /// accessors below let the attribute sit on this backing field.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscribers nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region 产品名称
        private string _productName;
        /// <summary>
        /// 申报名称
        /// </summary>
        public string ProductName
        {
            get
            {
                return this._productName;
            }
            set
            {
                // Raising only on a real change avoids binding loops and needless refreshes; every
                // setter in this class follows the same pattern.
                if (this._productName != value)
                {
                    this._productName = value;
                    this.OnPropertyChanged("ProductName");
                }
            }
        }
        #endregion
        #region 配货信息
        /// <summary>
        /// 配货信息
        /// </summary>
        private string diNote;

        /// <summary>
        /// 配货信息
        /// </summary>
        public string DiNote
        {
            get
            {
                return this.diNote;
            }
            set
            {
                if (this.diNote != value)
                {
                    this.diNote = value;
                    this.OnPropertyChanged("DiNote");
                }
            }
        }
        #endregion
        #region 配货名称
        private string diPickName;

        public string DiPickName
        {
            get
            {
                return this.diPickName;
            }
            set
            {
                if (this.diPickName != value)
                {
                    this.diPickName = value;
                    this.OnPropertyChanged("DiPickName");
                }
            }
        }
        #endregion
        #region 品名（中文）
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        } 
        #endregion
        #region 品名(英文)
        private string _ename;
        public string EName
        {
            get
            {
                return this._ename;
            }
            set
            {
                if (this._ename != value)
                {
                    this._ename = value;
                    this.OnPropertyChanged("EName");
                }
            }
        } 
        #endregion

        #region 数量
        private int _count;
        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get
            {
                return this._count;
            }
            set
            {
                if (this._count != value)
                {
                    this._count = value;
                    this.OnPropertyChanged("Count");
                }
            }
        } 
        #endregion
        #region 单位
      

        /// <summary>
        /// Not validated; it holds default(UnitCode) until something assigns it.
        /// </summary>
        private UnitCode _unit;
        /// <summary>
        /// 数量单位
        /// </summary>
        public UnitCode Unit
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
        #endregion
        #region 总重量
        private double _weight;
        public double Weight
        {
            get
            {
                return this._weight;
            }
            set
            {
                // Compared with exact double equality, so any difference, however small, counts as
                // a change and raises the event.
                if (this._weight != value)
                {
                    this._weight = value;
                    this.OnPropertyChanged("Weight");
                }
            }
        } 
        #endregion
        #region Amount单价
        private double _amount;
        /// <summary>
        /// 申报价格
        /// </summary>
        public double Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                if (this._amount != value)
                {
                    this._amount = value;
                    this.OnPropertyChanged("Amount");
                }
            }
        } 
        #endregion
        #region 货币种类
        private CurrencyCode _currency;

        /// <summary>
        /// 币种
        /// </summary>
        public CurrencyCode Currency
        {
            get
            {
                return this._currency;
            }
            set
            {
                if (this._currency != value)
                {
                    this._currency = value;
                    this.OnPropertyChanged("Currency");
                }
            }
        } 
        #endregion
        #region 原产地
        private string _sourceArea;
        
        /// <summary>
        /// 原产地
        /// </summary>
        public string SourceArea
        {
            get
            {
                return this._sourceArea;
            }
            set
            {
                if (this._sourceArea != value)
                {
                    this._sourceArea = value;
                    this.OnPropertyChanged("SourceArea");
                }
            }
        } 
        #endregion
        #region 海关编码
        private string _hsCode;
        
        public string HsCode
        {
            get
            {
                return this._hsCode;
            }
            set
            {
                if (this._hsCode != value)
                {
                    this._hsCode = value;
                    this.OnPropertyChanged("HsCode");
                }
            }
        }
        #endregion

        #region 错误验证
        /// <summary>
        /// IDateErrorInfo成员。
        /// </summary>
        public string Error
        {
            get
            {
                // Only these four columns are checked; the names, weight, unit, currency, origin
                // and HS code never produce an error.
                var properties = new[] {
                                    this["DiPickName"],
                                    this["ProductName"],//产品名称
                                    this["Count"],
                                    this["Amount"]
                };
                // Blank results are dropped and the rest are joined by newlines. For example, an
                // empty DiPickName with Count 0 gives two lines, and a fully valid row gives an
                // empty string.
                return string.Join(Environment.NewLine, properties.Where(n => !string.IsNullOrWhiteSpace(n)));            
            }
        }
        /// <summary>
        /// IDateErrorInfo成员。
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // Unlisted column names fall through to string.Empty, which means no error.
                switch (columnName)
                {
                    case "DiPickName": //报关名称
                        if (string.IsNullOrWhiteSpace(this.DiPickName))
                        {
                            // Message texts come from the resource file, so changing the wording
                            // means editing resources rather than this switch.
                            return Resources.NotNull;
                        }
                        break;
                    case "ProductName"://产品名称
                        if (string.IsNullOrWhiteSpace(this.ProductName))
                        {
                            return Resources.NotNull;
                        }
                        break;
                    case "Count"://数量
                        // The quantity must be at least 1; zero and negatives fail.
                        if (this.Count < 1)
                        {
                            return Resources.ProductCount;
                        }
                        break;
                    // The check is written as not-greater-than, so exactly 0.01, zero, negatives
                    // and NaN all fail. For example, 0.01 returns the message and 0.02 passes.
                    case "Amount":
                        //CDEK 实际金额必须大于0.01
                        if (!(this.Amount > 0.01))
                        {
                          return Resources.ProductAmount;
                        }
                        break;
                }
                return string.Empty;
            }
        }
        #endregion
    }
}
