/*
 * Order line that copies its values from a LogisticsProduct2 and supports data binding. Each
 * setter stores a changed value and raises PropertyChanged, and the IDataErrorInfo members report
 * validation messages that a bound view can show. The indexer checks one property by name, and
 * Error combines the indexer's results for ProId and Count.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 订单行：系统 SKU、数量、SKU 和重量
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private string _proId;
        private string _sku;
        private int _count;
        private double _weight;

        /// <summary>
        /// Both ProId and Sku start from SkuCode, and a missing DeclareWeight becomes 0. A null
        /// product throws NullReferenceException on the first line.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            ProId = product.SkuCode;
            Sku = product.SkuCode;
            Count = product.Quantity;
            Weight = product.DeclareWeight ?? 0;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises the event only when at least one handler is attached; setters call it after
        /// storing the value, so handlers read the new value.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 系统 SKU（仓库中的商品编码）
        /// </summary>
        public string ProId
        {
            get { return _proId; }
            set { if (_proId != value) { _proId = value; OnPropertyChanged("ProId"); } }
        }

        public string Sku
        {
            get { return _sku; }
            set { if (_sku != value) { _sku = value; OnPropertyChanged("Sku"); } }
        }

        public int Count
        {
            get { return _count; }
            set { if (_count != value) { _count = value; OnPropertyChanged("Count"); } }
        }

        public double Weight
        {
            get { return _weight; }
            set { if (_weight != value) { _weight = value; OnPropertyChanged("Weight"); } }
        }

        public string Error
        {
            get
            {
                // Only ProId and Count are validated; Sku and Weight return an empty message.
                // Example: blank ProId and Count 0 give both messages joined by a newline, while a
                // valid line gives an empty string.
                var errors = new[] { this["ProId"], this["Count"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ProId":
                        if (string.IsNullOrWhiteSpace(ProId))
                            return "系统SKU不能为空";
                        break;
                    case "Count":
                        if (Count < 1)
                            return "数量必须大于0";
                        break;
                }
                return string.Empty;
            }
        }
    }
}
