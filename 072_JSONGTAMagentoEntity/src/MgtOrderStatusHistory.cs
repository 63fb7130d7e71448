/*
 * Records one status change of an order: its comment, an optional time, the MgtOrderStatus value
 * and whether the customer was notified.
 */
using System;

namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// 订单状态历史
    /// </summary>
    public class MgtOrderStatusHistory
    {
        public string Comment { get; set; }

        public DateTime? CreatedAt { get; set; }

        public MgtOrderStatus Status { get; set; }

        public bool IsCustomerNotified { get; set; }
    }
}
