/*
 * A Magento order summary: IDs, billing and shipping names, dates, status, store and currency,
 * money totals, and a detail object in Info.
 */
using System;

namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// Magento订单
    /// </summary>
    public class MgtOrder
    {
        public int OrderId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string IncrementId { get; set; }

        public string BillingName { get; set; }

        public string ShippingName { get; set; }

        /// <summary>
        /// Created and updated times are nullable, so either can be missing.
        /// </summary>
        public DateTime? CreatedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }

        public MgtOrderStatus Status { get; set; }

        public string StoreName { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// Each total is a separate double, and nothing in this class computes GrandTotal from
        /// Subtotal and Shipping.
        /// </summary>
        public double Subtotal { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double Shipping { get; set; }

        public double GrandTotal { get; set; }

        public double TotalPaid { get; set; }

        public double TotalRefunded { get; set; }

        /// <summary>
        /// 订单详情
        /// </summary>
        public MgtOrderInfo Info { get; set; }
    }
}
