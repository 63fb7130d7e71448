using System;
using System.Collections.ObjectModel;

namespace JSON.GTA.DHGate.Entity
{
    /// <summary>
    /// 敦煌订单
    /// </summary>
    public class DHOrder
    {
        /// <summary>
        /// 构造订单
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="orderKey">订单号</param>
        public DHOrder(long orderId, string orderKey)
        {
            OrderId = orderId;
            OrderKey = orderKey;
            Receiver = new DHReceiver();
            ContainProducts = new ReadOnlyCollection<DHOrderProduct>(new DHOrderProduct[0]);
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public long OrderId { get; private set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderKey { get; private set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public DHOrderStatus Status { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime? StartedDate { get; set; }

        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime? PayDate { get; set; }

        /// <summary>
        /// 备货期限
        /// </summary>
        public DateTime? ProcessingTime { get; set; }

        /// <summary>
        /// 付款确认时间
        /// </summary>
        public DateTime? PayConfirmDate { get; set; }

        /// <summary>
        /// 买家确认收货时间
        /// </summary>
        public DateTime? BuyerCoDate { get; set; }

        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime? DeliverTime { get; set; }

        /// <summary>
        /// 运输方式
        /// </summary>
        public string ShippingType { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double Shipcost { get; set; }

        /// <summary>
        /// 订单总额
        /// </summary>
        public double TotalPrice { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public double Save { get; set; }

        /// <summary>
        /// 买家ID
        /// </summary>
        public string BuyerId { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public DHReceiver Receiver { get; set; }

        /// <summary>
        /// 订单备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 订单中的产品
        /// </summary>
        public ReadOnlyCollection<DHOrderProduct> ContainProducts { get; set; }
    }
}
