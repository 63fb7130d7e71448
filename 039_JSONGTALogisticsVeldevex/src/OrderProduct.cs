/*
 * Editable customs line for one product, copied from a LogisticsProduct2, that raises change
 * notifications for binding and reports validation through IDataErrorInfo. Every setter except
 * ProId stores and notifies only when the new value differs from the current one, so repeated bulk
 * edits with the same value raise no events. Error gathers the indexer's messages for EnName,
 * Count and Amount; the other properties are never validated.
 */
using System;
using System.Linq;
using System.ComponentModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.Veldevex
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// NonSerialized keeps subscribers out of serialization; the event's explicit accessors add
        /// and remove handlers on this field.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private string sku;
        private string cnName;
        private string _name;
        private int _count;
        private string _imageUrl;
        private string _hsCode;
        private double _amount;

        public OrderProduct(LogisticsProduct2 product)
        {
            this.EnName = product.TradeNameEn;
            this.CnName = product.TradeNameCn;
            this.Count = product.Quantity;
            this.SKU = product.SkuCode;
            // Without a declared value, Amount stays 0, which the indexer reports as an error.
            if (product.DeclareValue.HasValue)
                this.Amount = product.DeclareValue.Value;
            this.ProId = product.ProductId;
            this.ImageUrl = product.ImageUri;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged += value; }
            remove { this._propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reading the delegate into a local first means an unsubscribe during the check can't
            // leave a null to invoke.
            var handler = this._propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// SKU的唯一识别码
        /// </summary>
        public string ProId { get; set; }

        public string SKU
        {
            get { return this.sku; }
            set { if (this.sku != value) { this.sku = value; OnPropertyChanged("SKU"); } }
        }

        public string CnName
        {
            get { return this.cnName; }
            set { if (this.cnName != value) { this.cnName = value; OnPropertyChanged("CnName"); } }
        }

        public string EnName
        {
            get { return this._name; }
            set { if (this._name != value) { this._name = value; OnPropertyChanged("EnName"); } }
        }

        public int Count
        {
            get { return this._count; }
            set { if (this._count != value) { this._count = value; OnPropertyChanged("Count"); } }
        }

        public string ImageUrl
        {
            get { return this._imageUrl; }
            set { if (this._imageUrl != value) { this._imageUrl = value; OnPropertyChanged("ImageUrl"); } }
        }

        public string HsCode
        {
            get { return this._hsCode; }
            set { if (this._hsCode != value) { this._hsCode = value; OnPropertyChanged("HsCode"); } }
        }

        public double Amount
        {
            get { return this._amount; }
            set { if (this._amount != value) { this._amount = value; OnPropertyChanged("Amount"); } }
        }


        public string Error
        {
            get
            {
                // For example, a blank English name with Count 0 gives two messages joined by a
                // newline; a fully valid product gives an empty string.
                string[] validationProperties = { "EnName", "Count", "Amount" };
                var errors =
                     (from e in validationProperties
                      where !string.IsNullOrWhiteSpace(this[e])
                      select this[e]);
                return string.Join(Environment.NewLine, errors);
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "EnName":
                        if (string.IsNullOrWhiteSpace(this.EnName))
                            return "产品英文品名不能为空！";
                        break;
                    case "Count":
                        // Any count below 1 is an error; 1 is the smallest allowed.
                        if (this.Count < 1)
                            return "产品数量不能小于1";
                        break;
                    case "Amount":
                        // Zero counts as an error as well as negative values.
                        if (this.Amount <= 0)
                            return "产品单价不能小于0";
                        break;
                    default:
                        break;
                }
                // An empty string means valid, and it is also returned for any column name not
                // listed.
                return string.Empty;
            }
        }
    }
}
