/*
 * Holds one product line of an order as a bindable, validatable item built from a
 * LogisticsProduct2. The constructor copies the SKU, names and properties, and converts the
 * declared value and weight to double with fallbacks. Each setter raises PropertyChanged only when
 * the stored value actually changes. Validation through IDataErrorInfo covers only quantity and
 * SKU, and Error joins their messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Logistics;

namespace JSON.GTA.Logistics.Imlb2c
{
    /// <summary>
    /// 订单商品
    /// </summary>
    public class OrderProduct : System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Copying the delegate to a local guards against the handler list changing between the
        /// null test and the call.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var propertyChanged = _propertyChanged;

            if (propertyChanged != null)
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Combined delegate behind the custom PropertyChanged accessors; NonSerialized keeps
        /// subscribers out of field-based serialization.
        /// </summary>
        [NonSerialized]
        private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// 为商品信息提供通知更改。
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [System.Diagnostics.DebuggerNonUserCode]
            add
            {
                _propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
            }
            [System.Diagnostics.DebuggerNonUserCode]
            remove
            {
                _propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
            }
        }

        /// <summary>
        /// 初始化一个新的订单商品。
        /// </summary>
        /// <param name="product">商品数据</param>
        public OrderProduct(LogisticsProduct2 product)
        {
            // product must be non-null, since its members are read without a check. Each
            // assignment goes through a setter, but a new item has no subscribers yet, so nothing
            // is raised.
            Sku = product.SkuCode;
            // A missing declared value becomes 0.0. A missing declared weight becomes 0.2 instead,
            // so a line with Quantity 3 and no weight is treated as three units of 0.2 each.
            DeclareValue = product.DeclareValue.HasValue ? (double)product.DeclareValue.Value : 0.0;
            Weight = !product.DeclareWeight.HasValue ? 0.2 : (double)product.DeclareWeight.Value;
            // Quantity is copied as is, so a source quantity of 0 stays 0 and makes the indexer
            // report an error.
            Quantity = product.Quantity;
            CustomsTitleCn = product.TradeNameCn;
            CustomsTitleEn = product.TradeNameEn;
            SkuProperties = product.SkuProperties;
        }

        string skuProperties;
        /// <summary>
        /// SKU属性
        /// </summary>
        public string SkuProperties
        {
            get { return this.skuProperties; }
            set
            {
                if (this.skuProperties != value)
                {
                    this.skuProperties = value;
                    this.OnPropertyChanged("SkuProperties");
                }
            }
        }

        string sku;
        /// <summary>
        /// SKU代码
        /// </summary>
        public string Sku
        {
            get { return this.sku; }
            set
            {
                if (this.sku != value)
                {
                    this.sku = value;
                    this.OnPropertyChanged("Sku");
                }
            }
        }

        double declareValue;
        /// <summary>
        /// 单位申报价值
        /// </summary>
        public double DeclareValue
        {
            get { return this.declareValue; }
            set
            {
                // The comparison is exact double equality, so any difference, however small, is
                // stored and raises DeclareValue.
                if (this.declareValue != value)
                {
                    this.declareValue = value;
                    this.OnPropertyChanged("DeclareValue");
                }
            }
        }

        double weight;
        /// <summary>
        /// 单位商品重量，单位KG
        /// </summary>
        public double Weight
        {
            get { return this.weight; }
            set
            {
                // The same exact comparison applies here; assigning 0.2 when the fallback 0.2 is
                // already stored raises nothing.
                if (this.weight != value)
                {
                    this.weight = value;
                    this.OnPropertyChanged("Weight");
                }
            }
        }

        int quantity;
        /// <summary>
        /// 商品数量
        /// </summary>
        public int Quantity
        {
            get { return this.quantity; }
            set
            {
                if (this.quantity != value)
                {
                    this.quantity = value;
                    this.OnPropertyChanged("Quantity");
                }
            }
        }

        string customsTitleEn;
        /// <summary>
        /// 商品英文名称
        /// </summary>
        public string CustomsTitleEn
        {
            get { return this.customsTitleEn; }
            set
            {
                if (this.customsTitleEn != value)
                {
                    this.customsTitleEn = value;
                    this.OnPropertyChanged("CustomsTitleEn");
                }
            }
        }

        string customsTitleCn;
        /// <summary>
        /// 商品中文名称
        /// </summary>
        public string CustomsTitleCn
        {
            get { return this.customsTitleCn; }
            set
            {
                if (this.customsTitleCn != value)
                {
                    this.customsTitleCn = value;
                    this.OnPropertyChanged("CustomsTitleCn");
                }
            }
        }

        /// <summary>
        /// 表示此任务属性的发现错误信息。
        /// </summary>
        public string Error
        {
            get
            {
                // Only Quantity and Sku are collected. Quantity 0 with a blank Sku gives two
                // messages on separate lines, and a valid line gives an empty string.
                string[] errors = new string[] { this["Quantity"], this["Sku"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// iMLB2C规则验证
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // Quantity below 1, for example 0 or -2, fails and 1 passes. Any other column,
                // including Weight and DeclareValue, returns an empty string, so those values are
                // never flagged.
                switch (columnName)
                {
                    case "Quantity":
                        if (Quantity < 1)
                            return "申报数量不能小于1";
                        break;
                    case "Sku":
                        if (string.IsNullOrWhiteSpace(Sku))
                            return "商品编码不能为空……";
                        break;
                }
                return string.Empty;
            }
        }
    }
}
