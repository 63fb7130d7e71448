/*
 * Holds the user's customs-declaration settings and applies them to items being declared: it
 * scales and caps value and weight, caps quantities and fills trade-name templates. GetInstance
 * lazily loads one shared instance from an XML file beside the entry assembly. SetInstance
 * validates a replacement, writes it to that file and only then swaps it in. The IDataErrorInfo
 * indexer supplies the validation, and Error collects its messages. The generic GetDeclareValue
 * ties the pieces together, using GetProductNum, GetDeclareValue and GetDeclareWeight for the
 * totals and ReplaceList for the names.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JSON.GTA.Entity
{
    [Serializable]
    public class DeclareSetterInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Ways of reading declare information. The private constructor picks Server or Inventory
        /// from the first displayed Wish shop, and the Display names serve as the labels for each
        /// option.
        /// </summary>
        public enum DecalreReadType
        {
            [Display(Name = "库存报关信息")]
            Inventory,
            /// <summary>
            /// 速卖通读取云服务器，Wish读取本地报关信息
            /// </summary>
            [Display(Name = "其它报关信息(速卖通读取云服务器，Wish读取本地报关信息)")]
            Server,
            [Display(Name = "按SKU读取库存报关信息")]
            SKU,
            [Display(Name = "营销报关信息")]
            Yingxiao,
            [Display(Name = "首个库存报关信息")]
            FirstInventory,
            [Display(Name = "库存产品报关信息")]
            StoreProduct
        }
        /// <summary>
        /// Kept apart from the event's default backing field and marked NonSerialized, so
        /// subscribers are not pulled into formatter serialization of this object.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        private string _tradeName;
        private string _tradeNameCN;
        /// <summary>
        /// The caps and the quantity limit are strings, so a blank entry means no limit; they are
        /// parsed each time they are used.
        /// </summary>
        private string _maxDeclareValue;
        /// <summary>
        /// Percentage multipliers written as fractions; the indexer accepts 0.01 to 1 inclusive.
        /// </summary>
        private double _declareValuePer;
        private string _maxDeclareWeight;
        private double _declareWeightPer;
        private string maxProductNumber;
        private DecalreReadType _decalreReadWay = DecalreReadType.Inventory;

        /// <summary>
        /// Lazily created shared instance; GetInstance and SetInstance do no locking.
        /// </summary>
        private static DeclareSetterInfo _instance = null;

        /// <summary>
        /// Sets both percentages to 1, which means no scaling. If a displayed Wish shop exists, a
        /// DeclareSetting text of "Local" selects Server and anything else selects Inventory. Any
        /// exception while reading the setting also falls back to Inventory. With no such shop, the
        /// field initializer's Inventory stays.
        /// </summary>
        private DeclareSetterInfo()
        {
            DeclareValuePer = 1.00;
            DeclareWeightPer = 1.00;
            OnlineShop first = AppContext.AssociatedShops.FirstOrDefault((OnlineShop s) => { return s.IsDisplay && s.ShopType == ShopType.Wish; });
            if (first != null)
            {
                try
                {
                    if (first.Setting.DeclareSetting.ToString() == "Local")
                    {
                        DecalreReadWay = DecalreReadType.Server;
                    }
                    else
                    {
                        DecalreReadWay = DecalreReadType.Inventory;
                    }
                }
                catch
                {
                    DecalreReadWay = DecalreReadType.Inventory;
                }

            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value); }
            remove { _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value); }
        }

        /// <summary>
        /// Raises PropertyChanged only when a subscriber exists. Every setter calls this only after
        /// the value has actually changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string TradeName
        {
            get { return _tradeName; }
            set
            {
                if (_tradeName != value)
                {
                    _tradeName = value;
                    OnPropertyChanged("TradeName");
                }
            }
        }

        public string TradeNameCN
        {
            get { return _tradeNameCN; }
            set
            {
                if (_tradeNameCN != value)
                {
                    _tradeNameCN = value;
                    OnPropertyChanged("TradeNameCN");
                }
            }
        }

        public string MaxDeclareValue
        {
            get
            {
                return _maxDeclareValue;
            }
            set
            {
                if (_maxDeclareValue != value)
                {
                    _maxDeclareValue = value;
                    OnPropertyChanged("MaxDeclareValue");
                }
            }
        }

        public double DeclareValuePer
        {
            get
            {
                return _declareValuePer;
            }
            set
            {
                if (_declareValuePer != value)
                {
                    _declareValuePer = value;
                    OnPropertyChanged("DeclareValuePer");
                }
            }
        }

        public string MaxDeclareWeight
        {
            get
            {
                return _maxDeclareWeight;
            }
            set
            {
                if (_maxDeclareWeight != value)
                {
                    _maxDeclareWeight = value;
                    OnPropertyChanged("MaxDeclareWeight");
                }
            }
        }

        public double DeclareWeightPer
        {
            get
            {
                return _declareWeightPer;
            }
            set
            {
                if (_declareWeightPer != value)
                {
                    _declareWeightPer = value;
                    OnPropertyChanged("DeclareWeightPer");
                }
            }
        }

        public string MaxProductNumber
        {
            get
            {
                return maxProductNumber;
            }

            set
            {
                if (maxProductNumber != value)
                {
                    maxProductNumber = value;
                    OnPropertyChanged("MaxProductNumber");
                }
            }
        }

        public DecalreReadType DecalreReadWay
        {
            get { return _decalreReadWay; }
            set
            {
                if (_decalreReadWay != value)
                {
                    _decalreReadWay = value;
                    OnPropertyChanged("DecalreReadWay");
                }
            }
        }
        /// <summary>
        /// Runs the indexer over the five validated properties and joins the non-blank messages
        /// with newlines. An empty string means all of them passed.
        /// </summary>
        public string Error
        {
            get
            {
                string[] checkeds = new string[]
                {
                    this["MaxDeclareValue"], this["DeclareValuePer"], this["MaxDeclareWeight"],
                    this["DeclareWeightPer"],this["MaxProductNumber"]
                };

                return string.Join(Environment.NewLine, checkeds.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// A blank MaxDeclareValue, MaxDeclareWeight or MaxProductNumber is valid. Otherwise the
        /// first two must parse as doubles above 0, and the last must parse as an int above 0.
        /// Example: a MaxProductNumber of "2.5" fails int parsing and returns the error text.
        /// Unknown column names return an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                double tmp;
                switch (columnName)
                {
                    case "MaxDeclareValue":
                        if (!string.IsNullOrWhiteSpace(MaxDeclareValue))
                        {
                            if (!double.TryParse(MaxDeclareValue, out tmp) || tmp <= 0)
                                return RSEntity.MaxDeclareValueInvalid;
                        }
                        break;
                    case "DeclareValuePer":
                        if (DeclareValuePer < 0.01 || DeclareValuePer > 1)
                            return RSEntity.DeclareValuePerInvalid;
                        break;
                    case "MaxDeclareWeight":
                        if (!string.IsNullOrWhiteSpace(MaxDeclareWeight))
                        {
                            if (!double.TryParse(MaxDeclareWeight, out tmp) || tmp <= 0)
                                return RSEntity.MaxDeclareWeightInvalid;
                        }
                        break;
                    case "DeclareWeightPer":
                        if (DeclareWeightPer < 0.01 || DeclareWeightPer > 1)
                            return RSEntity.DeclareWeightPerInvalid;
                        break;
                    case "MaxProductNumber":
                        int num;
                        if (!string.IsNullOrWhiteSpace(MaxProductNumber))
                        {
                            if (!int.TryParse(MaxProductNumber, out num) || num <= 0)
                                return RSEntity.MaxProductNumberInvalid;
                        }
                        break;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// The first call tries the XML file. If deserialization throws for any reason, a fresh
        /// default instance is built and kept instead, but it is not written back.
        /// </summary>
        public static DeclareSetterInfo GetInstance()
        {
            if (_instance == null)
            {
                try
                {
                    _instance = SerializeHelper.Deserialize<DeclareSetterInfo>(GetConfigFileName(), SerializeType.Xml);
                }
                catch
                {
                    _instance = new DeclareSetterInfo();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Validation runs before the write, and the file is written before the cached instance is
        /// replaced. An exception from either step therefore leaves the previous instance in place.
        /// </summary>
        public static void SetInstance(DeclareSetterInfo info)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            string error = info.Error;
            if (!string.IsNullOrWhiteSpace(error))
                throw new Exception(error);

            SerializeHelper.Serialize<DeclareSetterInfo>(info, GetConfigFileName(), SerializeType.Xml);

            _instance = info;
        }

        /// <summary>
        /// Resolved from the entry assembly's location, not from the working directory.
        /// </summary>
        private static string GetConfigFileName()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"Data\DeclareSetter.xml");
        }
        /// <summary>
        /// Scales by DeclareValuePer, then caps at MaxDeclareValue when that parses and is smaller.
        /// Example: 50 at 0.8 gives 40; with a cap of "30" the result is 30.00. A blank or
        /// unparsable cap leaves 40.
        /// </summary>
        public double GetDeclareValue(double value)
        {
            value *= DeclareValuePer;
            double tmp;
            if (double.TryParse(MaxDeclareValue, out tmp) && tmp < value)
            {
                return Math.Round(tmp, 2);
            }
            return Math.Round(value, 2);
        }
        /// <summary>
        /// Same steps as GetDeclareValue, using DeclareWeightPer and MaxDeclareWeight and rounding
        /// to three decimals instead of two.
        /// </summary>
        public double GetDeclareWeight(double value)
        {
            value *= DeclareWeightPer;
            double tmp;
            if (double.TryParse(MaxDeclareWeight, out tmp) && tmp < value)
            {
                return Math.Round(tmp, 3);
            }
            return Math.Round(value, 3);
        }
        /// <summary>
        /// A null or blank single name yields an empty string.
        /// </summary>
        public string GetTradeName(string tradeName)
        {
            return GetTradeName(new string[] { tradeName });
        }
        /// <summary>
        /// Removes exact duplicates, case included, before dropping null or whitespace entries,
        /// then joins the rest with single spaces. Example: Toy, Toy, blank, Car gives "Toy Car".
        /// </summary>
        public string GetTradeName(IEnumerable<string> tradeNameList)
        {
            return string.Join(" ", tradeNameList.Distinct().Where((string str) => { return !string.IsNullOrWhiteSpace(str); }));
        }
        public string GetTradeNameCN(string tradeNameCN)
        {
            return GetTradeNameCN(new string[] { tradeNameCN });
        }

        public string GetTradeNameCN(IEnumerable<string> tradeNameCNList)
        {
            return string.Join(" ", tradeNameCNList.Distinct().Where((string str) => { return !string.IsNullOrWhiteSpace(str); }));
        }
        /// <summary>
        /// Goes through the private constructor, so the shop lookup runs again before the
        /// initializer overwrites DecalreReadWay. Event subscribers are not copied.
        /// </summary>
        public DeclareSetterInfo Clone()
        {
            return new DeclareSetterInfo()
            {
                MaxDeclareValue = MaxDeclareValue,
                MaxDeclareWeight = MaxDeclareWeight,
                MaxProductNumber = MaxProductNumber,
                TradeName = TradeName,
                TradeNameCN = TradeNameCN,
                DeclareValuePer = DeclareValuePer,
                DeclareWeightPer = DeclareWeightPer,
                DecalreReadWay = DecalreReadWay,
            };
        }

        /// <summary>
        /// Caps num at MaxProductNumber when that parses as a positive int; otherwise num is
        /// returned unchanged. Example: 5 with a limit of "3" gives 3, and 2 gives 2.
        /// </summary>
        private int GetProductNum(int num)
        {
            int maxNum = 0;

            if (!string.IsNullOrWhiteSpace(MaxProductNumber) && int.TryParse(MaxProductNumber, out maxNum))
            {
                if (maxNum > 0)
                {
                    if (maxNum > num) return num;
                    return maxNum;
                }
                return num;
            }
            return num;
        }
        /// <summary>
        /// The totals use capped quantities. Each item's unit value and weight are then multiplied
        /// by the ratio of the adjusted total to the raw total, so their capped-quantity sum
        /// matches the adjusted total up to rounding. Example: items 10 x2 and 20 x1 with
        /// percentage 1 and cap "30" give a total of 40 and a ratio of 0.75, so the unit values
        /// become 7.5 and 15. A zero total keeps the ratio at 1. Items are changed in place, and
        /// the same list is returned.
        /// </summary>
        public List<CalculationDeclare<T>> GetDeclareValue<T>(List<CalculationDeclare<T>> list)
        {
            double totalMoney = list.Sum((l) => { return l.DeclaredValue * GetProductNum(l.Number); });
            double totalWeight = list.Sum((l) => { return l.DeclaredWeight * GetProductNum(l.Number); });

            double mw = GetDeclareWeight(totalWeight);
            double mv = totalMoney == 0 ? 1 : GetDeclareValue(totalMoney) / totalMoney;
            double mt = totalWeight == 0 ? 1 : mw / totalWeight;
            foreach (var obj in list)
            {
                // Built before the item is modified, so the quantity placeholder gets the
                // original, uncapped Number.
                var replaceList = new ReplaceList(obj.CHDeclareName, obj.ENDeclareName, obj.Sku, obj.Number.ToString());
                obj.DeclaredWeight = Math.Round(obj.DeclaredWeight * mt, 3);
                obj.DeclaredValue = Math.Round(obj.DeclaredValue * mv, 2);
                // A blank template keeps the item's existing name. Otherwise the placeholders are
                // filled from that item's original values.
                obj.CHDeclareName = string.IsNullOrWhiteSpace(TradeNameCN) ? obj.CHDeclareName : replaceList.ReplaceString(TradeNameCN);
                obj.ENDeclareName = string.IsNullOrWhiteSpace(TradeName) ? obj.ENDeclareName : replaceList.ReplaceString(TradeName);
                obj.Number = GetProductNum(obj.Number);
            }
            return list;
        }
        /// <summary>
        /// Carries one item through GetDeclareValue&lt;T&gt;. Parameter is never read or changed
        /// there, so callers can use it to map results back.
        /// </summary>
        public class CalculationDeclare<T>
        {
            public double DeclaredValue { get; set; }

            public double DeclaredWeight { get; set; }

            public int Number { get; set; }

            public string CHDeclareName { get; set; }

            public string ENDeclareName { get; set; }

            public string Sku { get; set; }

            public T Parameter { get; set; }
        }

        public class ReplaceList
        {
            public ReplaceList(string cn, string en, string sku, string quantity)
            {
                this.Cn = cn;
                this.En = en;
                this.Sku = sku;
                this.Quantity = quantity;
            }

            /// <summary>
            /// 中文品名
            /// </summary>
            public string Cn { get; set; }

            /// <summary>
            /// 英文品名
            /// </summary>
            public string En { get; set; }

            /// <summary>
            /// 商家编码
            /// </summary>
            public string Sku { get; set; }

            /// <summary>
            /// 数量
            /// </summary>
            public string Quantity { get; set; }

            /// <summary>
            /// 替换对应的列表信息
            /// </summary>
            /// <param name="name">替换前字符串</param>
            /// <returns>替换后的字符串</returns>
            public string ReplaceString(string name)
            {
                // Replacement happens only when both bracket characters are present.
                // String.Replace with a null value removes the placeholder. Example: "[英文品名]
                // x[数量]" with En "Toy" and quantity "2" gives "Toy x2".
                if (!string.IsNullOrEmpty(name) && name.Contains("[") && name.Contains("]"))
                {
                    name = name.Replace("[中文品名]", Cn);
                    name = name.Replace("[英文品名]", En);
                    name = name.Replace("[商家编码]", Sku);
                    name = name.Replace("[数量]", Quantity);
                }
                return name;
            }
        }
    }
}
