/*
 * Carries one refund's total, its shipping share and a creation time, which may be null.
 */
using System;

namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// 退款单
    /// </summary>
    public class MgtOrderCreditmemo
    {
        public double RefundAmount { get; set; }

        public double ShippingRefund { get; set; }

        public DateTime? CreatedAt { get; set; }
    }
}
