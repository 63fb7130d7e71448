/*
 * Editable customs declaration line built from one logistics product, with change notification and
 * IDataErrorInfo validation. The constructor copies names, quantity, SKU, remark, URL and, when
 * present, the declared value. Setters raise PropertyChanged only on a real change. Validation
 * requires a non-blank English name, a count of at least 1 and a unit price above 0. Error joins
 * whichever of these checks fail, one per line.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.EcExpress
{
    /// <summary>
    /// 海关申报品：由订单商品生成，可在下单窗口中修改。
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// 默认的单位
        /// </summary>
        string _unit = "EA";

        /// <summary>
        /// Properties are assigned before any handler can subscribe, so construction raises no
        /// observable events.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            EnName = product.TradeNameEn;
            CnName = product.TradeNameCn;
            Count = product.Quantity;
            SKU = product.SkuCode;
            // Without a declared value, Amount keeps its default of 0. The Amount rule reports
            // that as an error until a price is entered.
            if (product.DeclareValue.HasValue)
            {
                Amount = product.DeclareValue.Value;
            }
            Remark = product.Remark;
            HScode = product.SkuCode;
            ProductUrl = product.ProductUrl;
        }

        /// <summary>
        /// Backing delegate for PropertyChanged, excluded from formatter serialization so handlers
        /// are not serialized with the product.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 单位代码
        /// </summary>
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

        /// <summary>
        /// 商品链接
        /// </summary>
        public string ProductUrl { get; private set; }

        string sku;
        /// <summary>
        /// 产品sku
        /// </summary>
        public string SKU
        {
            get { return sku; }
            set
            {
                if (sku != value)
                {
                    sku = value;
                    OnPropertyChanged("SKU");
                }
            }
        }

        string _hscode;
        /// <summary>
        /// 海关编码
        /// </summary>
        public string HScode
        {
            get { return _hscode; }
            set
            {
                if (_hscode != value)
                {
                    _hscode = value;
                    OnPropertyChanged("HScode");
                }
            }
        }

        string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        string cnName;
        /// <summary>
        /// 中文名。
        /// </summary>
        public string CnName
        {
            get { return cnName; }
            set
            {
                if (cnName != value)
                {
                    cnName = value;
                    OnPropertyChanged("CnName");
                }
            }
        }

        string _name;
        /// <summary>
        /// 英文名。
        /// </summary>
        public string EnName
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("EnName");
                }
            }
        }

        int _count;
        /// <summary>
        /// 件数
        /// </summary>
        public int Count
        {
            get { return _count; }
            set
            {
                if (_count != value)
                {
                    _count = value;
                    OnPropertyChanged("Count");
                }
            }
        }

        double _amount;
        /// <summary>
        /// 报关单价
        /// </summary>
        public double Amount
        {
            get { return _amount; }
            set
            {
                // Doubles are compared exactly, so any change, however small, raises the Amount
                // notification.
                if (_amount != value)
                {
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
        }

        public string Error
        {
            get
            {
                // Only these three columns are validated. Unit, SKU, HScode, CnName and Remark are
                // never checked.
                var error = new[] { this["EnName"], this["Count"], this["Amount"] };
                // Example: a blank EnName and Count 0 with Amount 5 gives two messages on two
                // lines. A fully valid product gives an empty string.
                return string.Join(Environment.NewLine, error.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Column names not listed here fall through to an empty string, which means no
                // error.
                switch (columnName)
                {
                    case "EnName":
                        if (string.IsNullOrWhiteSpace(EnName)) return "产品英文品名" + Properties.Resources.NotNull;
                        break;
                    case "Count":
                        // Zero or negative counts fail.
                        if (Count < 1) return "产品数量不能小于1";
                        break;
                    case "Amount":
                        if (Amount <= 0) return "产品单价必须大于0";
                        break;
                }
                return string.Empty;
            }
        }
    }
}
