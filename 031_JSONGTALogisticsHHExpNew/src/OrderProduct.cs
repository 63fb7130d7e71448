/*
 * Bindable, self-validating customs line for one product of a shipment, built from a
 * LogisticsProduct2. The constructor copies the product's SKU, declared value and weight,
 * quantity, trade names, SKU properties, unit, remark and unit price into change-notifying
 * properties. It fills defaults where the declared value or weight is missing. Every setter raises
 * PropertyChanged only when the value changes, and IDataErrorInfo checks the English title,
 * quantity, weight and declared value, so bound grids can flag lines that are not ready.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.HHExpNew
{
    /// <summary>
    /// 订单物品归类
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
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
            // Skips raising when nothing is subscribed, which is always the case while the
            // constructor assigns the properties.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderProduct" /> class.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {

            // The product must be non-null, since its members are read directly. StorageNo is not
            // set here and stays null.
            this.Sku = product.SkuCode;
            // A missing declared value becomes 0.00. The DeclareValue check then reports that as
            // invalid, so such a line does not validate until a positive value is entered.
            this.DeclareValue = product.DeclareValue.HasValue ? (double)product.DeclareValue.Value : 0.00;
            // Only a missing weight becomes 0.2. An explicit 0 is kept as 0 and fails the Weight
            // check, unlike the order-level weight, where 0 is also replaced by 0.2.
            this.Weight = !product.DeclareWeight.HasValue ? 0.2 : (double)product.DeclareWeight.Value;
            // Copied as is; a source quantity of 0 fails the Quantity check.
            this.Quantity = product.Quantity;
            this.CustomsTitleCn = product.TradeNameCn;
            this.CustomsTitleEn = product.TradeNameEn;
            this.SkuProperties = product.SkuProperties;
            this.Unit = product.Unit;
            this.Remark = product.Remark;
            this.UnitPrice = product.UnitPrice;
        }

        private double unitPrice;
        /// <summary>
        /// 单价
        /// </summary>	
        public double UnitPrice
        {
            get { return unitPrice; }
            set
            {
                if (unitPrice != value)
                {
                    unitPrice = value;
                    OnPropertyChanged("UnitPrice");
                }
            }
        }


        private string remark;
        /// <summary>
        /// 备注
        /// </summary>	
        public string Remark
        {
            get { return remark; }
            set
            {
                if (remark != value)
                {
                    remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        private string skuProperties;
        /// <summary>
        /// sku属性描述
        /// </summary>	
        public string SkuProperties
        {
            get { return skuProperties; }
            set
            {
                if (skuProperties != value)
                {
                    skuProperties = value;
                    OnPropertyChanged("SkuProperties");
                }
            }
        }

        private string sku;
        /// <summary>
        /// SKU
        /// </summary>	
        public string Sku
        {
            get { return sku; }
            set
            {
                if (sku != value)
                {
                    sku = value;
                    OnPropertyChanged("Sku");
                }
            }
        }

        private string storageNo;
        /// <summary>
        /// 仓储备货单号
        /// </summary>	
        public string StorageNo
        {
            get { return storageNo; }
            set
            {
                if (storageNo != value)
                {
                    storageNo = value;
                    OnPropertyChanged("StorageNo");
                }
            }
        }

        private double declareValue;
        /// <summary>
        /// 单件物料的申报价值
        /// </summary>	
        public double DeclareValue
        {
            get { return declareValue; }
            set
            {
                if (declareValue != value)
                {
                    declareValue = value;
                    OnPropertyChanged("DeclareValue");
                }
            }
        }

        private double weight;
        /// <summary>
        /// 物品申报重量
        /// </summary>	
        public double Weight
        {
            get { return weight; }
            set
            {
                if (weight != value)
                {
                    weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        private int quantity;
        /// <summary>
        /// 物品申报数量
        /// </summary>	
        public int Quantity
        {
            get { return quantity; }
            set
            {
                if (quantity != value)
                {
                    quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
        }

        private string customsTitleEn;
        /// <summary>
        /// 英文名称
        /// </summary>	
        public string CustomsTitleEn
        {
            get { return customsTitleEn; }
            set
            {
                if (customsTitleEn != value)
                {
                    customsTitleEn = value;
                    OnPropertyChanged("CustomsTitleEn");
                }
            }
        }

        private string customsTitleCn;
        /// <summary>
        /// 中文名称
        /// </summary>	
        public string CustomsTitleCn
        {
            get { return customsTitleCn; }
            set
            {
                if (customsTitleCn != value)
                {
                    customsTitleCn = value;
                    OnPropertyChanged("CustomsTitleCn");
                }
            }
        }

        private string _unit;

        public string Unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }

        public string Error
        {
            get
            {
                // Runs the four property checks in a fixed order and joins the non-empty messages
                // with newlines. For example, a line with quantity 0 and weight 0 yields two
                // lines, the quantity message first.
                string[] result = new string[] {
                    this["CustomsTitleEn"],
                    this["Quantity"],
                    this["Weight"],
                    this["DeclareValue"]
                };
                return string.Join(Environment.NewLine, result.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Names not listed here, such as Sku, CustomsTitleCn or UnitPrice, are never
                // reported as invalid.
                switch (columnName)
                {
                    case "CustomsTitleEn":
                        if (string.IsNullOrWhiteSpace(this.CustomsTitleEn))
                        {
                            return JSON.GTA.Logistics.HHExpNew.Properties.Resources.NotNull;
                        }
                        break;
                    case "Quantity":
                        // Quantities must be at least 1, so 0 and negative numbers fail.
                        if (this.Quantity < 1)
                        {
                            return "申报数量不能小于1";
                        }
                        break;
                    case "Weight":
                        // 0.001 itself passes, while 0.0005 or 0 fails.
                        if (this.Weight < 0.001)
                        {
                            return "申报重量不能小于0.001KG";
                        }
                        break;
                    case "DeclareValue":
                        // Zero is rejected along with negative values, so the 0.00 the constructor
                        // sets for a missing value always fails here.
                        if (this.DeclareValue <= 0)
                        {
                            return "申报单价不能小于0";
                        }
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }
        }
    }
}
