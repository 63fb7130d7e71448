/*
 * Maps an AliExpress logistics service query model onto the QimenCloud response type. After the
 * shared envelope fields, result_response becomes ResultResponse. Each of its results is copied
 * with two nested lists: available services and other fees. The result loop writes into
 * rsp.ResultResponse, so that object must be created before the loop runs.
 */
using System.Linq;
using Newtonsoft.Json;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class AliexpressLogisticsServiceQueryMapping
    {
        /// <summary>
        /// 这里就是映射的方法,将ali的转换为QM的方法,直接通过.MappingTo调用
        /// </summary>
        public static AliexpressLogisticsServiceQueryResponse MappingTo(this AliexpressLogisticsServiceQueryModel ali)
        {
            var rsp = new AliexpressLogisticsServiceQueryResponse();
            // Null input returns a new response holding only default values.
            if (ali == null) {return rsp;}

            // Null or blank parts are dropped and the rest are joined by "-". For example, "A"
            // plus "B" gives "A-B", and two blanks give "".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub-message, even when empty, goes through Commom.ErrorCn, and its result
            // is stored.
            sub_msg = Commom.ErrorCn(sub_msg);

            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = sub_msg;
            rsp.RequestId = ali.request_id;
        
            // ResultResponse is null exactly when result_response is null. In that case the
            // null-conditional check below fails, so ResultList is never reached through a null
            // reference.
            rsp.ResultResponse = ali.result_response != null ? new()
            {
                ErrorDesc = ali.result_response.error_desc,
                IsSuccess = ali.result_response.is_success,
            } : null;
            // The loop needs at least one result; a null or empty result_list leaves ResultList
            // unset.
            if ( ali.result_response?.result_list?.Any() == true)
            {
                rsp.ResultResponse.ResultList = new();
                foreach (var add in ali.result_response.result_list)
                {
                    // The result's scalar fields are copied first, and its child lists are added
                    // afterward, each only when non-empty.
                    var item2 = new AliexpressLogisticsServiceQueryResponse.ResultDomain()
                    {
                         DeliveryAddress= add.delivery_address,
                         DiscountTrialResult= add.discount_trial_result,
                         IsExpressLogisticsService= add.is_express_logistics_service,
                         LogisticsServiceId= add.logistics_service_id,
                         LogisticsServiceName= add.logistics_service_name,
                         LogisticsTimeliness= add.logistics_timeliness,
                         RecommendIndex= add.recommend_index,
                         TrialResult= add.trial_result,
                         WarehouseName= add.warehouse_name,
                    };

                    // Services keep their source order, and an empty or null source leaves
                    // AvailableLogisticServiceList unset rather than empty.
                    if (add.available_logistic_service_list?.Any() == true)
                    {
                        item2.AvailableLogisticServiceList = new();
                        foreach (var addL in add.available_logistic_service_list)
                        {
                            var itemL = new AliexpressLogisticsServiceQueryResponse.AvailablelogisticservicelistDomain()
                            {
                                 Code= addL.code,
                                  Name= addL.name,
                                   ResourceCode= addL.resource_code,
                            };
                            item2.AvailableLogisticServiceList.Add(itemL);
                        }
                    
                    }
                    // Other fees follow the same rule, and each fee copies Amount, Code, Curreny
                    // and Name as they are.
                    if (add.other_fees?.Any() == true)
                    {
                        item2.OtherFees = new();
                        foreach (var addL in add.other_fees)
                        {
                            var itemL = new AliexpressLogisticsServiceQueryResponse.OtherfeesDomain()
                            {
                                 Amount= addL.amount,
                                  Code= addL.code,
                                   Curreny= addL.curreny,
                                    Name= addL.name,
                            };
                            item2.OtherFees.Add(itemL);
                        }
                    
                    }
                    // The result is appended only after both child lists are filled.
                    rsp.ResultResponse.ResultList.Add(item2);
                }
            }
            return rsp;
        }
    }
}
