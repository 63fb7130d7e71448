using System;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// Wish发货单：同一收件人的若干订单，作为一个包裹发货
    /// </summary>
    public class WishInvoice
    {
        /// <summary>
        /// 构造发货单，收件人为空
        /// </summary>
        public WishInvoice()
        {
            Receiver = new WishReceiver();
        }

        /// <summary>
        /// 发货单内码
        /// </summary>
        public long InvoiceSeqID { get; set; }

        /// <summary>
        /// 店铺内码
        /// </summary>
        public int ShopSeqID { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 包裹号
        /// </summary>
        public string PackageID { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public WishReceiver Receiver { get; set; }

        /// <summary>
        /// 本地处理状态
        /// </summary>
        public WishOrderLocalStatus LocalStatus { get; set; }

        /// <summary>
        /// 发货单标记
        /// </summary>
        public MarkCollection Marks { get; set; }

        /// <summary>
        /// 本地最后更新时间
        /// </summary>
        public DateTime LocalUpdateTime { get; set; }

        /// <summary>
        /// 地址是否一致
        /// </summary>
        public AddressIsConsistentEunm AddressIsConsistent { get; set; }

        /// <summary>
        /// 物流是否一致
        /// </summary>
        public AddressIsConsistentEunm ShippingIsConsistent { get; set; }

        /// <summary>
        /// 物流供应商
        /// </summary>
        public string ShippingProvider { get; set; }

        /// <summary>
        /// 跟踪号
        /// </summary>
        public string TrackingNumber { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double Shipping { get; set; }

        /// <summary>
        /// 运费成本
        /// </summary>
        public double ShippingCost { get; set; }

        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime? ShippingDate { get; set; }

        /// <summary>
        /// 发货备注
        /// </summary>
        public string ShipNote { get; set; }

        /// <summary>
        /// 包裹重量
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// 发货错误信息
        /// </summary>
        public string ShippingError { get; set; }

        /// <summary>
        /// 发货状态
        /// </summary>
        public WishShippingStatus ShippingStatus { get; set; }

        /// <summary>
        /// 本地备注
        /// </summary>
        public string LocalRemark { get; set; }

        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompany { get; set; }

        /// <summary>
        /// 发件人证件号
        /// </summary>
        public string PostAccountId { get; set; }

        /// <summary>
        /// 发件人姓名
        /// </summary>
        public string PostAccountName { get; set; }

        /// <summary>
        /// 发件人地址
        /// </summary>
        public string PostAccountAddress { get; set; }

        /// <summary>
        /// 退件营业网点
        /// </summary>
        public string ReturnPostOffice { get; set; }

        /// <summary>
        /// 发货单中的订单
        /// </summary>
        public WishOrder[] OrderList { get; set; }
    }
}
