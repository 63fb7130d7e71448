/*
 * Describes an order's product lines. MgtOrderItem keeps ids, title, SKU, money amounts as doubles
 * and per-stage quantities as ints, with its options as key/value pairs. MgtOrderItemModify pairs
 * one such line with a quantity to invoice, ship or refund.
 */
namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// 订单产品
    /// </summary>
    public class MgtOrderItem
    {
        public int ItemId { get; set; }

        public int ProductId { get; set; }

        public string Title { get; set; }

        public string Sku { get; set; }

        public double Subtotal { get; set; }

        public double TaxAmount { get; set; }

        public double DiscountAmount { get; set; }

        public double Total { get; set; }

        public double Price { get; set; }

        public int QtyToOrdered { get; set; }

        public int QtyToInvoice { get; set; }

        public int QtyToShipped { get; set; }

        public int QtyToRefunded { get; set; }

        /// <summary>
        /// 产品选项（如颜色、尺寸）
        /// </summary>
        public MgtOrderItemOption[] Options { get; set; }
    }

    /// <summary>
    /// 产品选项的名称与值
    /// </summary>
    public class MgtOrderItemOption
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// 开票、发货、退款时要处理的订单产品及其数量
    /// </summary>
    public class MgtOrderItemModify
    {
        public MgtOrderItem Value { get; set; }

        /// <summary>
        /// Count to process for Value; nothing here bounds it by that line's Qty fields.
        /// </summary>
        public int Quantity { get; set; }
    }
}
