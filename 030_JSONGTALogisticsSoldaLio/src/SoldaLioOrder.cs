/*
 * Data types for the logistics module. They cover submitted orders with actual and frozen freight,
 * their customs products, channels, query ranges, pending orders that pair a channel with
 * products, the freight statistics grouping, and a process-wide map of order numbers to AliExpress
 * address ids. None of them holds logic.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.SoldaLio
{
    /// <summary>
    /// 已提交的物流订单（运费统计用）
    /// </summary>
    public class SoldaLioOrder
    {
        public string OrderNo { get; set; }

        /// <summary>
        /// Nullable here, unlike the non-nullable CreateTime on SoldaLioOrderProduct.
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 实际运费
        /// </summary>
        public decimal? ActualFreight { get; set; }

        /// <summary>
        /// 冻结（预估）运费
        /// </summary>
        public decimal? FreezeFreight { get; set; }
    }

    /// <summary>
    /// 物流订单的报关商品
    /// </summary>
    public class SoldaLioOrderProduct
    {
        /// <summary>
        /// Links the product to its order through SoldaLioOrder.OrderNo.
        /// </summary>
        public string OrderNo { get; set; }

        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public string ProductImageUri { get; set; }

        public string Sku { get; set; }

        /// <summary>
        /// SKU属性
        /// </summary>
        public string Properties { get; set; }

        public int Quantity { get; set; }

        public string DeclareNameCn { get; set; }

        public string DeclareNameEn { get; set; }

        /// <summary>
        /// 海关编码
        /// </summary>
        public string CustomsCode { get; set; }

        /// <summary>
        /// 是否带电池
        /// </summary>
        public bool IsBattery { get; set; }

        /// <summary>
        /// 库位
        /// </summary>
        public string Positions { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }
    }

    /// <summary>
    /// 物流渠道；OtherChannelRemark 为渠道要求的速卖通线上发货地址（JSON：senderSellerAddressesList、pickupSellerAddressesList）
    /// </summary>
    public class SoldaLioChannel
    {
        public int ChannelId { get; set; }

        public string ChannelName { get; set; }

        /// <summary>
        /// Kept as a raw string, so it has to be parsed as JSON before its addresses can be
        /// compared.
        /// </summary>
        public string OtherChannelRemark { get; set; }
    }

    /// <summary>
    /// 物流订单查询条件
    /// </summary>
    public class SoldaLioOrderQueryCondition
    {
        /// <summary>
        /// Either bound may be null.
        /// </summary>
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }

    /// <summary>
    /// 待提交的订单：所选渠道与报关商品
    /// </summary>
    public class GtaOrder
    {
        public SoldaLioChannel Channel { get; set; }

        /// <summary>
        /// An ObservableCollection raises CollectionChanged, so a bound view sees products as they
        /// are added or removed.
        /// </summary>
        public ObservableCollection<ProductInfo> ContainProduct { get; set; }
    }

    /// <summary>
    /// 运费统计的方式
    /// </summary>
    public enum DispalyType
    {
        /// <summary>
        /// The implicit values are Year 0, Month 1 and Day 2, so reordering the members changes any
        /// stored or compared number.
        /// </summary>
        Year,
        Month,
        Day
    }

    /// <summary>
    /// SmtAddressIdDic is static and mutable, so every caller in the process shares it, and entries
    /// stay until they are removed. Dictionary is not synchronized, so use from several threads
    /// needs outside locking. A value such as "12-34" means sender address 12 and pickup address
    /// 34.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 订单号与速卖通线上发货地址（“寄件地址Id-揽件地址Id”）
        /// </summary>
        public static Dictionary<string, string> SmtAddressIdDic = new Dictionary<string, string>();
    }
}
