/*
 * Turns the raw product-query reply models from the Qimen gateway into the SDK's
 * AliexpressOfferProductQueryResponse. There are two entry points. MappingTo reads a flat model
 * whose collections are plain arrays. BatchMappingTo reads a model whose reply sits under
 * aliexpress_offer_product_query_response, and each of its collections is wrapped in an object
 * holding the array. Both copy the header fields first (code, joined messages, sub code, request
 * id) and stop there if there is no result. Otherwise they rebuild every nested collection into
 * new domain lists and assemble a single AeopFindProductResultDtoDomain. Neither method keeps
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Extension methods only; each call builds a fresh response object and shares nothing with
    /// other calls.
    /// </summary>
    public static class OfferProductQueryMapping
    {
        /// <summary>
        /// Maps the flat query model: header first, then result fields and nested arrays copied
        /// element by element into response domain types.
        /// </summary>
        public static AliexpressOfferProductQueryResponse MappingTo(this OfferProductQueryModel ali)
        {
            // A null model yields an empty response rather than null, so callers can read the
            // response fields without a null check.
            var o = new AliexpressOfferProductQueryResponse();
            if (ali == null)
                return o;

            // Only non-blank parts are joined with "-": msg "A" and message "B" give "A-B"; if
            // message is blank the result is just "A" with no dash; if both are blank the result
            // is an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t =>
                !string.IsNullOrWhiteSpace(t)));
            // The joined sub message is passed through Commom.ErrorCn, and its return value
            // replaces the joined text before it reaches SubMessage.
            sub_msg = Commom.ErrorCn(sub_msg);

            // Header fields are copied before the result check, so a reply with no result still
            // carries its code, messages and request id.
            o.Code = ali.code;
            o.Message = msg;
            o.SubCode = ali.sub_code;
            o.SubMessage = sub_msg;
            o.RequestId = ali.request_id;

            // With no result, the caller gets a header-only response whose Result property is left
            // unset.
            var result = ali?.result;
            if (result == null)
                return o;

            // GroupIds is always a list, empty when the source array is null or has no items.
            var group_ids = new List<long>();
            if (result.group_ids != null)
            {
                if (result.group_ids.Length > 0)
                {
                    foreach (var item in result.group_ids)
                    {
                        group_ids.Add(item);
                    }
                }
            }

            // The multimedia object is always created and assigned, even when the source has no
            // multimedia or no videos.
            var aeop_a_e_multimedia = new AliexpressOfferProductQueryResponse.AeopAeMultimediaDomain();
            var aeop_a_e_multimedia_aeop_a_e_videos_aeop_ae_video = result.aeop_a_e_multimedia?.aeop_a_e_videos;
            if (aeop_a_e_multimedia_aeop_a_e_videos_aeop_ae_video != null && aeop_a_e_multimedia_aeop_a_e_videos_aeop_ae_video.Length > 0)
            {
                var aeop = new List<AliexpressOfferProductQueryResponse.AeopAeVideoDomain>();
                foreach (var item in aeop_a_e_multimedia_aeop_a_e_videos_aeop_ae_video)
                {
                    aeop.Add(new AliexpressOfferProductQueryResponse.AeopAeVideoDomain()
                    {
                        MediaId = item.media_id,
                        MediaType = item.media_type,
                        PosterUrl = item.poster_url
                    });
                }
                // AeopAEVideos is set only when at least one video exists; otherwise it keeps
                // whatever value the domain type gives it by default.
                aeop_a_e_multimedia.AeopAEVideos = aeop;
            }
            // Each source property is copied field by field; a null or empty source array leaves
            // this list empty, never null.
            var aeop_ae_product_propertys = new List<AliexpressOfferProductQueryResponse.AeopAeProductPropertyDomain>();
            if (result.aeop_ae_product_propertys != null)
            {
                if (result.aeop_ae_product_propertys.Length > 0)
                {
                    foreach (var item in result.aeop_ae_product_propertys)
                    {

                        aeop_ae_product_propertys.Add(new AliexpressOfferProductQueryResponse.AeopAeProductPropertyDomain()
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
            }
            // Each source SKU becomes a new SKU domain object, in the same order as the source
            // array.
            var aeop_ae_product_s_k_us = new List<AliexpressOfferProductQueryResponse.AeopAeProductSkuDomain>();
            if (result.aeop_ae_product_s_k_us != null && result.aeop_ae_product_s_k_us?.Length > 0)
            {
                foreach (var item in result.aeop_ae_product_s_k_us)
                {
                    var sku = new AliexpressOfferProductQueryResponse.AeopAeProductSkuDomain();
                    // The SKU's own property list is built separately for each SKU and stays empty
                    // when the source SKU has no property list.
                    var sku_property = new List<AliexpressOfferProductQueryResponse.AeopSkuPropertyDomain>();
                    if (item.aeop_s_k_u_property_list != null)
                    {
                        if (item.aeop_s_k_u_property_list.Length > 0)
                        {
                            foreach (var i in item.aeop_s_k_u_property_list)
                            {
                                // ImageUrlList is assigned directly from the source item rather
                                // than rebuilt element by element like the surrounding
                                // collections.
                                sku_property.Add(
                                    new AliexpressOfferProductQueryResponse.AeopSkuPropertyDomain()
                                    {
                                        PropertyValueDefinitionName = i.property_value_definition_name,
                                        PropertyValueId = i.property_value_id,
                                        SkuImage = i.sku_image,
                                        SkuPropertyId = i.sku_property_id,
                                        ImageUrlList = i.image_url_list
                                    }
                                );
                            }
                        }
                    }
                    sku.Barcode = item.barcode;
                    sku.CurrencyCode = item.currency_code;
                    sku.Id = item.id;
                    sku.IpmSkuStock = item.ipm_sku_stock;
                    sku.SkuCode = item.sku_code;
                    sku.SkuDiscountPrice = item.sku_discount_price;
                    sku.SkuPrice = item.sku_price;
                    sku.SkuStock = item.sku_stock;
                    sku.AeopSKUPropertyList = sku_property;
                    // Each SKU gets its own newly constructed national discount price object, and
                    // no values from the source SKU are written into it.
                    sku.AeopSKUNationalDiscountPriceList = new AliexpressOfferProductQueryResponse.AeopSkuNationalDiscountPriceDomain();
                    aeop_ae_product_s_k_us.Add(sku);
                }
            }
            // Unlike the collections, this is null, not an empty object, when the source has no
            // national quote configuration.
            var aeop_national_quote_configuration = result.aeop_national_quote_configuration != null
                ? new AliexpressOfferProductQueryResponse.AeopNationalQuoteConfigurationDomain()
                {
                    ConfigurationData = result.aeop_national_quote_configuration?.configuration_data,
                    ConfigurationType = result.aeop_national_quote_configuration?.configuration_type
                }
                : null;
            // Detail sources, subjects and market images follow the same rule: a list that is
            // empty when the source is null or has no items, and otherwise one entry per source
            // item.
            var detail_source_list = new List<AliexpressOfferProductQueryResponse.DetailSourceDomain>();
            if (result.detail_source_list != null && result.detail_source_list.Any())
            {
                foreach (var item in result.detail_source_list)
                {
                    detail_source_list.Add(new AliexpressOfferProductQueryResponse.DetailSourceDomain()
                    {
                        Locale = item.locale,
                        WebDetail = item.web_detail,
                        MobileDetail = item.mobile_detail
                    });
                }
            }
            var subject_list = new List<AliexpressOfferProductQueryResponse.SubjectDomain>();
            if (result.subject_list != null && result.subject_list.Any())
            {
                foreach (var item in result.subject_list)
                {
                    subject_list.Add(new AliexpressOfferProductQueryResponse.SubjectDomain()
                    {
                        Locale = item.locale,
                        Value = item.value
                    });
                }
            }
            var market_images = new List<AliexpressOfferProductQueryResponse.MarketImageDomain>();
            if (result.market_images != null && result.market_images.Any())
            {
                foreach (var item in result.market_images)
                {
                    market_images.Add(new AliexpressOfferProductQueryResponse.MarketImageDomain()
                    {
                        ImageType = item.image_type,
                        Url = item.url
                    });
                }
            }
           // The qualification entries are gathered into a list here and converted to an array
           // only when the result is assembled.
           var  aeop_qualification_struct_lists = new List<AliexpressOfferProductQueryResponse.AeopQualificationStructList>();
            if (result.aeop_qualification_struct_list != null && result.aeop_qualification_struct_list.Any())
            {
               
                foreach (var item in result.aeop_qualification_struct_list)
                {
                    aeop_qualification_struct_lists.Add(new AliexpressOfferProductQueryResponse.AeopQualificationStructList() {
                    Key = item.key,
                    Type = item.type,
                    Value = item.value
                    });
                }
            }

            // Scalar result fields are copied as they are; collection properties receive the lists
            // built above, so every one of them except the national quote configuration is
            // non-null.
            o.Result = new AliexpressOfferProductQueryResponse.AeopFindProductResultDtoDomain()
            {
                AeopQualificationStructList = aeop_qualification_struct_lists.ToArray(),
                AddUnit = result.add_unit,
                AddWeight = result.add_weight,
                MsrEuId = result.msr_eu_id,
                BaseUnit = result.base_unit,
                BulkDiscount = result.bulk_discount,
                BulkOrder = result.bulk_order,
                CategoryId = result.category_id,
                CurrencyCode = result.currency_code,
                DeliveryTime = result.delivery_time,
                FreightTemplateId = result.freight_template_id,
                GmtCreate = result.gmt_create,
                GmtModified = result.gmt_modified,
                GrossWeight = result.gross_weight,
                GroupId = result.group_id,
                GroupIds = group_ids,
                ImageURLs = result.image_u_r_ls,
                IsPackSell = result.is_pack_sell,
                Keyword = result.keyword,
                LotNum = result.lot_num,
                PackageHeight = result.package_height,
                PackageLength = result.package_length,
                PackageWidth = result.package_width,
                PackageType = result.package_type,
                ProductId = result.product_id,
                ProductPrice = result.product_price,
                ProductStatusType = result.product_status_type,
                ProductUnit = result.product_unit,
                PromiseTemplateId = result.promise_template_id,
                ReduceStrategy = result.reduce_strategy,
                SizechartId = result.sizechart_id,
                WsDisplay = result.ws_display,
                WsOfflineDate = result.ws_offline_date,
                WsValidNum = result.ws_valid_num,
                Locale = result.locale,
                AeopAEMultimedia = aeop_a_e_multimedia,
                AeopAeProductPropertys = aeop_ae_product_propertys,
                AeopAeProductSKUs = aeop_ae_product_s_k_us,
                AeopNationalQuoteConfiguration = aeop_national_quote_configuration,
                DetailSourceList = detail_source_list,
                SubjectList = subject_list,
                MarketImages = market_images
            };
            // Successful mapping returns the same response object whose header was filled at the
            // start.
            return o;
        }
        /// <summary>
        /// Batch variant: the same header handling, plus an error_response override and a result
        /// nested one level deeper with each collection held inside a wrapper object.
        /// </summary>
        public static AliexpressOfferProductQueryResponse BatchMappingTo(this BatchOfferProductQueryModel ali)
        {
            var o = new AliexpressOfferProductQueryResponse();
            if (ali == null)
                return o;

            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t =>
                !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);

            o.Code = ali.code;
            o.Message = msg;
            o.SubCode = ali.sub_code;
            o.SubMessage = sub_msg;
            o.RequestId = ali.request_id;

            // When error_response is present, its values overwrite every header field set above
            // and the method returns without a Result. The code is turned into a string with
            // ToString to fit the Code property.
            if (ali.error_response != null)
            {
                o.Code = ali.error_response.code.ToString();
                o.Message = ali.error_response.msg;
                o.SubCode = ali.error_response.sub_code;
                o.SubMessage = ali.error_response.sub_msg;
                o.RequestId = ali.error_response.request_id;
                return o;
            }

            // The result is read from inside aliexpress_offer_product_query_response; a missing
            // wrapper or missing result ends the mapping with only the header filled.
            var result = ali?.aliexpress_offer_product_query_response?.result;
            if (result == null)
                return o;

            // Group ids sit in result.group_ids.number, so both the wrapper and its array are
            // checked before copying; either being null gives an empty list.
            var group_ids = new List<long>();
            if (result.group_ids != null)
            {
                if (result.group_ids.number != null)
                {
                    if (result.group_ids.number.Length > 0)
                    {
                        foreach (var item in result.group_ids.number)
                        {
                            group_ids.Add(item);
                        }
                    }
                }
            }

            var aeop_a_e_multimedia = new AliexpressOfferProductQueryResponse.AeopAeMultimediaDomain();
            // Videos are reached through two wrappers (aeop_a_e_videos, then aeop_ae_video), and a
            // null at any level leaves AeopAEVideos unassigned.
            var aeop_a_e_multimedia_aeop_a_e_videos_aeop_ae_video = result.aeop_a_e_multimedia?.aeop_a_e_videos?.aeop_ae_video;
            if (aeop_a_e_multimedia_aeop_a_e_videos_aeop_ae_video != null && aeop_a_e_multimedia_aeop_a_e_videos_aeop_ae_video.Length > 0)
            {
                var aeop = new List<AliexpressOfferProductQueryResponse.AeopAeVideoDomain>();
                foreach (var item in aeop_a_e_multimedia_aeop_a_e_videos_aeop_ae_video)
                {
                    aeop.Add(new AliexpressOfferProductQueryResponse.AeopAeVideoDomain()
                    {
                        MediaId = item.media_id,
                        MediaType = item.media_type,
                        PosterUrl = item.poster_url
                    });
                }
                aeop_a_e_multimedia.AeopAEVideos = aeop;
            }
            var aeop_ae_product_propertys = new List<AliexpressOfferProductQueryResponse.AeopAeProductPropertyDomain>();
            // Properties are held in aeop_ae_product_propertys.aeop_ae_product_property, and each
            // level is checked for null before the array is read.
            if (result.aeop_ae_product_propertys != null)
            {
                if (result.aeop_ae_product_propertys.aeop_ae_product_property != null)
                {
                    if (result.aeop_ae_product_propertys.aeop_ae_product_property.Length > 0)
                    {
                        foreach (var item in result.aeop_ae_product_propertys.aeop_ae_product_property)
                        {

                            aeop_ae_product_propertys.Add(new AliexpressOfferProductQueryResponse.AeopAeProductPropertyDomain()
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
                }
            }
            var aeop_ae_product_s_k_us = new List<AliexpressOfferProductQueryResponse.AeopAeProductSkuDomain>();
            if (result.aeop_ae_product_s_k_us != null)
            {
                // A null SKU array or one with no items skips the loop, leaving the SKU list
                // empty.
                if (result.aeop_ae_product_s_k_us.aeop_ae_product_sku?.Length > 0)
                {
                    foreach (var item in result.aeop_ae_product_s_k_us?.aeop_ae_product_sku)
                    {
                        var sku = new AliexpressOfferProductQueryResponse.AeopAeProductSkuDomain();
                        var sku_property = new List<AliexpressOfferProductQueryResponse.AeopSkuPropertyDomain>();
                        // SKU properties are nested as aeop_s_k_u_property_list.aeop_sku_property,
                        // and a null at either level gives the SKU an empty property list.
                        if (item.aeop_s_k_u_property_list != null)
                        {
                            if (item.aeop_s_k_u_property_list.aeop_sku_property != null)
                            {
                                if (item.aeop_s_k_u_property_list.aeop_sku_property.Length > 0)
                                {
                                    foreach (var i in item.aeop_s_k_u_property_list.aeop_sku_property)
                                    {
                                        sku_property.Add(
                                            new AliexpressOfferProductQueryResponse.AeopSkuPropertyDomain()
                                            {
                                                PropertyValueDefinitionName = i.property_value_definition_name,
                                                PropertyValueId = i.property_value_id,
                                                SkuImage = i.sku_image,
                                                SkuPropertyId = i.sku_property_id
                                            }
                                        );
                                    }
                                }
                            }
                        }
                        sku.Barcode = item.barcode;
                        sku.CurrencyCode = item.currency_code;
                        sku.Id = item.id;
                        sku.IpmSkuStock = item.ipm_sku_stock;
                        sku.SkuCode = item.sku_code;
                        sku.SkuDiscountPrice = item.sku_discount_price;
                        sku.SkuPrice = item.sku_price;
                        sku.SkuStock = item.sku_stock;
                        sku.AeopSKUPropertyList = sku_property;
                        sku.AeopSKUNationalDiscountPriceList = new AliexpressOfferProductQueryResponse.AeopSkuNationalDiscountPriceDomain();
                        aeop_ae_product_s_k_us.Add(sku);
                    }
                }
            }
            // As in the flat mapping, this is null when the source has no national quote
            // configuration.
            var aeop_national_quote_configuration = result.aeop_national_quote_configuration != null
                ? new AliexpressOfferProductQueryResponse.AeopNationalQuoteConfigurationDomain()
                {
                    ConfigurationData = result.aeop_national_quote_configuration?.configuration_data,
                    ConfigurationType = result.aeop_national_quote_configuration?.configuration_type
                }
                : null;
            var detail_source_list = new List<AliexpressOfferProductQueryResponse.DetailSourceDomain>();
            // Detail sources, subjects and market images each unwrap one inner array
            // (detail_source, subject, market_image), and a null wrapper or null inner array gives
            // an empty list.
            if (result.detail_source_list != null)
            {
                if (result.detail_source_list.detail_source != null && result.detail_source_list.detail_source.Any())
                {
                    foreach (var item in result.detail_source_list.detail_source)
                    {
                        detail_source_list.Add(new AliexpressOfferProductQueryResponse.DetailSourceDomain()
                        {
                            Locale = item.locale,
                            WebDetail = item.web_detail,
                            MobileDetail = item.mobile_detail
                        });
                    }
                }
            }
            var subject_list = new List<AliexpressOfferProductQueryResponse.SubjectDomain>();
            if (result.subject_list != null)
            {
                if (result.subject_list.subject != null && result.subject_list.subject.Any())
                {
                    foreach (var item in result.subject_list.subject)
                    {
                        subject_list.Add(new AliexpressOfferProductQueryResponse.SubjectDomain()
                        {
                            Locale = item.locale,
                            Value = item.value
                        });
                    }
                }
            }
            var market_images = new List<AliexpressOfferProductQueryResponse.MarketImageDomain>();
            if (result.market_images != null)
            {
                if (result.market_images.market_image != null && result.market_images.market_image.Any())
                {
                    foreach (var item in result.market_images.market_image)
                    {
                        market_images.Add(new AliexpressOfferProductQueryResponse.MarketImageDomain()
                        {
                            ImageType = item.image_type,
                            Url = item.url
                        });
                    }
                }
            }

            // The result is assembled from the same field set as the flat mapping, with collection
            // values taken from the unwrapped lists built above.
            o.Result = new AliexpressOfferProductQueryResponse.AeopFindProductResultDtoDomain()
            {
                AddUnit = result.add_unit,
                MsrEuId = result.msr_eu_id,
                AddWeight = result.add_weight,
                BaseUnit = result.base_unit,
                BulkDiscount = result.bulk_discount,
                BulkOrder = result.bulk_order,
                CategoryId = result.category_id,
                CurrencyCode = result.currency_code,
                DeliveryTime = result.delivery_time,
                FreightTemplateId = result.freight_template_id,
                GmtCreate = result.gmt_create,
                GmtModified = result.gmt_modified,
                GrossWeight = result.gross_weight,
                GroupId = result.group_id,
                GroupIds = group_ids,
                ImageURLs = result.image_u_r_ls,
                IsPackSell = result.is_pack_sell,
                Keyword = result.keyword,
                LotNum = result.lot_num,
                PackageHeight = result.package_height,
                PackageLength = result.package_length,
                PackageWidth = result.package_width,
                PackageType = result.package_type,
                ProductId = result.product_id,
                ProductPrice = result.product_price,
                ProductStatusType = result.product_status_type,
                ProductUnit = result.product_unit,
                PromiseTemplateId = result.promise_template_id,
                ReduceStrategy = result.reduce_strategy,
                SizechartId = result.sizechart_id,
                WsDisplay = result.ws_display,
                WsOfflineDate = result.ws_offline_date,
                WsValidNum = result.ws_valid_num,
                Locale = result.locale,
                AeopAEMultimedia = aeop_a_e_multimedia,
                AeopAeProductPropertys = aeop_ae_product_propertys,
                AeopAeProductSKUs = aeop_ae_product_s_k_us,
                AeopNationalQuoteConfiguration = aeop_national_quote_configuration,
                DetailSourceList = detail_source_list,
                SubjectList = subject_list,
                MarketImages = market_images
            };
            // Reached only when there is no error_response and a result exists.
            return o;
        }
    }
}
