/*
 * Maps two shapes of logistics order detail data onto the same Qimen
 * AliexpressLogisticsQuerylogisticsorderdetailResponse, as extension methods. MappingTo reads a
 * flat model in which the order list and each order's fee and service lists are plain arrays.
 * BatchMappingTo reads a nested model in which each list sits inside a wrapper object, and which
 * may also carry an error_response that takes precedence over everything else. Both methods merge
 * their message texts with "-" and pass the merged sub-message through Commom.ErrorCn. They then
 * copy every order entry, with its fee list and service list, into new response domain objects.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsQuerylogisticsorderdetaildMapping
    {
        /// <summary>
        /// A null ali gives a freshly constructed response with nothing set. Otherwise Result is
        /// always created, even when ali.result is null, and ResultList ends up as a list, empty
        /// when there are no entries.
        /// </summary>
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse MappingTo(this
            QuerylogisticsorderdetailModel ali)
        {
            var result = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse();

            if (ali == null) { return result; }

            // Keeps only the non-blank values of msg and message and joins them with "-". For
            // example, "Error" and "Timeout" give "Error-Timeout", and a single non-blank value
            // stands alone. If both are blank, the result is the empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Only the merged sub-message goes through Commom.ErrorCn; Message is stored exactly
            // as joined.
            submsg = Commom.ErrorCn(submsg);
            result.Code = ali.code;
            result.Message = msg;
            result.SubCode = ali.sub_code;
            result.SubMessage = submsg;
            result.RequestId = ali.request_id;

            // Because of the ?. on ali.result, each of the three fields is null when result is
            // missing; otherwise each holds the ToString of its source value.
            result.Result = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.AeopLogisticsOrderDetailQueryResultDomain
            {
                Success = ali.result?.success.ToString(),
                CurrentPage = ali.result?.current_page.ToString(),
                TotalPage = ali.result?.total_page.ToString(),
            };

            var aeops = new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.AeopLogisticsOrderDetailDTODomain>();

            // ons stays null when result is missing, so the loop is skipped and ResultList becomes
            // an empty list.
            var ons = ali.result?.result_list;
            if (ons != null && ons.Length > 0)
            {
                foreach (var on in ons)
                {
                    // Each entry gets its own fee list. When logistics_fee_list is absent or
                    // empty, the list stays empty rather than null.
                    var MoneyDomains =
                        new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.MoneyDomain>();
                    if (on.logistics_fee_list != null && on.logistics_fee_list.Any())
                    {
                        
                        foreach (var tn in on.logistics_fee_list)
                        {
                            // Cent is copied as it is for list items, while the single
                            // LogisticsFee further down converts cent with ToString.
                            MoneyDomains.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                MoneyDomain()
                                {
                                    Amount = tn.amount,
                                    CurrencyCode = tn.currency_code,
                                    Cent = tn.cent,
                                });
                        }
                    }

                    // The service list follows the same rule: it is empty, never null, when
                    // logistics_service_list is absent or empty.
                    var LogisticsServices =
                        new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                            LogisticsServiceDto>();
                    if (on.logistics_service_list != null && on.logistics_service_list.Any())
                    {
                        
                        foreach (var tn in on.logistics_service_list)
                        {
                            LogisticsServices.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                LogisticsServiceDto()
                                {
                                    Code = tn.code,
                                    ResourceCode = tn.resource_code,
                                });
                        }
                    }

                    // LogisticsFee is always a new MoneyDomain. When on.logistics_fee is null, its
                    // three fields are null; the property itself is not left null.
                    aeops.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                        AeopLogisticsOrderDetailDTODomain
                        {
                            ChannelCode = on.channel_code,
                            GmtCreate = on.gmt_create,
                            InternationalLogisticsNum = on.international_logistics_num,
                            InternationalLogisticsType = on.international_logistics_type,
                            LogisticsFee =
                                new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                    MoneyDomain()
                                    {
                                        Amount = on.logistics_fee?.amount,
                                        Cent = on.logistics_fee?.cent.ToString(),
                                        CurrencyCode = on.logistics_fee?.currency_code
                                    },
                            LogisticsOrderId = on.logistics_order_id,
                            LogisticsStatus = on.logistics_status,
                            OutOrderCode = on.out_order_code,
                            TradeOrderId = on.trade_order_id,
                            LogisticsFeeList = MoneyDomains,
                            LogisticsServiceList = LogisticsServices
                        });
                }
            }

            // Runs on every non-null input, so ResultList is set even when no entries were mapped.
            result.Result.ResultList = aeops;

            return result;
        }


        /// <summary>
        /// Field precedence runs in three steps. First the top-level fields are set, then
        /// error_response, when present, overwrites them and ends the method. Finally, on the
        /// success path, the wrapped response's request_id replaces RequestId.
        /// </summary>
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse BatchMappingTo(
            this BatchQuerylogisticsorderdetailModel ali)
        {
            var result = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse();

            if (ali == null)
            {
                return result;
            }



            // error_response's msg and sub_msg join the merge as a third part. For example, "A", a
            // blank message and "C" give "A-C".
            var msg = string.Join("-", new[] { ali.msg, ali.message, ali.error_response?.msg }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message,ali.error_response?.sub_msg }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);

            result.Code = ali.code;
            result.Message = msg;
            result.SubCode = ali.sub_code;
            result.SubMessage = submsg;
            result.RequestId = ali.request_id;

            // In this case Code becomes error_response.code converted with ToString. SubMessage
            // takes error_response.sub_msg directly, without the Commom.ErrorCn step. Result is
            // left unset.
            if (ali.error_response!=null)
            {
                result.Code = ali.error_response.code.ToString();
                result.Message = ali.error_response.msg;
                result.SubCode = ali.error_response.sub_code;
                result.SubMessage = ali.error_response.sub_msg;
                result.RequestId = ali.error_response.request_id;
                return result;
            }


            // When the wrapped response or its result is missing, Result stays null and only the
            // top-level header fields are returned.
            var r = ali.aliexpress_logistics_querylogisticsorderdetail_response?.result;

            if (r!=null)
            {
                result.Result =
                    new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                        AeopLogisticsOrderDetailQueryResultDomain
                        {
                            Success = r?.success.ToString(),
                            CurrentPage = r?.current_page.ToString(),
                            TotalPage = r?.total_page.ToString()
                        };

                var aeops =
                    new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                        AeopLogisticsOrderDetailDTODomain>();
                // Order entries sit one level deeper than in MappingTo, under
                // result_list.aeop_logistics_order_detail_dto. A missing wrapper yields null here,
                // so no entries are mapped.
                var ons = r?.result_list?.aeop_logistics_order_detail_dto;
                if (ons != null && ons.Length > 0)
                {
                    foreach (var on in ons)
                    {
                        var MoneyDomains =
                            new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                MoneyDomain>();
                        // Fee items are read from the money array inside logistics_fee_list. The
                        // ?. covers a missing wrapper, and the list stays empty in that case.
                        if (on.logistics_fee_list?.money!=null && on.logistics_fee_list.money.Any())
                        {
                            foreach (var tn in on.logistics_fee_list.money)
                            {
                                MoneyDomains.Add(
                                    new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                        MoneyDomain()
                                        {
                                            Amount = tn.amount,
                                            CurrencyCode = tn.currency_code,
                                            Cent = tn.cent,
                                        });
                            }
                        }

                        var LogisticsServices =
                            new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                LogisticsServiceDto>();
                        // Service items come from logistics_service_dto inside
                        // logistics_service_list, with the same empty-list outcome when either
                        // level is missing.
                        if (on.logistics_service_list?.logistics_service_dto!=null && on.logistics_service_list.logistics_service_dto.Any())
                        {
                            foreach (var tn in on.logistics_service_list.logistics_service_dto)
                            {
                                LogisticsServices.Add(
                                    new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                        LogisticsServiceDto()
                                        {
                                            Code = tn.code,
                                            ResourceCode = tn.resource_code,
                                        });
                            }
                        }

                        aeops.Add(
                            new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                AeopLogisticsOrderDetailDTODomain
                                {
                                    ChannelCode = on.channel_code,
                                    GmtCreate = on.gmt_create,
                                    InternationalLogisticsNum = on.international_logistics_num,
                                    InternationalLogisticsType = on.international_logistics_type,
                                    LogisticsFee =
                                        new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse.
                                            MoneyDomain()
                                            {
                                                Amount = on.logistics_fee?.amount,
                                                Cent = on.logistics_fee?.cent.ToString(),
                                                CurrencyCode = on.logistics_fee?.currency_code
                                            },
                                    LogisticsOrderId = on.logistics_order_id,
                                    LogisticsStatus = on.logistics_status,
                                    OutOrderCode = on.out_order_code,
                                    TradeOrderId = on.trade_order_id,
                                    LogisticsFeeList = MoneyDomains,
                                    LogisticsServiceList = LogisticsServices
                                });
                    }
                }

                result.Result.ResultList = aeops;
                // The wrapped response's request_id overwrites the top-level one, even when it is
                // null.
                result.RequestId = ali.aliexpress_logistics_querylogisticsorderdetail_response?.request_id;
            }

            

            return result;
        }
    }
}
