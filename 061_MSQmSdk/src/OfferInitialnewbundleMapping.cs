/*
 * Turns a raw initial-new-bundle model into the Qimen SDK response. The envelope is built the same
 * way as in the other bundle mappings: msg and message are joined by a hyphen, sub_msg and
 * sub_message are joined and sent through Commom.ErrorCn, and code, sub code and request id are
 * copied. If a result exists, a main item and the sub items are rebuilt with their SKUs, and the
 * result carries a time stamp. Null input returns an empty response object.
 */
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
namespace MS.Qm.Sdk
{
    public static class OfferInitialnewbundleMapping
    {
        /// <summary>
        /// Never returns null; only the envelope and Result are filled, and both stay default when
        /// the source is null.
        /// </summary>
        public static AliexpressOfferInitialnewbundleResponse MappingTo(this OfferInitialnewbundleModel ali)
        {
            AliexpressOfferInitialnewbundleResponse o = new AliexpressOfferInitialnewbundleResponse();
            if (ali == null)
                return o;
            // Example: message "ok" with a whitespace-only msg gives "ok", since whitespace-only
            // parts are filtered out before the join.
            var message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // ErrorCn is applied after joining, so it sees the combined "x-y" rather than each
            // part.
            subMsg = Commom.ErrorCn(subMsg);
            o.Code = ali.code;
            o.Message = message;
            o.SubCode = ali.sub_code;
            o.SubMessage = subMsg;
            o.RequestId = ali.request_id;

            var result = ali.result;
            if (result != null)
            {
                #region AeopBundleItemDomain 主商品
                // MainItem is always an object here, even when main_item is absent; in that case
                // its fields keep their defaults.
                AliexpressOfferInitialnewbundleResponse.AeopBundleItemDomain mainItem = new AliexpressOfferInitialnewbundleResponse.AeopBundleItemDomain();
                if (result.main_item != null)
                {
                    // An absent or empty source SKU list yields an empty list, not null.
                    List<AliexpressOfferInitialnewbundleResponse.AeopBundleItemSkuDomain> skuList = new List<AliexpressOfferInitialnewbundleResponse.AeopBundleItemSkuDomain>();
                    if (result.main_item.sku_list != null && result.main_item.sku_list.Any())
                    {
                        foreach (var itemSku in result.main_item.sku_list)
                        {
                            skuList.Add(new AliexpressOfferInitialnewbundleResponse.AeopBundleItemSkuDomain()
                            {
                                BundlePrice = itemSku.bundle_price,
                                Currency = itemSku.currency,
                                Label = itemSku.label,
                                OriginalPrice = itemSku.original_price,
                                SkuId = itemSku.sku_id
                            });
                        }
                    }
                    mainItem.ItemId = result.main_item.item_id;
                    mainItem.Subject = result.main_item.subject;
                    // Null image lists stay null; present ones are copied into a new list.
                    mainItem.ImageList = result.main_item.image_list?.ToList();
                    mainItem.SkuList = skuList;
                }
                #endregion

                #region List<AeopBundleSubItemDomain> 副商品
                // Built even with no sub items, so SubItemList is an empty list in that case.
                List<AliexpressOfferInitialnewbundleResponse.AeopBundleSubItemDomain> subitemList = new List<AliexpressOfferInitialnewbundleResponse.AeopBundleSubItemDomain>();
                if (result.sub_item_list != null && result.sub_item_list.Any())
                {
                    foreach (var eachSub in result.sub_item_list)
                    {
                        // A new SKU list per sub item keeps the SKU lists of different sub items
                        // separate.
                        List<AliexpressOfferInitialnewbundleResponse.AeopBundleItemSkuDomain> skuList = new List<AliexpressOfferInitialnewbundleResponse.AeopBundleItemSkuDomain>();
                        if (eachSub.sku_list != null && eachSub.sku_list.Any())
                        {
                            foreach (var itemSku in eachSub.sku_list)
                            {
                                skuList.Add(new AliexpressOfferInitialnewbundleResponse.AeopBundleItemSkuDomain()
                                {
                                    SkuId = itemSku.sku_id,
                                    OriginalPrice = itemSku.original_price,
                                    Label = itemSku.label,
                                    BundlePrice = itemSku.bundle_price,
                                    Currency = itemSku.currency
                                });
                            }
                        }

                        subitemList.Add(new AliexpressOfferInitialnewbundleResponse.AeopBundleSubItemDomain()
                        {
                            ItemId = eachSub.item_id,
                            Order = eachSub.order,
                            Subject = eachSub.subject,
                            ImageList = eachSub.image_list?.ToList(),
                            SkuList = skuList
                        });
                    }
                }
                #endregion
                // The initial result takes the error fields, the time stamp and the two rebuilt
                // item parts; it is set only when a source result exists.
                o.Result = new AliexpressOfferInitialnewbundleResponse.AeopOfferBundleInitialResultDomain()
                {
                    ErrorCode = result.error_code,
                    ErrorMessage = result.error_message,
                    TimeStamp = result.time_stamp,
                    MainItem = mainItem,
                    SubItemList = subitemList
                };
            }
            return o;
        }
    }
}
