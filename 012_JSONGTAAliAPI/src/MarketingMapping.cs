/*
 * Converts a marketing promotion list response into MarketingPromotion entities bound to the given
 * shop, and returns an empty array rather than null when there is nothing to map.
 */
using System;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    public static class MarketingMapping
    {
        /// <summary>
        /// This extension method turns each target into one promotion, in list order. Date strings
        /// are converted by ToDateTime, and the type and status strings are converted to enums by
        /// ToEmun.
        /// </summary>
        public static MarketingPromotion[] Mapping(this AliexpressMarketingPromotionlistResponse response, OnlineShop shop)
        {
            if (response != null)
            {
                if (response.TargetList?.Any() == true)
                {
                    return response.TargetList.Select(t => new MarketingPromotion(shop)
                    {
                        ApplyScene = t.ApplyScene,
                        AttractEndDate = t.AttractEndDate.ToDateTime(),
                        AttractStartDate = t.AttractStartDate.ToDateTime(),
                        CreatorLoginId = t.CreatorLoginId,
                        Description = t.Description,
                        DisplayName = t.DisplayName,
                        MarketingType = t.Type.ToEmun<PromotionType>(),
                        PayTimeLimit = t.PayTimeLimit,
                        PromMode = t.PromMode,
                        PromotionId = t.PromotionId,
                        PromRule = t.PromRule,
                        ReleaseEndDate = t.ReleaseEndDate.ToDateTime(),
                        ReleaseStartDate = t.ReleaseStartDate.ToDateTime(),
                        Status = t.Status.ToEmun<PromotionStatus>(),
                        StockChannelId = t.StockChannelId
                    }).ToArray();
                }
            }
            // Reached for a null response or a null or empty TargetList, so callers never receive
            // null.
            return new MarketingPromotion[0];
        }
    }
}
