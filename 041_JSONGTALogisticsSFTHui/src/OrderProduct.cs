/*
 * Holds one customs-declared product line copied from a LogisticsProduct2 and validates it for the
 * view through IDataErrorInfo. The constructor copies the names and quantity, rounds the declared
 * weight and value, falls back to 0.1 and 2 when they are missing, and fixes currency, unit and
 * origin. Each setter raises PropertyChanged only on a real change. Error collects the indexer
 * messages for English name, quantity and unit price, and SFOrder folds these into its own Error.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.SFTHui
{
    /// <summary>
    /// 报关商品（Cargo），由 LogisticsProduct2 填写，按字段校验。
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Declared weight is rounded to 3 decimals, e.g. 0.12345 becomes 0.123, and 0.1 is used
        /// when it is absent; declared value is rounded to 10 decimals, with 2 as the default.
        /// Currency USD, unit 件 and origin CN are set the same way for every product.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            Name = product.TradeNameEn;
            NameCn = product.TradeNameCn;
            Count = product.Quantity;
            Weight = product.DeclareWeight.HasValue ? Math.Round(Convert.ToDouble(product.DeclareWeight.Value), 3) : 0.1;
            Amount = product.DeclareValue.HasValue ? Math.Round(Convert.ToDouble(product.DeclareValue.Value), 10) : 2d;
            Currency = CurrencyCode.USD;
            Unit = UnitCode.件;
            SourceArea = "CN";
        }

        private string _name;

        /// <summary>
        /// 英文品名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string _nameCn;

        /// <summary>
        /// 中文品名
        /// </summary>
        public string NameCn
        {
            get { return _nameCn; }
            set
            {
                if (_nameCn != value)
                {
                    _nameCn = value;
                    OnPropertyChanged("NameCn");
                }
            }
        }

        private int _count;

        /// <summary>
        /// 数量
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

        private UnitCode _unit;

        /// <summary>
        /// 计量单位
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

        /// <summary>
        /// Per-piece weight; the indexer has no rule for it, so zero or negative values pass
        /// validation.
        /// </summary>
        private double _weight;

        /// <summary>
        /// 单件重量
        /// </summary>
        public double Weight
        {
            get { return _weight; }
            set
            {
                if (_weight != value)
                {
                    _weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        private double _amount;

        /// <summary>
        /// 单价
        /// </summary>
        public double Amount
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

        private CurrencyCode _currency;

        /// <summary>
        /// 币种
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
        /// 原产地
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

        /// <summary>
        /// Joins the messages for Name, Count and Amount with newlines and skips blanks; an empty
        /// result means the product is valid.
        /// </summary>
        public string Error
        {
            get
            {
                string[] errors = { this["Name"], this["Count"], this["Amount"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Columns other than Name, Count and Amount always report no error.
                switch (columnName)
                {
                    case "Name":
                        if (string.IsNullOrWhiteSpace(Name))
                            return "英文品名不能为空";
                        break;
                    case "Count":
                        // Count must be at least 1, so 0 and negative counts fail.
                        if (Count < 1)
                            return "数量必须大于0";
                        break;
                    case "Amount":
                        // Amount must be strictly positive, so a unit price of 0 fails.
                        if (Amount <= 0)
                            return "单价必须大于零";
                        break;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The handler list lives in an explicit field so it can carry NonSerialized, which keeps
        /// subscribers out of serialized state; the event forwards add and remove to it.
        /// </summary>
        [NonSerialized]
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
    }
}
