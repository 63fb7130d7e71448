/*
 * Holds one customs line for a Calrevia order, copied from a LogisticsProduct2 when constructed
 * and editable afterwards. Each property setter raises PropertyChanged only when the stored value
 * actually changes, so bound views refresh without redundant notifications.
 */
using System.ComponentModel;

namespace JSON.GTA.Logistics.Calrevia
{
    /// <summary>
    /// 报关产品：订单商品中提交给物流商的部分（英文品名、SKU、数量、申报单价、单位、备注）。
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged
    {
        /// <summary>
        /// The field target keeps the event's backing delegate out of serialization, so subscribers
        /// are not serialized along with the product.
        /// </summary>
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs before anyone can subscribe, so the assignments below raise no observable
        /// notifications; a null product throws on the first member access.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            Sku = product.SkuCode;
            // A missing declared value becomes 0 rather than leaving the line undefined; a present
            // value is converted to double.
            DeclareValue = product.DeclareValue.HasValue ? (double)product.DeclareValue.Value : 0;
            Quantity = product.Quantity;
            CustomsTitleEn = product.TradeNameEn;
            SkuProperties = product.SkuProperties;
            Unit = product.Unit;
            Remark = product.Remark;
        }

        private string remark;
        public string Remark
        {
            get { return remark; }
            set
            {
                // String comparison is by value, so reassigning equal text is silent, while null
                // and the empty string count as different.
                if (remark != value)
                {
                    remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        private string skuProperties;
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

        private double declareValue;
        public double DeclareValue
        {
            get { return declareValue; }
            set
            {
                // Exact double comparison: setting 1.0 and then 1.0 again raises once, but 1.0
                // followed by 1.0000001 raises a second time.
                if (declareValue != value)
                {
                    declareValue = value;
                    OnPropertyChanged("DeclareValue");
                }
            }
        }

        private int quantity;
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

        private string _unit;
        public string Unit
        {
            get { return _unit; }
            set
            {
                // Unit is copied as plain text from the product; no list of allowed units is
                // enforced here.
                if (_unit != value)
                {
                    _unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }
    }
}
