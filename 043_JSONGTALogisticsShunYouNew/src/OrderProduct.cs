/*
 * View model for one customs declaration line of an order, built from a LogisticsProduct2 and
 * bound for editing. Each settable property raises PropertyChanged only when its value actually
 * changes. IDataErrorInfo lets the binding layer show validation messages per property, and Error
 * gives them as a summary. Units supplies the fixed list of unit choices that a view can offer
 * next to the chosen Unit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.Logistics.ShunYouNew.Properties;
namespace JSON.GTA.Logistics.ShunYouNew
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Ampersands in the two names and the SKU become spaces, so those three source strings
        /// must be non-null because Replace is called on them. A missing declared weight or value
        /// defaults to 1, the currency to USD, the unit to the piece option and the origin to CN.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            EnName = product.TradeNameEn.Replace("&", " ");
            CnName = product.TradeNameCn.Replace("&", " ");
            StoreCode = product.SkuCode.Replace("&", " ");
            Weight = product.DeclareWeight ?? 1;
            Amount = product.DeclareValue ?? 1;
            Count = product.Quantity;
            Currency = CurrencyCode.USD;
            Unit = new MyTypes(){Name = "件", Value = "PCE"};
            SourceArea = "CN";
            ItemImgUrl = product.ImageUri;
        }
        /// <summary>
        /// Backing store for PropertyChanged subscribers, added and removed through the explicit
        /// accessors below.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name, and does nothing when no handler is
        /// attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        //英文品名
        private string _enName;
        /// <summary>
        /// 英文品名
        /// </summary>
        public string EnName
        {
            get { return _enName; }
            set
            {
                // Because the setter compares first, assigning the same value again raises no
                // notification; every setter below follows this pattern.
                if (_enName != value)
                {
                    _enName = value;
                    OnPropertyChanged("EnName");
                }
            }
        }

        //中文品名
        private string _cnName;
        /// <summary>
        /// 中文品名
        /// </summary>
        public string CnName
        {
            get { return _cnName; }
            set
            {
                if (_cnName != value)
                {
                    _cnName = value;
                    OnPropertyChanged("CnName");
                }
            }
        }

        //商家sku货号
        private string _storeCode;
        /// <summary>
        /// 商家sku货号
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

        //产品数量
        private int _count;
        /// <summary>
        /// 产品数量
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

        //单个货物重量
        private double? _weight;
        /// <summary>
        /// 单个货物重量
        /// </summary>
        public double? Weight
        {
            get { return _weight; }
            set
            {
                // The comparison is on double?, so changing between null and 0 counts as a change
                // and notifies.
                if (_weight != value)
                {
                    _weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        //单个货物价格
        private double? _amount;
        /// <summary>
        /// 单个货物价格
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
        //海关备案信息
        private string _goodsMation;
        /// <summary>
        /// 海关备案信息
        /// </summary>
        public string GoodsMation
        {
            get { return _goodsMation; }
            set
            {
                if (_goodsMation != value)
                {
                    _goodsMation = value;
                    OnPropertyChanged("GoodsMation");
                }
            }
        }

        private MyTypes _unit;
        public MyTypes Unit
        {
            get { return _unit; }
            set
            {
                // This is a reference comparison, because MyTypes does not override equality: a
                // different instance with the same Name and Value still counts as a change.
                if (_unit != value)
                {
                    _unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }

        /// <summary>
        /// Each read builds a new list of new instances, so a Unit chosen from one read is not
        /// reference-equal to the matching item of the next read, nor to the instance the
        /// constructor sets.
        /// </summary>
        public List<MyTypes> Units
        {
            get { return GetUnits(); }
        }

        /// <summary>
        /// Three fixed options: MTR, PCE and SET, each with its Chinese display name.
        /// </summary>
        public List<MyTypes> GetUnits()
        {
            return new List<MyTypes>() 
                        { 
                            new MyTypes(){ Name = "米", Value="MTR"},
                            new MyTypes(){ Name = "件", Value="PCE"},
                            new MyTypes(){ Name = "套", Value="SET"}
                         };
        }

        //申报价格，非中国地区提供币种，需要和申报价格保持一致。
        private CurrencyCode _currency;
        /// <summary>
        /// 申报价格，非中国地区提供币种，需要和申报价格保持一致。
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

        //源产地二字码
        private string _sourceArea;
        /// <summary>
        /// 源产地二字码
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
        /// Joins the indexer messages for EnName, CnName, Weight and Count with newlines and skips
        /// blank ones; an empty string means no error. Example: a blank English name together with
        /// Count 0 gives two lines.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new[]
                {
                    this["EnName"],
                    this["CnName"],
                    this["Weight"],
                    this["Count"]
                };

                return string.Join(System.Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Per-property validation used by bindings; any name not listed returns an empty string,
        /// which means valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "EnName":
                        if (string.IsNullOrWhiteSpace(this.EnName))
                            return string.Format(Resources.NotNull, "英文品名");
                        break;
                    case "Weight":
                        // A weight of null or exactly 0 is rejected.
                        if (this.Weight == null || this.Weight == 0)
                            return string.Format(Resources.NotNull, "报关重量");
                        break;
                    case "Count":
                        // A Count of 0, as copied from Quantity by the constructor, gets a fixed
                        // message.
                        if (this.Count == 0)
                            return "产品数量必须大于0";
                        break;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Image URI copied from the source product; only the constructor sets it, and it raises no
        /// change notification.
        /// </summary>
        public string ItemImgUrl { get; private set; }
    }
}
