/*
 * Converts an Ali online-logistics-info model into the QimenCloud response type by copying fields
 * one to one. The message, code, request id and paging fields are set first. Then each element of
 * result_list becomes a ResultDomain carrying its fee, fee list and service list. A null model
 * yields a fresh, unfilled response rather than null.
 */
using System.Linq;
using Newtonsoft.Json;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class AliLogisticsRedefiningGetonlinelogisticsinfoMappint
    {
        /// <summary>
        /// 这里就是映射的方法,将ali的转换为QM的方法,直接通过.MappingTo调用
        /// </summary>
        public static AliLogisticsRedefiningGetonlinelogisticsinfoResponse MappingTo(this AliLogisticsRedefiningGetonlinelogisticsinfoModel ali)
        {
            var rsp = new AliLogisticsRedefiningGetonlinelogisticsinfoResponse();
            // Returning a new instance instead of null lets callers read Code or IsSuccess without
            // a null check, and every field keeps its default.
            if (ali == null) {return rsp;}

            // Both message fields are merged and null or blank ones are skipped. For example, msg
            // "A" with message "B" gives "A-B", a single value gives just that value, and neither
            // gives an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The sub-messages are merged the same way and stored as joined.
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = sub_msg;
            rsp.RequestId = ali.request_id;
        
            rsp.TotalPage = (long)ali.total_page;
            rsp.ErrorDesc = ali.error_desc;
            rsp.IsSuccess = ali.is_success;
            rsp.CurrentPage = (long)ali.current_page;
            // A null result_list leaves ResultList untouched, but an empty one still produces a
            // new empty list. The nested fee and service lists below work differently and become
            // null when their source is empty.
            if (ali.result_list != null)
            {
                rsp.ResultList = new();
                foreach (var add in ali.result_list)
                {
                    // Results keep their source order, and each one is built in a single
                    // initializer, so a missing logistics_fee maps to a null LogisticsFee.
                    rsp.ResultList.Add(new AliLogisticsRedefiningGetonlinelogisticsinfoResponse.ResultDomain()
                    {
                        ChannelCode = add.channel_code,
                        ChinaLogisticsType = add.china_logistics_type,
                        InternationallogisticsId = add.internationallogistics_id,
                        InternationalLogisticsType = add.international_logistics_type,
                        LogisticsStatus = add.logistics_status,
                        LpNumber = add.lp_number,
                        OrderId = add.order_id,
                        SolutionCode = add.solution_code,
                        OnlineLogisticsId = add.online_logistics_id,

                        LogisticsFee = add.logistics_fee != null ? new()
                        {
                            Amount = add.logistics_fee.amount,
                            Cent = (long)add.logistics_fee.cent,
                            CurrencyCode = add.logistics_fee.currency_code,
                        } : null,
                          
                        LogisticsFeeList = add.logistics_fee_list?.Any() == true ? add.logistics_fee_list.Select(s => new AliLogisticsRedefiningGetonlinelogisticsinfoResponse.MoneyDomain()
                        {
                            Amount = s.amount,
                            Cent = (long)s.cent,
                            CurrencyCode = s.currency_code,
                        }).ToList() : null,

                        LogisticsServiceList = add.logistics_service_list?.Any() == true ? add.logistics_service_list.Select(s => new AliLogisticsRedefiningGetonlinelogisticsinfoResponse.LogisticsServiceDtoDomain()
                        {
                            Code = s.code,
                            ResourceCode = s.resource_code,
                        }).ToList() : null,
                    });
                }
            }

            return rsp;
        }
    }
}
