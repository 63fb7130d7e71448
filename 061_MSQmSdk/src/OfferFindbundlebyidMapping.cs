/*
 * Converts a raw find-bundle-by-id model into the Qimen SDK response object. The single extension
 * method first builds the envelope: it joins the two message fields and the two sub-message fields
 * with hyphens, passes the sub-message through Commom.ErrorCn, then copies code, sub code and
 * request id. When a result is present it rebuilds the main item and each sub item with their SKU
 * lists, turning arrays into lists. A null model gives an empty response, never null.
 */
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
namespace MS.Qm.Sdk
{
    public static class OfferFindbundlebyidMapping
    {
        /// <summary>
        /// Returns the freshly created response in every path; a null source skips all mapping and
        /// leaves every property at its default.
        /// </summary>
        public static AliexpressOfferFindbundlebyidResponse MappingTo(this OfferFindbundlebyidModel ali)
        {
            AliexpressOfferFindbundlebyidResponse o = new AliexpressOfferFindbundlebyidResponse();
            if (ali == null)
                return o;
            // Blank parts are dropped before joining: msg "Invalid" with message null gives
            // "Invalid", both set to "A" and "B" gives "A-B", both blank gives an empty string.
            var message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Commom.ErrorCn receives the already joined sub-message, including an empty one.
            subMsg = Commom.ErrorCn(subMsg);
            o.Code = ali.code;
            o.Message = message;
            o.SubCode = ali.sub_code;
            o.SubMessage = subMsg;
            o.RequestId = ali.request_id;
            var result = ali?.result;
            if (result != null)
            {
                #region AeopBundleItemDomain 主商品
                // Created before the null check, so MainItem is never null once Result is set; a
                // missing main_item leaves it with default values.
                AliexpressOfferFindbundlebyidResponse.AeopBundleItemDomain mainItem = new AliexpressOfferFindbundlebyidResponse.AeopBundleItemDomain();
                if (result.main_item != null)
                {
                    // Starts empty, so a null or empty source SKU list maps to an empty list
                    // rather than null.
                    List<AliexpressOfferFindbundlebyidResponse.AeopBundleItemSkuDomain> skuList = new List<AliexpressOfferFindbundlebyidResponse.AeopBundleItemSkuDomain>();
                    if (result.main_item.sku_list != null && result.main_item.sku_list.Any())
                    {
                        foreach (var itemSku in result.main_item.sku_list)
                        {
                            skuList.Add(new AliexpressOfferFindbundlebyidResponse.AeopBundleItemSkuDomain()
                            {
                                BundlePrice = itemSku.bundle_price,
                                Currency = itemSku.currency,
                                Label = itemSku.label,
                                OriginalPrice = itemSku.original_price,
                                SkuId = itemSku.sku_id
                            });
                        }
                    }
                    // Stays null when the source image list is null; otherwise ToList makes a new
                    // list.
                    mainItem.ImageList = result.main_item.image_list?.ToList();
                    mainItem.ItemId = result.main_item.item_id;
                    mainItem.Subject = result.main_item.subject;
                    mainItem.SkuList = skuList;
                }
                #endregion

                #region List<AeopBundleSubItemDomain> 副商品
                // Always non-null; sub items keep their source order, each with its own SKU list.
                List<AliexpressOfferFindbundlebyidResponse.AeopBundleSubItemDomain> subitemList = new List<AliexpressOfferFindbundlebyidResponse.AeopBundleSubItemDomain>();
                if (result.sub_item_list != null && result.sub_item_list.Any())
                {
                    foreach (var eachSub in result.sub_item_list)
                    {
                        List<AliexpressOfferFindbundlebyidResponse.AeopBundleItemSkuDomain> skuList = new List<AliexpressOfferFindbundlebyidResponse.AeopBundleItemSkuDomain>();
                        if (eachSub.sku_list != null && eachSub.sku_list.Any())
                        {
                            foreach (var itemSku in eachSub.sku_list)
                            {
                                skuList.Add(new AliexpressOfferFindbundlebyidResponse.AeopBundleItemSkuDomain()
                                {
                                    SkuId = itemSku.sku_id,
                                    OriginalPrice = itemSku.original_price,
                                    Label = itemSku.label,
                                    Currency = itemSku.currency,
                                    BundlePrice = itemSku.bundle_price
                                });
                            }
                        }

                        subitemList.Add(new AliexpressOfferFindbundlebyidResponse.AeopBundleSubItemDomain()
                        {
                            ImageList = eachSub.image_list?.ToList(),
                            Order = eachSub.order,
                            ItemId = eachSub.item_id,
                            Subject = eachSub.subject,
                            SkuList = skuList
                        });
                    }
                }
                #endregion
                // Result is assigned only inside this branch, so a missing source result leaves it
                // at its default.
                o.Result = new AliexpressOfferFindbundlebyidResponse.AeopOfferBundleFindResultDomain()
                {
                    BundleId = result.bundle_id,
                    ErrorCode = result.error_code,
                    ErrorMessage = result.error_message,
                    Order = result.order,
                    MainItem = mainItem,
                    SubItemList = subitemList
                };
            }
            return o;
        }

    }
}
