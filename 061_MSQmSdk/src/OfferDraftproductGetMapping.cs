/*
 * Extension method that turns a single draft-product model into the QimenCloud draft-product
 * response. After the shared error-field handling, a missing result block ends the mapping early.
 * Otherwise the nested parts are built first into local variables: multimedia videos, product
 * properties, SKUs with their own property and discount-price lists, and the national quote
 * configuration. These are then put together with the flat product fields into one Result object.
 * Collections become empty lists when the service sends nothing, but the quote configuration
 * becomes null.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class OfferDraftproductGetMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse MappingTo(this OfferDraftproductGetModel ali)
        {
            var owin = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse();
            // A null model returns an empty response, with no error fields and no Result.
            if (ali == null)
            {
                return owin;
            }

            //错误处理
            var message = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Like the message above, blank or null parts are dropped and the rest are joined with
            // "-". So "A" and "B" give "A-B", "A" and "  " give "A", and two blanks give an empty
            // string; the joined text then goes through Commom.ErrorCn.
            var submessage = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submessage = Commom.ErrorCn(submessage);
            owin.Code = ali.code;
            owin.Message = message;
            owin.SubCode = ali.sub_code;
            owin.SubMessage = submessage;
            owin.RequestId = ali.request_id;

            // With no result block the response carries only the error fields and the request id,
            // and Result stays unset.
            var by = ali?.result;
            if (by == null)
            {
                return owin;
            }

            // The multimedia object is always created once a result exists, but its video list is
            // assigned only when at least one video is present.
            var apr = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopAeMultimediaDomain();
            // The null-conditional covers a missing multimedia block as well as a missing video
            // list, so either case skips the loop.
            if (by.aeop_a_e_multimedia?.aeop_a_e_videos != null && by.aeop_a_e_multimedia.aeop_a_e_videos.Any())
            {
                var apr2 = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopAeVideoDomain>();
                foreach (var item in by.aeop_a_e_multimedia.aeop_a_e_videos)
                {
                    apr2.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopAeVideoDomain
                    {
                        AliMemberId = item.ali_member_id,
                        MediaId = item.media_id,
                        MediaStatus = item.media_status,
                        MediaType = item.media_type,
                        PosterUrl = item.poster_url,
                    });
                }
                apr.AeopAEVideos = apr2;
            }

            // Product properties are copied one to one. Each entry keeps the single value and also
            // the start, end and unit range fields as sent.
            var apa = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopAeProductPropertyDomain>();
            if (by.aeop_ae_product_propertys != null && by.aeop_ae_product_propertys.Any())
            {
                foreach (var item in by.aeop_ae_product_propertys)
                {
                    apa.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopAeProductPropertyDomain
                    {
                        AttrName = item.attr_name,
                        AttrNameId = item.attr_name_id,
                        AttrValue = item.attr_value,
                        AttrValueEnd = item.attr_value_end,
                        AttrValueId = item.attr_value_id,
                        AttrValueStart = item.attr_value_start,
                        AttrValueUnit = item.attr_value_unit,
                    });
                }
            }

            // Each SKU is rebuilt with its nested property list and national discount price list.
            // A SKU with neither still gets two empty lists.
            var aps = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopAeProductSkuDomain>();
            if (by.aeop_ae_product_s_k_us != null && by.aeop_ae_product_s_k_us.Any())
            {
                foreach (var item in by.aeop_ae_product_s_k_us)
                {
                    var asd = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopAeProductSkuDomain();

                    // This list holds the property entries for the current SKU only and is empty
                    // when the service sends none.
                    var asd2 = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopSkuPropertyDomain>();
                    if (item.aeop_s_k_u_property_list != null && item.aeop_s_k_u_property_list.Any())
                    {
                        foreach (var subItem in item.aeop_s_k_u_property_list)
                        {
                            asd2.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopSkuPropertyDomain
                            {
                                PropertyValueDefinitionName = subItem.property_value_definition_name,
                                PropertyValueId = subItem.property_value_id,
                                SkuImage = subItem.sku_image,
                                SkuPropertyId = subItem.sku_property_id,
                            });
                        }
                    }
                    // Each SKU also gets its own national discount price list, empty when the service
                    // sends none.
                    var asd3 = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopSkuNationalDiscountPriceDomain>();
                    if (item.aeop_s_k_u_national_discount_price_list != null && item.aeop_s_k_u_national_discount_price_list.Any())
                    {
                        foreach (var subItem in item.aeop_s_k_u_national_discount_price_list)
                        {
                            asd3.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopSkuNationalDiscountPriceDomain
                            {
                                DiscountPrice = subItem.discount_price,
                                ShiptoCountry = subItem.shipto_country,
                            });
                        }
                    }

                    // The flat SKU fields are copied after the nested lists are built. The order
                    // does not matter, because nothing here reads back from asd.
                    asd.Barcode = item.barcode;
                    asd.CurrencyCode = item.currency_code;
                    asd.Id = item.id;
                    asd.IpmSkuStock = item.ipm_sku_stock;
                    asd.SkuCode = item.sku_code;
                    asd.SkuDiscountPrice = item.sku_discount_price;
                    asd.SkuPrice = item.sku_price;
                    asd.SkuStock = item.sku_stock;
                    asd.AeopSKUPropertyList = asd2;
                    asd.AeopSKUNationalDiscountPriceList = asd3;
                    // The finished SKU is added only after both of its nested lists are attached.
                    aps.Add(asd);
                }
            }

            // Unlike the lists, a missing national quote configuration maps to null rather than to
            // an empty object, so callers must check for null.
            var npr = by.aeop_national_quote_configuration == null ? null :
            new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopNationalQuoteConfigurationDomain
            {
                ConfigurationData = by.aeop_national_quote_configuration?.configuration_data,
                ConfigurationType = by.aeop_national_quote_configuration?.configuration_type
            };

            // All flat product fields are copied unchanged from the result block. The four nested
            // parts built above are attached alongside them.
            owin.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductGetResponse.AeopFindProductResultDtoDomain
            {
                AddUnit = by.add_unit,
                AddWeight = by.add_weight,
                BaseUnit = by.base_unit,
                BulkDiscount = by.bulk_discount,
                BulkOrder = by.bulk_order,
                CategoryId = by.category_id,
                CouponEndDate = by.coupon_end_date,
                CouponStartDate = by.coupon_start_date,
                CurrencyCode = by.currency_code,
                DeliveryTime = by.delivery_time,
                Detail = by.detail,
                FreightTemplateId = by.freight_template_id,
                GmtCreate = by.gmt_create,
                GmtModified = by.gmt_modified,
                GrossWeight = by.gross_weight,
                ImageURLs = by.image_u_r_ls,
                IsImageDynamic = by.is_image_dynamic,
                IsPackSell = by.is_pack_sell,
                Keyword = by.keyword,
                LotNum = by.lot_num,
                MobileDetail = by.mobile_detail,
                OwnerMemberId = by.owner_member_id,
                OwnerMemberSeq = by.owner_member_seq,
                PackageHeight = by.package_height,
                PackageLength = by.package_length,
                PackageWidth = by.package_width,
                PackageType = by.package_type,
                ProductId = by.product_id,
                ProductMoreKeywords1 = by.product_more_keywords1,
                ProductMoreKeywords2 = by.product_more_keywords2,
                ProductPrice = by.product_price,
                ProductStatusType = by.product_status_type,
                ProductUnit = by.product_unit,
                PromiseTemplateId = by.promise_template_id,
                ReduceStrategy = by.reduce_strategy,
                SizechartId = by.sizechart_id,
                Src = by.src,
                Subject = by.subject,
                Summary = by.summary,
                WsValidNum = by.ws_valid_num,
                AeopAEMultimedia = apr,
                AeopAeProductPropertys = apa,
                AeopAeProductSKUs = aps,
                AeopNationalQuoteConfiguration = npr,
                SrcDetailUrl = by.src_detail_url
            };

            // At this point Result is set and its property and SKU lists are non-null, while the
            // quote configuration may be null and the video list may be unset.
            return owin;
        }
    }
}
