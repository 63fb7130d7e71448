/*
 * One declared item built from a LogisticsProduct2, with change notification on each field. Amount
 * is the line total, piece count and names are copied, and weight is set only when it is positive,
 * so a null weight marks an item with no declared weight. Helper sends these fields for each item
 * and sums amount and weight.
 */
using System.ComponentModel;

namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// 申报品：由订单中的一个商品生成
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged
    {
        [System.NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private string _invoiceTitle;
        private string _sku;
        private string _skuCode;
        private double? _invoiceAmount;
        private int _invoicePcs;
        /// <summary>
        /// Stays null when the product has no positive declared weight; the request builder then
        /// counts it as 0, but Submit's total becomes null.
        /// </summary>
        private double? _invoiceWeight;

        /// <summary>
        /// A zero or negative DeclareValue gives amount 0. For example, DeclareValue 2.5 with
        /// Quantity 4 gives 10.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            // 申报价值为整行的价值：单个申报价值乘以数量
            if (product.DeclareValue > 0)
                InvoiceAmount = product.DeclareValue * product.Quantity;
            else
                InvoiceAmount = 0;
            InvoicePcs = product.Quantity;
            InvoiceTitle = product.TradeNameEn;
            // Weight is copied per unit and not multiplied by Quantity, unlike the amount: 0.3
            // with Quantity 4 stays 0.3.
            if (product.DeclareWeight > 0)
                InvoiceWeight = product.DeclareWeight;
            Sku = product.TradeNameCn;
            SkuCode = product.SkuCode;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 英文申报名
        /// </summary>
        public string InvoiceTitle
        {
            get { return _invoiceTitle; }
            set { if (_invoiceTitle != value) { _invoiceTitle = value; OnPropertyChanged("InvoiceTitle"); } }
        }

        /// <summary>
        /// 中文申报名
        /// </summary>
        public string Sku
        {
            get { return _sku; }
            set { if (_sku != value) { _sku = value; OnPropertyChanged("Sku"); } }
        }

        /// <summary>
        /// 配货信息
        /// </summary>
        public string SkuCode
        {
            get { return _skuCode; }
            set { if (_skuCode != value) { _skuCode = value; OnPropertyChanged("SkuCode"); } }
        }

        /// <summary>
        /// 申报价值
        /// </summary>
        public double? InvoiceAmount
        {
            get { return _invoiceAmount; }
            set { if (_invoiceAmount != value) { _invoiceAmount = value; OnPropertyChanged("InvoiceAmount"); } }
        }

        /// <summary>
        /// 申报数量
        /// </summary>
        public int InvoicePcs
        {
            get { return _invoicePcs; }
            set { if (_invoicePcs != value) { _invoicePcs = value; OnPropertyChanged("InvoicePcs"); } }
        }

        /// <summary>
        /// 申报重量
        /// </summary>
        public double? InvoiceWeight
        {
            get { return _invoiceWeight; }
            set { if (_invoiceWeight != value) { _invoiceWeight = value; OnPropertyChanged("InvoiceWeight"); } }
        }
    }
}
