/*
 * Gathers an order's detail in one object: a nullable update time, billing and shipping addresses,
 * customer name, group and email, product lines as MgtOrderItem, status changes as
 * MgtOrderStatusHistory, and the payment method.
 */
using System;

namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// 订单详情
    /// </summary>
    public class MgtOrderInfo
    {
        public DateTime? UpdatedAt { get; set; }

        public MgtOrderAddress BillingAddress { get; set; }

        public MgtOrderAddress ShippingAddress { get; set; }

        public string CustomerName { get; set; }

        public string CustomerGroupName { get; set; }

        public string CustomerEmail { get; set; }

        public MgtOrderItem[] Items { get; set; }

        public MgtOrderStatusHistory[] StatusHistory { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PaymentMethod { get; set; }
    }
}
