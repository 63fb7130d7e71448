/*
 * Holds one item in a package: what the item is, how many there are at what price, and the
 * per-item customs values used when the package is declared.
 */
namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 包裹中的一个商品
    /// </summary>
    public class LogisticsProduct2
    {
        /// <summary>
        /// 商品所属的平台订单号
        /// </summary>
        public string OrderId { get; set; }

        public string ProductId { get; set; }

        public string Title { get; set; }

        public string SkuCode { get; set; }

        /// <summary>
        /// SKU属性文本
        /// </summary>
        public string SkuProperties { get; set; }

        public int Quantity { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// Price of a single unit; multiply by Quantity for the line total.
        /// </summary>
        public double UnitPrice { get; set; }

        /// <summary>
        /// 单个申报价值
        /// </summary>
        public double? DeclareValue { get; set; }

        /// <summary>
        /// 单个申报重量
        /// </summary>
        public double? DeclareWeight { get; set; }

        public string TradeNameEn { get; set; }

        public string TradeNameCn { get; set; }

        public string ImageUri { get; set; }

        public string ProductUrl { get; set; }

        public string Remark { get; set; }
    }
}
