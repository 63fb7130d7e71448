/*
 * One customs-declaration product line that can be bound in the UI. Its fields are copied from a
 * LogisticsProduct2, and each setter raises PropertyChanged only when the value actually changes.
 * IDataErrorInfo validation reports per-column messages for the English name, count and unit
 * price, and Error joins all current messages for whole-object checks.
 */
using JSON.GTA.Logistics.EShun.Properties;
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.EShun
{
    /// <summary>
    /// 海关申报的产品
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The event uses explicit accessors so that its backing delegate is an ordinary field that
        /// can carry NonSerialized.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged += value; }
            remove { this._propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Plain auto-property; changing it raises no notification.
        /// </summary>
        public string ProId { get; set; }

        private string sku;
        /// <summary>
        /// SKU.size.color
        /// </summary>
        public string SKU { get { return this.sku; } set { if (this.sku != value) { this.sku = value; this.OnPropertyChanged("SKU"); } } }

        private string cnName;  //产品名称中文
        public string CnName { get { return this.cnName; } set { if (this.cnName != value) { this.cnName = value; this.OnPropertyChanged("CnName"); } } }

        private string _name; //产品名称
        public string EnName { get { return this._name; } set { if (this._name != value) { this._name = value; this.OnPropertyChanged("EnName"); } } }

        private int _count; //数量
        public int Count
        {
            get { return this._count; }
            set
            {
                if (this._count != value)
                {
                    this._count = value;
                    this.OnPropertyChanged("Count");
                }
            }
        }

        private string _imageUrl;  //图片URL
        public string ImageUrl { get { return this._imageUrl; } set { if (this._imageUrl != value) { this._imageUrl = value; this.OnPropertyChanged("ImageUrl"); } } }

        private double _amount; //价格
        public double Amount { get { return this._amount; } set { if (this._amount != value) { this._amount = value; this.OnPropertyChanged("Amount"); } } }//单价金额

        /// <summary>
        /// A missing DeclareValue leaves Amount at 0, which the Amount validation then reports as
        /// an error.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            this.EnName = product.TradeNameEn;
            this.CnName = product.TradeNameCn;
            this.Count = product.Quantity;
            this.SKU = product.SkuCode;
            if (product.DeclareValue.HasValue)
                this.Amount = product.DeclareValue.Value;
            this.ProId = product.ProductId;
            this.ImageUrl = product.ImageUri;
        }

        public string Error
        {
            get
            {
                // Only these three columns are validated. Their messages are joined with newlines
                // and blank ones are skipped, so a valid product yields an empty string.
                var items = new[] { this["EnName"], this["Count"], this["Amount"] };
                var result = string.Join(Environment.NewLine, items.Where(e => !string.IsNullOrWhiteSpace(e)));
                return result;
            }
        }

        /// <summary>
        /// Per-column validation used by bindings. A valid value or an unvalidated column name
        /// returns an empty string.
        /// </summary>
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
                        if (this.Count < 1)
                            return "产品数量不能小于1";
                        break;
                    case "Amount":
                        // Zero is rejected along with negative prices.
                        if (this.Amount <= 0)
                            return "产品单价不能小于0";
                        break;
                }
                return string.Empty; 
            }
        }
    }
}
