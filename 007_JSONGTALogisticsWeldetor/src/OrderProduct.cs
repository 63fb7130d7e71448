/*
 * Models one customs line for a Weldetor order. The constructor copies the names, quantity,
 * declared unit price, weight and remark from a LogisticsProduct2 and fixes the unit and currency;
 * after that, each setter raises PropertyChanged only on a real change. TotalAmount is computed,
 * so the Count and Amount setters also announce it.
 */
namespace JSON.GTA.Logistics.Weldetor
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// 报关产品：英文品名、中文品名、数量、申报单价、重量、单位、币种和备注
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged
    {
        private string _name;
        private string _cnName;
        private int _count;
        private double _amount;
        private double _weight;
        private ProductUnit _unit;
        private string _currency;
        private string _remark;

        public OrderProduct(LogisticsProduct2 product)
        {
            this.Name = product.TradeNameEn;
            this.CnName = product.TradeNameCn;
            this.Count = product.Quantity;
            // A missing declared value or declared weight becomes 0.
            this.Amount = product.DeclareValue.HasValue ? product.DeclareValue.Value : 0;
            this.Weight = product.DeclareWeight.HasValue ? product.DeclareWeight.Value : 0;
            // Unit and currency are set to PCS and USD whatever the source product holds.
            this.Unit = ProductUnit.PCS;
            this.Currency = "USD";
            this.Remark = product.Remark;
        }

        /// <summary>
        /// The field target keeps the event's delegate field out of serialization.
        /// </summary>
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 英文品名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { if (_name != value) { _name = value; OnPropertyChanged("Name"); } }
        }

        /// <summary>
        /// 中文品名
        /// </summary>
        public string CnName
        {
            get { return _cnName; }
            set { if (_cnName != value) { _cnName = value; OnPropertyChanged("CnName"); } }
        }

        public int Count
        {
            get { return _count; }
            // TotalAmount has no setter of its own, so any change to Count must announce it here;
            // Amount does the same.
            set { if (_count != value) { _count = value; OnPropertyChanged("Count"); OnPropertyChanged("TotalAmount"); } }
        }

        /// <summary>
        /// 申报单价
        /// </summary>
        public double Amount
        {
            get { return _amount; }
            set { if (_amount != value) { _amount = value; OnPropertyChanged("Amount"); OnPropertyChanged("TotalAmount"); } }
        }

        /// <summary>
        /// 单件重量
        /// </summary>
        public double Weight
        {
            get { return _weight; }
            // Per-piece weight; unlike Amount, it raises no TotalAmount notification.
            set { if (_weight != value) { _weight = value; OnPropertyChanged("Weight"); } }
        }

        public ProductUnit Unit
        {
            get { return _unit; }
            set { if (_unit != value) { _unit = value; OnPropertyChanged("Unit"); } }
        }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency
        {
            get { return _currency; }
            set { if (_currency != value) { _currency = value; OnPropertyChanged("Currency"); } }
        }

        /// <summary>
        /// 申报总价（单价 × 数量）
        /// </summary>
        public double TotalAmount
        {
            // Recomputed on each read: Amount 2.5 and Count 4 give 10, and raising Count to 5
            // gives 12.5. Weight takes no part.
            get { return Amount * Count; }
        }

        public string Remark
        {
            get { return _remark; }
            set { if (_remark != value) { _remark = value; OnPropertyChanged("Remark"); } }
        }
    }

    /// <summary>
    /// 商品单位
    /// </summary>
    public enum ProductUnit
    {
        /// <summary>
        /// The only unit, and also the value 0, so a ProductUnit field that was never set reads as
        /// PCS.
        /// </summary>
        [Display(Name = "PCS")]
        PCS = 0,
    }
}
