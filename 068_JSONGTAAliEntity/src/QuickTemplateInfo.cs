/*
 * Holds a quick shipping template: the order filter it applies to, per-shop sender, pick-up and
 * refund address IDs, and online shipping settings such as the logistics service, domestic carrier
 * and battery flags. OrderFilterConditionsMulti combines several filter groups and requires an
 * order to pass every one.
 */
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Entity.Warehouse;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 快捷发货模板：订单筛选条件、适用的店铺地址和线上发货设置
    /// </summary>
    public class QuickTemplateInfo
    {
        public bool IsEnable { get; set; }

        public bool IsEmpty { get; set; }

        /// <summary>
        /// 订单筛选条件（OrderFilterConditions 或 OrderFilterConditionsMulti）
        /// </summary>
        public object OrderFilter { get; set; }

        /// <summary>
        /// 各店铺的发货、揽收、退货地址
        /// </summary>
        public List<ShopAddress> ShopAddressInfo { get; set; }

        public string LogisticsServiceId { get; set; }

        public int Weights { get; set; }

        public string DomesticLogisticsCompany { get; set; }

        public long DomesticLogisticsCompanyId { get; set; }

        public string DomesticTrackingNo { get; set; }

        public WarehouseOrder.UndeliverableDecision IsRefund { get; set; }

        public bool IsPickup { get; set; }

        public bool IsAneroidMarkup { get; set; }

        public bool IsContainsBattery { get; set; }

        public bool IsBreakable { get; set; }

        public bool IsOnlyBattery { get; set; }
    }

    /// <summary>
    /// 一个店铺的发货、揽收、退货地址
    /// </summary>
    public class ShopAddress
    {
        public int ShopId { get; set; }

        /// <summary>
        /// A null ID means no address of that kind is set for the shop.
        /// </summary>
        public long? SenderAddressId { get; set; }

        public long? PickUpAddressId { get; set; }

        public long? RefundAddressId { get; set; }
    }

    /// <summary>
    /// 快捷发货模板的订单筛选条件
    /// </summary>
    public class OrderFilterConditions
    {
        /// <summary>
        /// 订单是否符合条件（没有设定的条件时符合）
        /// </summary>
        public static bool Filter(AliOrder order, OrderFilterConditions condition)
        {
            return true;
        }
    }

    /// <summary>
    /// 多组订单筛选条件，订单须符合每一组
    /// </summary>
    public class OrderFilterConditionsMulti
    {
        /// <summary>
        /// Filter takes an array, so this list must be converted, for example with ToArray, before
        /// it is passed.
        /// </summary>
        public List<OrderFilterConditions> OrderFilterMulti { get; set; }

        public static bool Filter(AliOrder order, OrderFilterConditions[] conditions)
        {
            // All stops at the first failing group; an empty array passes every order, and a null
            // array throws ArgumentNullException.
            return conditions.All(c => OrderFilterConditions.Filter(order, c));
        }
    }
}
