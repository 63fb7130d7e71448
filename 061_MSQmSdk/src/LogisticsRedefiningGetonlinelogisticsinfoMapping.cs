/*
 * Maps GetonlinelogisticsinfoModel onto the Qimen online logistics info response. It copies the
 * header fields, with "-"-merged message texts, along with the error and success fields. When
 * result_list is present, it also copies the paging values and every warehouse order entry,
 * including its fee.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsRedefiningGetonlinelogisticsinfoMapping
    {
        /// <summary>
        /// A null ali gives a freshly constructed response with nothing set.
        /// </summary>
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsinfoResponse MappingTo(this GetonlinelogisticsinfoModel ali)
        {
            var result = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsinfoResponse();

            if (ali == null) { return result; }

            // Only non-blank values are joined with "-". Two blank values give the empty string.
            // The merged sub-message then goes through Commom.ErrorCn.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);

            result.Code = ali.code;
            result.Message = msg;
            result.SubCode = ali.sub_code;
            result.SubMessage = submsg;
            result.RequestId = ali.request_id;
            // These three fields are set before the result_list check, so error details are kept
            // even when result_list is null.
            result.ErrorCode = ali.error_code;
            result.ErrorDesc = ali.error_desc;
            result.IsSuccess = ali.is_success;

            // Paging fields are copied only when result_list is present.
            if (ali.result_list!=null)
            {
                result.CurrentPage = ali.current_page;
                result.TotalPage = ali.total_page;

                // A present but empty result_list still sets the paging fields and gives an empty
                // ResultList.
                var l =
                    new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsinfoResponse.
                        AeopLogisticsWarehouseOrderResultDomain>();
                if (ali.result_list != null && ali.result_list.Length > 0)
                {
                    foreach (var il in ali.result_list)
                    {
                        // Each entry's fee becomes a new LogisticsFeeDomain, with amount, cent and
                        // currency_code copied straight from il.logistics_fee.
                        l.Add(
                            new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsinfoResponse.
                                AeopLogisticsWarehouseOrderResultDomain()
                                {
                                    ChannelCode = il.channel_code,
                                    ChinaLogisticsType = il.china_logistics_type,
                                    InternationalLogisticsType = il.international_logistics_type,
                                    InternationallogisticsId = il.internationallogistics_id,
                                    LogisticsFee =
                                        new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsinfoResponse.
                                            LogisticsFeeDomain()
                                            {
                                                Amount = il.logistics_fee.amount,
                                                Cent = il.logistics_fee.cent,
                                                CurrencyCode = il.logistics_fee.currency_code
                                            },
                                    LogisticsStatus = il.logistics_status,
                                    LpNumber = il.lp_number,
                                    OnlineLogisticsId = il.online_logistics_id,
                                    OrderId = il.order_id
                                });
                    }
                }

                result.ResultList = l;
            }

            

            return result;
        }
    }
}
