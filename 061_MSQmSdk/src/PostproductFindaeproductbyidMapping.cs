/*
 * Converts a PostproductFindaeproductbyidModel product-detail reply into the Qimen
 * AliexpressPostproductFindaeproductbyidResponse. After the shared header fields are copied, the
 * nested result is rebuilt piece by piece: group ids, multimedia videos, product properties, SKUs
 * with their SKU property lists, and the national quote configuration. These pieces are then
 * placed into one AeopFindProductResultDtoDomain along with the scalar fields, which are copied as
 * they are. A null model or a null result returns early, leaving the nested Result unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductFindaeproductbyidMapping
    {
        /// <summary>
        /// 该接口用于通过ProductId查询产品的详细信息。
        /// </summary>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse MappingTo(this PostproductFindaeproductbyidModel ali)
        {
            // The response exists before the null check, so a null model gives back an empty
            // response instead of null.
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse topRsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse();
            if (ali == null)
            {
                return topRsp;
            }
            // Blank parts are skipped before joining with "-". For example, "m" and "n" become
            // "m-n", and two blanks become an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Only the sub-message is passed through Commom.ErrorCn.
            submsg = Commom.ErrorCn(submsg);
            topRsp.Code = ali.code;
            topRsp.Message = msg;
            topRsp.SubCode = ali.sub_code;
            topRsp.SubMessage = submsg;
            topRsp.RequestId = ali.request_id;

            var data = ali?.result;
            // When the reply has no result, only the header fields set above are returned.
            if (data == null)
            {
                return topRsp;
            }
            // Each group id is turned into text with ToString. The list stays empty, not null,
            // when there are no group ids.
            var ls1 = new List<string>();
            if (data.group_ids != null && data.group_ids.Length > 0)
            {
                foreach (var item in data.group_ids)
                    ls1.Add(item.ToString());
            }
            // The multimedia object is always created, even when the source multimedia is null, so
            // AeopAEMultimedia is never null in the result.
            var aaz1 = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopAeMultimediaDomain();
            var aaz12 = data.aeop_a_e_multimedia;
            // The null-conditional access covers a missing multimedia block. AeopAEVideos is
            // assigned only when at least one video exists; otherwise it keeps the object's
            // default value.
            if (aaz12?.aeop_a_e_videos != null && aaz12.aeop_a_e_videos.Length > 0)
            {
                var aaz13 = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopAeVideoDomain>();
                foreach (var item in aaz12.aeop_a_e_videos)
                {
                    aaz13.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopAeVideoDomain
                    {
                        AliMemberId = item.ali_member_id,
                        MediaId = item.media_id,
                        MediaStatus = item.media_status,
                        MediaType = item.media_type,
                        PosterUrl = item.poster_url
                    });
                }
                aaz1.AeopAEVideos = aaz13;
            }
            // Each product property is copied field by field into a new domain object, including
            // the start, end and unit parts of ranged values.
            var aaz2 = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopAeProductPropertyDomain>();
            if (data.aeop_ae_product_propertys != null && data.aeop_ae_product_propertys.Length > 0)
            {
                foreach (var item in data.aeop_ae_product_propertys)
                {
                    aaz2.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopAeProductPropertyDomain
                    {
                        AttrName = item.attr_name,
                        AttrNameId = item.attr_name_id,
                        AttrValue = item.attr_value,
                        AttrValueEnd = item.attr_value_end,
                        AttrValueId = item.attr_value_id,
                        AttrValueStart = item.attr_value_start,
                        AttrValueUnit = item.attr_value_unit
                    });
                }
            }
            // Each SKU builds its own SKU property list, so property objects are never shared
            // between SKUs.
            var aaz3 = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopAeProductSkuDomain>();
            if (data.aeop_ae_product_s_k_us != null && data.aeop_ae_product_s_k_us.Length > 0)
            {
                foreach (var item in data.aeop_ae_product_s_k_us)
                {
                    var aaz4 = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopAeProductSkuDomain();
                    // This list starts empty for each SKU and stays empty when the SKU has no
                    // property list.
                    var aaz5 = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopSkuPropertyDomain>();
                    if (item.aeop_s_k_u_property_list != null && item.aeop_s_k_u_property_list.Length > 0)
                    {
                        foreach (var v in item.aeop_s_k_u_property_list)
                        {
                            // ImageUrlList is assigned by reference, not rebuilt like the other
                            // lists here.
                            aaz5.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopSkuPropertyDomain
                            {
                                PropertyValueDefinitionName = v.property_value_definition_name,
                                PropertyValueId = v.property_value_id,
                                SkuImage = v.sku_image,
                                SkuPropertyId=v.sku_property_id,
                                ImageUrlList=v.image_url_list
                            });
                        }
                    }
                    var aaz6 = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopSkuNationalDiscountPriceDomain>();
                    aaz4.Barcode = item.barcode;
                    aaz4.CurrencyCode = item.currency_code;
                    aaz4.Id = item.id;
                    aaz4.IpmSkuStock = item.ipm_sku_stock;
                    aaz4.SkuCode = item.sku_code;
                    aaz4.SkuDiscountPrice = item.sku_discount_price;
                    aaz4.SkuPrice = item.sku_price;
                    aaz4.SkuStock = item.sku_stock;
                    aaz4.AeopSKUPropertyList = aaz5;
                    aaz4.AeopSKUNationalDiscountPriceList = aaz6;
                    aaz3.Add(aaz4);
                }
            }
            // Unlike the multimedia block, the national quote configuration is null in the result
            // when the source has none.
            var aaz7 = data.aeop_national_quote_configuration != null ? new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopNationalQuoteConfigurationDomain
            {
                ConfigurationData = data.aeop_national_quote_configuration?.configuration_data,
                ConfigurationType = data.aeop_national_quote_configuration?.configuration_type
            } : null;
            // Scalar fields are copied one to one with no conversion. Only the lists built above
            // replace the source arrays.
            var rsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindaeproductbyidResponse.AeopFindProductResultDtoDomain
            {
                AddUnit = data.add_unit,
                AddWeight = data.add_weight,
                BaseUnit = data.base_unit,
                BulkDiscount = data.bulk_discount,
                BulkOrder = data.bulk_order,
                CategoryId = data.category_id,
                CouponEndDate = data.coupon_end_date,
                CouponStartDate = data.coupon_start_date,
                CurrencyCode = data.currency_code,
                DeliveryTime = data.delivery_time,
                Detail = data.detail,
                FreightTemplateId = data.freight_template_id,
                GmtCreate = data.gmt_create,
                GmtModified = data.gmt_modified,
                GrossWeight = data.gross_weight,
                GroupId = data.group_id,
                GroupIds = ls1,
                ImageURLs = data.image_u_r_ls,
                IsImageDynamic = data.is_image_dynamic,
                IsPackSell = data.is_pack_sell,
                Keyword = data.keyword,
                LotNum = data.lot_num,
                MobileDetail = data.mobile_detail,
                OwnerMemberId = data.owner_member_id,
                OwnerMemberSeq = data.owner_member_seq,
                PackageHeight = data.package_height,
                PackageLength = data.package_length,
                PackageWidth = data.package_width,
                PackageType = data.package_type,
                ProductId = data.product_id,
                ProductMoreKeywords1 = data.product_more_keywords1,
                ProductMoreKeywords2 = data.product_more_keywords2,
                ProductPrice = data.product_price,
                ProductStatusType = data.product_status_type,
                ProductUnit = data.product_unit,
                PromiseTemplateId = data.promise_template_id,
                ReduceStrategy = data.reduce_strategy,
                SizechartId = data.sizechart_id,
                Src = data.src,
                Subject = data.subject,
                Summary = data.summary,
                WsDisplay = data.ws_display,
                WsOfflineDate = data.ws_offline_date,
                WsValidNum = data.ws_valid_num,
                AeopAEMultimedia = aaz1,
                AeopAeProductPropertys = aaz2,
                AeopAeProductSKUs = aaz3,
                AeopNationalQuoteConfiguration = aaz7,
                Success = data.success,
                ErrorCode = data.error_code,
                ErrorMessage = data.error_message
            };
            // Result is assigned only on this path, after every nested piece has been built.
            topRsp.Result = rsp;
            return topRsp;
        }
    }
}
