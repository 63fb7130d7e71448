/*
 * Represents one customs product line, copied from a LogisticsProduct2 and then edited through
 * data bindings. The constructor fills the names, SKU, declared weight and value, and quantity. It
 * also sets defaults for currency, unit and origin. Each setter raises PropertyChanged only when
 * the value changes. The IDataErrorInfo indexer checks the English name, weight and quantity, and
 * Error gathers their messages into one string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

namespace JSON.GTA.Logistics.DBang
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        #region INotifyPropertyChanged 成员

        /// <summary>
        /// NonSerialized keeps subscribed handlers out of binary serialization.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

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

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        public OrderProduct(LogisticsProduct2 product)
        {
            // Any '&' in the English name, Chinese name and SKU becomes a space. All three must be
            // non-null, or Replace throws.
            this.EnName = product.TradeNameEn.Replace('&', ' ');
            this.CnName = product.TradeNameCn.Replace('&', ' ');
            this.StoreCode =product.SkuCode.Replace('&', ' ');
            // A missing declared weight or value defaults to 1. A product with neither is declared
            // as weight 1 and value 1, so it passes the weight check.
            this.Weight = product.DeclareWeight == null ? 1 : product.DeclareWeight;
            this.Amount = product.DeclareValue == null ? 1 : product.DeclareValue;
            this.Count = product.Quantity;
            // A new line always starts with USD as currency and "CN" as origin, and both can be
            // changed later through their setters.
            this.Currency = CurrencyCode.USD;
            // This default pairs "件" with "PCE", as the list from GetUnits does.
            Unit = new MyTypes() { Name = "件", Value = "PCE" };
            SourceArea = "CN";
            ItemImgUrl = product.ImageUri;
        }
        #region 属性
        private string _enName;
        public string EnName
        {
            get { return this._enName; }
            set
            {
                if (_enName != value)
                {
                    _enName = value;
                    OnPropertyChanged("EnName");
                }
            }
        }
        private string _cnName;

        public string CnName
        {
            get { return _cnName; }
            set { if (_cnName != value) { _cnName = value; OnPropertyChanged("CnName"); } }
        }

        private string _storeCode;
        public string StoreCode
        {
            get { return this._storeCode; }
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
        public int Count
        {
            get { return this._count; }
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

        public double? Weight
        {
            get { return _weight; }
            set
            {
                // This is a nullable comparison: null to null is no change, but null to 0 is a
                // change.
                if (_weight != value)
                {
                    _weight = value; OnPropertyChanged("Weight");
                }
            }
        }
        private double? _amount;

        public double? Amount
        {
            get { return _amount; }
            set { if (_amount != value) { _amount = value; OnPropertyChanged("Amount"); } }
        }
        private string _goodsMation;
        public string GoodsMation
        {
            get { return this._goodsMation; }
            set
            {
                if (_goodsMation != value)
                {
                    _goodsMation = value;
                    this.OnPropertyChanged("GoodsMation");
                }
            }
        }
        private MyTypes _unit;

        public MyTypes Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                // The unit is compared by reference. Picking an item from a fresh Units list
                // counts as a change even when its name and value match.
                if (this._unit != value)
                {
                    this._unit = value;
                    this.OnPropertyChanged("Unit");
                }

            }
        }
        private List<MyTypes> _units;

        /// <summary>
        /// Each read builds a new list, so its items are never the same objects as those of an
        /// earlier read or the default Unit.
        /// </summary>
        public List<MyTypes> Units
        {
            get
            {
                return GetUnits();
            }
        }
        public List<MyTypes> GetUnits()
        {
            // Offers three unit choices: metre, piece and set, with codes MTR, PCE and SET.
            return new List<MyTypes>() { new MyTypes() { Name = "米", Value = "MTR" }, new MyTypes() { Name = "件", Value = "PCE" }, new MyTypes() { Name = "套", Value = "SET" } };
        }

        private CurrencyCode _currency;
        public CurrencyCode Currency
        {
            get { return this._currency; }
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
            get { return this._sourceArea; }
            set
            {
                if (_sourceArea != value)
                {
                    _sourceArea = value;
                    OnPropertyChanged("SourceArea");
                }
            }
        }
        #endregion
        public string Error
        {
            get
            {
                // Non-blank messages from the listed properties are joined with newlines. An empty
                // result means the product passes.
                return string.Join(Environment.NewLine, new[] { this["EnName"], this["CnName"], this["Weight"], this["Count"] }.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// EnName must be non-blank, Weight must be neither null nor 0, and Count must not be 0.
        /// The first two messages name the field through the NotNull format. Any other property
        /// name returns an empty string. For example, Weight 0.5 with Count 0 gives only the count
        /// message.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "EnName": return string.IsNullOrWhiteSpace(this.EnName) ? string.Format(Properties.Resources.NotNull, "英文品名") : string.Empty;
                    case "Weight": return (this.Weight == null || this.Weight == 0) ? string.Format(Properties.Resources.NotNull, "报关重量") : String.Empty;
                    case "Count": return this.Count == 0 ? "产品数量必须大于0" : String.Empty;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Only the constructor sets this, from the product's ImageUri.
        /// </summary>
        public string ItemImgUrl { get; private set; }
    }
}
