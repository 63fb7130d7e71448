/*
 * Represents one declared product line of a shipping order, for editing and validation. The
 * constructor first fills the fixed category list. It then copies names, quantity, weight and
 * value from a LogisticsProduct2, substitutes defaults for a missing weight or value, and fixes
 * the currency, unit and origin. Setters raise PropertyChanged only when the value changes. The
 * IDataErrorInfo indexer validates individual properties, while Error combines only the checks for
 * pick name, count, amount and record item.
 */
using JSON.GTA.Logistics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Linq;
using JSON.GTA.Logistics.GalnoVan.Properties;

namespace JSON.GTA.Logistics.GalnoVan
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Explicit accessors keep subscribers in a private delegate field, so that field can be
        /// marked [NonSerialized] and left out of formatter serialization.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public OrderProduct(LogisticsProduct2 product)
        {
            // Categorys is filled before anything else, while Category itself is left null until
            // the user picks one.
            GetCategorys();
            Name = product.TradeNameCn;
            EName = product.TradeNameEn;
            Count = product.Quantity;
            // A missing declared weight becomes 0.1. A present one is rounded to three decimals,
            // so 0.12345 becomes 0.123.
            Weight = product.DeclareWeight.HasValue ? Math.Round(Convert.ToDouble(product.DeclareWeight.Value), 3) : 0.1;
            // A missing declared value becomes 2. A present one is rounded to ten decimals, which
            // makes a value of 0.01 or less fail the Amount check.
            Amount = product.DeclareValue.HasValue ? Math.Round(Convert.ToDouble(product.DeclareValue.Value), 10) : 2d;
            Currency = CurrencyCode.USD;
            Unit = UnitCode.件;
            SourceArea = "CN";
            // Joins the SKU code and SKU properties with '|'. "A1" and "Red" give "A1|Red"; a null
            // properties value gives "A1|", because string.Join treats null as empty.
            DiNote = string.Join("|", new string[] { product.SkuCode, product.SkuProperties });
            // The SKU code doubles as the pick name, which the indexer requires to be non-blank
            // and at most 30 characters.
            DiPickName = product.SkuCode;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is read into a local before the null test, so a concurrent unsubscribe
            // cannot null it between the test and the call.
            PropertyChangedEventHandler handler = _propertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Not set by the constructor, so it starts null and fails validation until the user fills
        /// it in.
        /// </summary>
        private string _recordItem;
        public string RecordItem
        {
            get
            {
                return _recordItem;
            }
            set
            {
                // Setters in this class assign and notify only on a real change. Repeating the
                // same value raises nothing.
                if (_recordItem != value)
                {
                    _recordItem = value;
                    OnPropertyChanged("RecordItem");
                }
            }
        }

        private List<MyType> _categorys;
        public List<MyType> Categorys
        {
            get
            {
                return _categorys;
            }
            set
            {
                if (_categorys != value)
                {
                    _categorys = value;
                    OnPropertyChanged("Categorys");
                }
            }
        }

        private MyType _category;
        public MyType Category
        {
            get
            {
                return _category;
            }
            set
            {
                if (_category != value)
                {
                    _category = value;
                    OnPropertyChanged("Category");
                }
            }
        }

        /// <summary>
        /// Replaces Categorys with a new list of three fixed choices. PropertyChanged always fires,
        /// because each call creates a new reference.
        /// </summary>
        public void GetCategorys()
        {
            Categorys = new List<MyType> { 
            new MyType("合格","OK"),
            new MyType("破损","BROKEN"),
            new MyType("废次","99")
            };
        }
        private string diNote;
        public string DiNote
        {
            get
            {
                return diNote;
            }
            set
            {
                if (diNote != value)
                {
                    diNote = value;
                    OnPropertyChanged("DiNote");
                }
            }
        }
        private string diPickName;

        public string DiPickName
        {
            get
            {
                return diPickName;
            }
            set
            {
                if (diPickName != value)
                {
                    diPickName = value;
                    OnPropertyChanged("DiPickName");
                }
            }
        }

        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }


        private string _ename;
        public string EName
        {
            get
            {
                return _ename;
            }
            set
            {
                if (_ename != value)
                {
                    _ename = value;
                    OnPropertyChanged("EName");
                }
            }
        }

        private int _count;
        public int Count
        {
            get
            {
                return _count;
            }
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
        public UnitCode Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }

        private double _weight;
        public double Weight
        {
            get
            {
                return _weight;
            }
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
        public double Amount
        {
            get
            {
                return _amount;
            }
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
        public CurrencyCode Currency
        {
            get
            {
                return _currency;
            }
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
        public string SourceArea
        {
            get
            {
                return _sourceArea;
            }
            set
            {
                if (_sourceArea != value)
                {
                    _sourceArea = value;
                    OnPropertyChanged("SourceArea");
                }
            }
        }

        private string _hsCode;
        public string HsCode
        {
            get
            {
                return _hsCode;
            }
            set
            {
                if (_hsCode != value)
                {
                    _hsCode = value;
                    OnPropertyChanged("HsCode");
                }
            }
        }

        /// <summary>
        /// 存在错误
        /// </summary>
        public string Error
        {
            get
            {
                // Only these four names are checked. Messages for EName, Name and HsCode appear
                // only when a binding asks the indexer for those names directly.
                string[] props = new string[] { this["DiPickName"], this["Count"], this["Amount"], this["RecordItem"] };
                return string.Join(Environment.NewLine, props.Where(n => !string.IsNullOrWhiteSpace(n)));
            }
        }


        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "EName":
                        // Required field: a blank value gives ProductEname, and more than 50
                        // characters gives ProductEnameLength.
                        if (string.IsNullOrWhiteSpace(EName))
                        {
                            return Resources.ProductEname;
                        }
                        if (EName.Length > 50)
                        {
                            return Resources.ProductEnameLength;
                        }
                        break;
                    case "Name":
                        // Optional field: only a non-blank name longer than 25 characters is
                        // rejected.
                        if (!string.IsNullOrWhiteSpace(Name))
                        {
                            if (Name.Length > 25)
                            {
                                return Resources.ProductNameLength;
                            }
                        }
                        break;
                    case "DiPickName":
                        // A blank value is rejected with NotNull; otherwise the limit is 30
                        // characters.
                        if (!string.IsNullOrWhiteSpace(DiPickName))
                        {
                            if (DiPickName.Length > 30)
                            {
                                return string.Format(Resources.ContentLength, "商家编码");
                            }
                        }
                        else
                        {
                            return Resources.NotNull;
                        }
                        break;
                    case "Count":

                        // Zero and negative quantities are rejected, so at least 1 is required.
                        if (Count < 1)
                        {
                            return Resources.ProductCount;
                        }
                        break;
                    case "Amount":
                        // Written as a negated comparison, so NaN fails as well. 0.01 itself is
                        // rejected, while 0.02 passes.
                        if (!(Amount > 0.01))
                        {
                            return Resources.ProductAmount;
                        }
                        break;
                    case "HsCode":
                        // Null is allowed, and an empty string passes too because only the length
                        // is checked.
                        if (HsCode != null)
                        {
                            if (HsCode.Length > 10)
                            {
                                return Resources.HsCodeLength;
                            }
                        }
                        break;
                    case "RecordItem":
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(RecordItem))
                            {
                                // Text that fails the pattern and has at most 30 characters stops
                                // here, so "12" or "1a3" returns this message. Text over 30
                                // characters that fails the pattern moves on to the else branch,
                                // where int.Parse throws and the catch answers.
                                if (!Regex.IsMatch(RecordItem, "^[0-9]{3,30}$") && RecordItem.Length <= 30)
                                {
                                    return "格式错误,或者长度不能超过30!";
                                }
                                else
                                {
                                    // Digit strings whose value is 0 to 100 are rejected when they
                                    // are longer than three characters or equal "000". "0050" and
                                    // "000" fail, while "050" and "101" pass. A digit string too
                                    // large for int makes int.Parse throw, and the catch handles
                                    // it.
                                    if (int.Parse(RecordItem) >= 0 && int.Parse(RecordItem) <= 100 && (RecordItem.Length > 3 || RecordItem == "000"))
                                    {
                                        return "格式错误";
                                    }
                                }
                            }
                            else
                            {
                                return "商品记录项不能为空!";
                            }
                        }
                        catch (Exception)
                        {
                            // Parse failures, from overflow or non-digit text, become a message
                            // instead of an exception reaching the binding.
                            return "记录项格式不正确!";
                        }
                        break;
                }
                return string.Empty;
            }
        }
    }
}
