/*
 * Plain data carrier with no logic: order identity, amount, dates and currency, source platform
 * and shop, recipient address and phones, and the detail lines.
 */
using System;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 向分销平台提交的订单（收货地址与订单明细）
    /// </summary>
    public class DRPOrder
    {
        public string OrderNumber { get; set; }

        public decimal TotalAmount { get; set; }

        /// <summary>
        /// Nullable, unlike OrderDate, so an order can be sent without a delivery date.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }

        public DateTime OrderDate { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// 汇率
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// 订单来源平台
        /// </summary>
        public string PlatformType { get; set; }

        /// <summary>
        /// 店铺标识
        /// </summary>
        public string EShopIdentity { get; set; }

        public string CountryCode { get; set; }

        public string StateProvince { get; set; }

        public string City { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string ZipPostalCode { get; set; }

        /// <summary>
        /// Two numbers are carried, MobilePhone and Tel; this type requires neither.
        /// </summary>
        public string MobilePhone { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string Contact { get; set; }

        public string Tel { get; set; }

        /// <summary>
        /// 订单明细
        /// </summary>
        public object SODtls { get; set; }
    }
}
