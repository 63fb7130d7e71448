/*
 * Converts a raw bundle query model, which can hold several bundles plus paging data, into the
 * Qimen SDK query response. After the shared envelope step (joined messages, ErrorCn on the
 * sub-message, copied codes and request id), it walks each bundle and rebuilds its main item, sub
 * items and SKU lists, collecting them into one list. Paging counts and error fields are taken
 * from the source result. A null model returns an empty response.
 */
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
namespace MS.Qm.Sdk
{
    public static class OfferQuerybundleMapping
    {
        /// <summary>
        /// The bundle list is built before the result check, but it only reaches the response
        /// through Result, which exists only when the source result does.
        /// </summary>
        public static AliexpressOfferQuerybundleResponse MappingTo(this OfferQuerybundleModel ali)
        {
            AliexpressOfferQuerybundleResponse o = new AliexpressOfferQuerybundleResponse();
            if (ali == null)
                return o;
            // Whitespace-only parts are skipped, so msg "A" plus message "B" gives "A-B", and a
            // single filled part stands alone without a hyphen.
            var message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            o.Code = ali.code;
            o.Message = message;
            o.SubCode = ali.sub_code;
            o.SubMessage = subMsg;
            o.RequestId = ali.request_id;

            // Stays empty when the source result or its bundle list is null or empty, so
            // OfferBundleList is never null once Result is set.
            var offerBundleList = new List<AliexpressOfferQuerybundleResponse.AeopOfferBundleDomain>();
            var result = ali.result;
            // The null-conditional guards a missing result; a null result skips the loop.
            if (result?.offer_bundle_list != null && result.offer_bundle_list.Any())
            {
                foreach (var eachList in result.offer_bundle_list)
                {
                    #region AeopBundleItemDomain 主商品
                    // Created per bundle; without a main_item it stays an object with default
                    // fields.
                    AliexpressOfferQuerybundleResponse.AeopBundleItemDomain mainItem = new AliexpressOfferQuerybundleResponse.AeopBundleItemDomain();
                    if (eachList.main_item != null)
                    {
                        // Empty unless the source has SKUs, so no null SKU list is handed on for a
                        // present main item.
                        List<AliexpressOfferQuerybundleResponse.AeopBundleItemSkuDomain> skuList = new List<AliexpressOfferQuerybundleResponse.AeopBundleItemSkuDomain>();
                        if (eachList.main_item.sku_list != null && eachList.main_item.sku_list.Any())
                        {
                            foreach (var itemSku in eachList.main_item.sku_list)
                            {
                                // The source SKU id is turned into a string with ToString for the
                                // response.
                                skuList.Add(new AliexpressOfferQuerybundleResponse.AeopBundleItemSkuDomain()
                                {
                                    BundlePrice = itemSku.bundle_price,
                                    Currency = itemSku.currency,
                                    OriginalPrice = itemSku.original_price,
                                    SkuId = itemSku.sku_id.ToString()
                                });
                            }
                        }
                        mainItem.ItemId = eachList.main_item.item_id;
                        // The image list is copied with ToList, or left null when the source has
                        // none.
                        mainItem.ImageList = eachList.main_item.image_list?.ToList();
                        mainItem.Subject = eachList.main_item.subject;
                        mainItem.SkuList = skuList;
                    }
                    #endregion

                    #region List<AeopBundleSubItemDomain> 副商品
                    // Each bundle gets its own sub item list, empty when the source has none.
                    List<AliexpressOfferQuerybundleResponse.AeopBundleSubItemDomain> subitemList = new List<AliexpressOfferQuerybundleResponse.AeopBundleSubItemDomain>();
                    if (eachList.sub_item_list != null && eachList.sub_item_list.Any())
                    {
                        foreach (var eachSub in eachList.sub_item_list)
                        {
                            List<AliexpressOfferQuerybundleResponse.AeopBundleItemSkuDomain> skuList = new List<AliexpressOfferQuerybundleResponse.AeopBundleItemSkuDomain>();
                            if (eachSub.sku_list != null && eachSub.sku_list.Any())
                            {
                                foreach (var itemSku in eachSub.sku_list)
                                {
                                    // Sub item SKUs get the same string conversion of the id as
                                    // main item SKUs.
                                    skuList.Add(new AliexpressOfferQuerybundleResponse.AeopBundleItemSkuDomain()
                                    {
                                        BundlePrice = itemSku.bundle_price,
                                        Currency = itemSku.currency,
                                        SkuId = itemSku.sku_id.ToString(),
                                        OriginalPrice = itemSku.original_price
                                    });
                                }
                            }

                            subitemList.Add(new AliexpressOfferQuerybundleResponse.AeopBundleSubItemDomain()
                            {
                                ItemId = eachSub.item_id,
                                ImageList = eachSub.image_list?.ToList(),
                                Order = eachSub.order,
                                Subject = eachSub.subject,
                                SkuList = skuList
                            });
                        }
                    }
                    #endregion

                    // Bundles are appended in source order, with id, order and
                    // tbd_or_trash_item_ids passed through as is.
                    offerBundleList.Add(new AliexpressOfferQuerybundleResponse.AeopOfferBundleDomain()
                    {
                        BundleId = eachList.bundle_id,
                        Order = eachList.order,
                        TbdOrTrashItemIds = eachList.tbd_or_trash_item_ids,
                        MainItem = mainItem,
                        SubItemList = subitemList
                    });
                }
            }

            if (result != null)
            {
                // Current page, total page and total record are copied straight from the source;
                // nothing is recounted from the bundle list.
                o.Result = new AliexpressOfferQuerybundleResponse.AeopOfferBundleQueryResultDomain()
                {
                    CurrentPage = result.current_page,
                    ErrorCode = result.error_code,
                    ErrorMessage = result.error_message,
                    OfferBundleList = offerBundleList,
                    TotalPage = result.total_page,
                    TotalRecord = result.total_record
                };
            }
            return o;
        }
    }
}
