/*
 * Holds one declared product line of a shipment as a bindable object. It is built from a
 * LogisticsProduct2, and its setters raise PropertyChanged so bound cells refresh. It also exposes
 * the IDataErrorInfo members that binding validation reads.
 */
using JSON.GTA.Logistics.YunTu.Properties;
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.YunTu
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Handlers are kept in an explicit backing field so the field can carry NonSerialized,
        /// which keeps subscribers out of any serialized copy of the product.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is subscribed. Each setter below
        /// calls it only after the stored value has actually changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Copies the SKU, declared unit weight, declared unit value, quantity and image URI from
        /// the product. It then fills currency USD, unit 件 and origin CN as fixed starting values,
        /// which the public setters can later change.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            StoreCode = product.SkuCode;
            Weight = product.DeclareWeight;
            Amount = product.DeclareValue;
            Count = product.Quantity;
            Currency = CurrencyCode.USD;
            Unit = UnitCode.件;
            SourceArea = "CN";
            ItemImgUrl = product.ImageUri;
        }

        private string _storeCode;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string StoreCode
        {
            get { return _storeCode; }
            set
            {
                if (_storeCode != value)
                {
                    _storeCode = value;
                    OnPropertyChanged("StoreCode");
                }
            }
        }

        private int _count;
        /// <summary>
        /// 申报数量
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

        private double? _weight;
        /// <summary>
        /// 单位重量
        /// </summary>
        public double? Weight
        {
            get { return _weight; }
            set
            {
                // The nullable comparison is lifted: assigning null over null, or 1.5 over 1.5,
                // raises nothing, while changing null to 1.5 raises Weight.
                if (_weight != value)
                {
                    _weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        private double? _amount;
        /// <summary>
        /// 单位申报价格
        /// </summary>
        public double? Amount
        {
            get { return _amount; }
            set
            {
                if (_amount != value)
                {
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
        }

        private UnitCode _unit;
        /// <summary>
        /// 商品单位
        /// </summary>
        public UnitCode Unit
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

        private CurrencyCode _currency;
        /// <summary>
        /// 申报币种
        /// </summary>
        public CurrencyCode Currency
        {
            get { return _currency; }
            set
            {
                if (_currency != value)
                {
                    _currency = value;
                    OnPropertyChanged("Currency");
                }
            }
        }

        private string _sourceArea;
        /// <summary>
        /// 商品原产地
        /// </summary>
        public string SourceArea
        {
            get { return _sourceArea; }
            set
            {
                if (_sourceArea != value)
                {
                    _sourceArea = value;
                    OnPropertyChanged("SourceArea");
                }
            }
        }

        public string Error
        {
            get
            {
                // Joins the non-blank indexer results for the listed columns, one per line. Blank
                // results are dropped first, so no empty lines appear.
                var errors = new[] { this["Name"], this["CnName"] }
                    .Where(e => !string.IsNullOrWhiteSpace(e));
                return string.Join(Environment.NewLine, errors);
            }
        }

        public string this[string columnName]
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Set only by the constructor; the private setter raises no change notification.
        /// </summary>
        public string ItemImgUrl { get; private set; }
    }
}
