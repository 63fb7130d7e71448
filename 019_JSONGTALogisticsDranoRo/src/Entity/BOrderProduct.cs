/*
 * Holds one product line of a logistics order as an object that can be bound to a view and checks
 * its own data. The constructor copies fields from a LogisticsProduct2, turns a missing declared
 * weight or value into zero, and picks the first entry of a fixed currency list as the default
 * unit. Each setter writes its backing field and raises PropertyChanged only when the new value
 * differs, so bound views refresh only on real changes. Validation runs through the IDataErrorInfo
 * indexer, with one rule per column, and Error gathers those messages into one newline-separated
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DranoRo;
using System.Windows.Documents;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.DranoRo.Entity
{
    public class BOrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// 新建产品
        /// </summary>
        /// <param name="logisticsProduct">接口类</param>
        public BOrderProduct(LogisticsProduct2 logisticsProduct)
        {
            ProductID = logisticsProduct.ProductId;
            ProductName = logisticsProduct.Title;
            PkgCnName = logisticsProduct.TradeNameCn;
            PkgEnName = logisticsProduct.TradeNameEn;
            Num = logisticsProduct.Quantity;
            ItemCode = logisticsProduct.SkuCode;
            // SkuProperties feeds both Distribution and Property, so the two start equal and are
            // edited separately afterwards.
            Distribution = logisticsProduct.SkuProperties;
            Property = logisticsProduct.SkuProperties;
            // A missing declared weight becomes 0 rather than staying null; the declared value
            // below is handled the same way and cast to double for UnitPrice.
            Weight = logisticsProduct.DeclareWeight.HasValue ? logisticsProduct.DeclareWeight : 0d; 
            ProductUrl = logisticsProduct.ImageUri;
            if(logisticsProduct.DeclareValue.HasValue)
                UnitPrice=(Double)logisticsProduct.DeclareValue;
            else
                UnitPrice = 0d;
            // Uints has no initializer, so inside the constructor it is still null and the list
            // from GetCurrency is always assigned here; Unit then takes its first entry, the USD
            // one.
            if (Uints == null)
                Uints = GetCurrency();
            Unit = Uints[0];
        }

        /// <summary>
        /// Builds a new list on each call, pairing a Chinese display name with a currency code; the
        /// list order decides which currency the constructor picks as the default.
        /// </summary>
        private List<BPostType> GetCurrency()
        {
            return
                 (new List<BPostType>() {  
                                new BPostType("美元","USD"),
                new BPostType("法郎","FRF"),
                new BPostType("英镑","GBP"),
                new BPostType("人民币","RMB"),
                new BPostType("港币","HKD"),
                new BPostType("日币","JPY"),
                new BPostType("欧元","EUR"),
                new BPostType("澳元","AUD") });
        }
        /// <summary>
        /// 支持币种
        /// </summary>
        public List<BPostType> Uints
        {
            get;
            set;
        }
        private BPostType _uint;
        /// <summary>
        /// 币种
        /// </summary>
        public BPostType Unit
        {
            get { return _uint; }
            set
            {
                // Compares by reference, not by Name or Value, so assigning a different BPostType
                // instance with the same code still raises the notification.
                if (!ReferenceEquals(_uint, value))
                {
                    _uint = value;
                    OnPropertyChanged("Unit");
                }
            }
        }
        private string _distribution;
        /// <summary>
        /// 配货信息
        /// </summary>
        public string Distribution
        {
            get { return _distribution; }
            set
            {
                // String comparison here is by content, so assigning an equal string raises
                // nothing; the same compare-then-notify pattern repeats in every setter of this
                // class.
                if (_distribution != value)
                {
                    _distribution = value;
                    OnPropertyChanged("Distribution");
                }
            }
        }

        /// <summary>
        ///规格属性
        /// </summary>
        private string _property;
        public string Property
        {
            get
            {
                return _property;
            }
            set
            {
                if (_property != value)
                {
                    _property = value;
                    OnPropertyChanged("Property");
                }
            }
        }

        /// <summary>
        /// 重量
        /// </summary>
        private Double? _weight;
        public Double? Weight
        {
            get { return _weight; }
            set
            {
                // Nullable comparison treats null and 0 as different, so switching between them
                // raises a notification.
                if (_weight != value)
                {
                    _weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }
        private string _productID;
        /// <summary>
        /// 商品ID
        /// </summary>
        public string ProductID
        {
            get { return _productID; }
            set
            {
                if (_productID != value)
                {
                    _productID = value;
                    OnPropertyChanged("ProductID");
                }
            }
        }
        private string _productName;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set
            {
                if (_productName != value)
                {
                    _productName = value;

                    OnPropertyChanged("ProductName");
                }
            }
        }

        private string _productUrl;
        /// <summary>
        /// 商品链接
        /// </summary>
        public string ProductUrl
        {
            get { return _productUrl; }
            set
            {
                if (_productUrl != value)
                {
                    _productUrl = value;

                    OnPropertyChanged("ProductUrl");
                }
            }
        }

        private string _itemCode;
        public string ItemCode
        {
            get { return _itemCode; }
            set
            {
                if (_itemCode != value)
                {
                    _itemCode = value;

                    OnPropertyChanged("ItemCode");
                }
            }
        }
        /// <summary>
        /// The handlers live in an explicit field so that it can carry NonSerialized, which keeps
        /// subscribers out of formatter-based serialization of the object; the event accessors only
        /// add to and remove from this field.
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
            // With no subscribers the field is null and the call is skipped; nothing has
            // subscribed during construction, so the constructor's assignments raise no events.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _pkgEnName;
        /// <summary>
        /// 商品英文名称
        /// </summary>
        public string PkgEnName
        {
            get { return _pkgEnName; }
            set
            {
                if (_pkgEnName != value)
                {
                    _pkgEnName = value;
                    OnPropertyChanged("PkgEnName");
                }
            }
        }

        private string _pkgCnName;
        /// <summary>
        /// 商品中文名称
        /// </summary>
        public string PkgCnName
        {
            get { return _pkgCnName; }
            set
            {
                if (_pkgCnName != value)
                {
                    _pkgCnName = value;
                    OnPropertyChanged("PkgCnName");
                }
            }
        }

        private int _num;
        /// <summary>
        /// 商品数量
        /// </summary>
        public int Num
        {
            get { return _num; }
            set
            {
                if (_num != value)
                {
                    _num = value;
                    OnPropertyChanged("Num");
                }
            }
        }
        private double? unitPrice;
        /// <summary>
        /// 单价
        /// </summary>
        public double? UnitPrice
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
        private string _haikwanCode;
        /// <summary>
        /// 海关编号
        /// </summary>
        public string HaikwanCode
        {
            get { return _haikwanCode; }
            set
            {
                if (_haikwanCode != value)
                {
                    _haikwanCode = value;
                    OnPropertyChanged("HaikwanCode");
                }
            }
        }

        public string Error
        {
            get
            {
                // Only these seven columns are checked; ProductID, ProductName, ProductUrl,
                // Property, Weight and Unit have no rules and never add a message.
                var errorMessages = new[] {
                this["PkgEnName"],
                this["PkgCnName"],
                this["Num"],
                this["UnitPrice"],
                this["HaikwanCode"],
                this["Distribution"],
                this["ItemCode"],
                };

                // Blank results are dropped and the rest are joined with newlines, so a fully
                // valid product yields an empty string; for example, an empty PkgEnName together
                // with Num 0 gives two lines.
                return string.Join(Environment.NewLine, errorMessages.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns the message of the first failing rule for the named column, or an empty string
        /// when the column passes or the name has no case.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "PkgEnName":
                        if (string.IsNullOrWhiteSpace(PkgEnName))
                            return "英文品名不能为空";
                        // Length limits use the byte count from StringUtility.CountByteNumber
                        // rather than the character count, and are checked only after the blank
                        // test has passed.
                        if (StringUtility.CountByteNumber(PkgEnName) > 200)
                            return "英文品名不能超过200个字节";
                        break;
                    case "PkgCnName":
                        if (string.IsNullOrWhiteSpace(PkgCnName))
                            return "中文品名不能为空";
                        if (StringUtility.CountByteNumber(PkgCnName) > 200)
                            return "中文品名不能超过200个字节";
                        break;
                    case "Num":
                        // The valid range is 1 through 999999; for example, 0 and 1000000 both
                        // fail.
                        if (Num <= 0 || Num >= 1000000)
                            return "数量必须大于0并且小于1000000";
                        break;
                    case "UnitPrice":
                        // A null UnitPrice makes this nullable comparison false, so only a price
                        // set to zero or below fails; the constructor turns a missing declared
                        // value into 0, and that value fails here.
                        if (UnitPrice <= 0)
                            return "单价必须大于零";
                        break;
                    case "HaikwanCode":
                        // The constructor never sets HaikwanCode, and it has no blank check, only
                        // a 20-byte ceiling.
                        if (StringUtility.CountByteNumber(HaikwanCode) > 20)
                            return "海关编号不能超过20个字节";
                        break;
                    case "Distribution":
                        if (StringUtility.CountByteNumber(Distribution) > 100)
                            return "配货信息不能超过100个字节!";
                        break;
                    case "ItemCode":
                        if (StringUtility.CountByteNumber(ItemCode) > 50)
                            return "SKU不能超过50个字节";
                        break;

                }
                return string.Empty;
            }
        }
    }
}
