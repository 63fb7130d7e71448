/*
 * Marketing data for a shop. MarketingPromotion describes one promotion's identity, rules, type,
 * status and its attract and release periods, bound to the shop given at construction.
 * PromotionProduct lists the products in a promotion, along with the store fan discount. Each
 * product can carry a discount per terminal and an activity stock per SKU.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 营销活动类型（平台的名称）
    /// </summary>
    public enum PromotionType
    {
    }

    /// <summary>
    /// 营销活动状态（平台的名称）
    /// </summary>
    public enum PromotionStatus
    {
    }

    /// <summary>
    /// 店铺的营销活动
    /// </summary>
    public class MarketingPromotion
    {
        /// <summary>
        /// The shop is set once here; every other property has a public setter.
        /// </summary>
        public MarketingPromotion(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }

        public OnlineShop CurrentShop { get; private set; }

        public long PromotionId { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string ApplyScene { get; set; }

        public string CreatorLoginId { get; set; }

        public string PromMode { get; set; }

        public string PromRule { get; set; }

        public long PayTimeLimit { get; set; }

        public string StockChannelId { get; set; }

        public PromotionType MarketingType { get; set; }

        public PromotionStatus Status { get; set; }

        /// <summary>
        /// The attract and release periods are nullable start and end pairs; nothing here checks
        /// that a start comes before its end.
        /// </summary>
        public DateTime? AttractStartDate { get; set; }

        public DateTime? AttractEndDate { get; set; }

        public DateTime? ReleaseStartDate { get; set; }

        public DateTime? ReleaseEndDate { get; set; }
    }

    /// <summary>
    /// 加入营销活动的产品及店铺粉丝折扣
    /// </summary>
    public class PromotionProduct
    {
        public bool ExistStoreFansDiscount { get; set; }

        public int StoreClubDiscountRate { get; set; }

        /// <summary>
        /// ProductObjects, like the lists inside each product object, stays null rather than empty
        /// until a caller assigns it.
        /// </summary>
        public List<PromotionProductObject> ProductObjects { get; set; }
    }

    /// <summary>
    /// 活动中的一个产品
    /// </summary>
    public class PromotionProductObject
    {
        public long ProductId { get; set; }

        public long BuyMaxNum { get; set; }

        public bool UsedWarehouse { get; set; }

        public List<PromotionProductDiscount> ProductDiscountList { get; set; }

        public List<PromotionSkuInventory> SkuInventoryList { get; set; }
    }

    /// <summary>
    /// 产品在一种终端上的折扣
    /// </summary>
    public class PromotionProductDiscount
    {
        /// <summary>
        /// Each entry pairs a discount with a terminal string, so one product can carry a separate
        /// discount for each Terminal value.
        /// </summary>
        public long Discount { get; set; }

        public string Terminal { get; set; }
    }

    /// <summary>
    /// 一个SKU的活动库存
    /// </summary>
    public class PromotionSkuInventory
    {
        public long Quantity { get; set; }

        /// <summary>
        /// SkuAttr identifies the SKU by a string rather than by AliProductSkuProperty objects.
        /// </summary>
        public string SkuAttr { get; set; }
    }
}
