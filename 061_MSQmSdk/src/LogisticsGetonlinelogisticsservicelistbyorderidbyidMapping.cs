/*
 * Maps an online-logistics-service model onto the Qimen
 * AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse through the extension method
 * MappinigTo. Status and message fields are copied first. Each entry of result_list then becomes
 * one AeopOnlineLogisticsServiceResultDomain carrying its own fee list and available-service list,
 * and the collected entries are assigned to ResultList. A null model returns an empty response. A
 * null result_list returns after the status fields, with ResultList left unassigned.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsGetonlinelogisticsservicelistbyorderidbyidMapping
    {
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse MappinigTo(this LogisticsGetonlinelogisticsservicelistbyorderidbyidModel ali)
        {
            var res = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse();

            if (ali == null)
            {
                return res;
            }
            var msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub message is replaced by what Commom.ErrorCn returns for it.
            submsg = Commom.ErrorCn(submsg);
            res.Code = ali.code;
            res.Message = msg;
            res.SubCode = ali.sub_code;
            res.SubMessage = submsg;
            res.RequestId = ali.request_id;
            var results = ali.result_list;
            // This list is created before the null check on result_list, so it is dropped on that
            // early return. An empty result_list instead reaches the end and yields an empty,
            // assigned ResultList.
            var resultes = new System.Collections.Generic.List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse.AeopOnlineLogisticsServiceResultDomain>();

            if (results == null)
            {
                return res;
            }

            foreach (var item in results)
            {
                // Both inner lists are created anew for every result, so entries never share a
                // list, and each stays empty when its source is null or empty.
                var otherfees = new System.Collections.Generic.List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse.AeopOnlineLogisticsFeeItemDomain>();
                var available_Logistic_Service_List = new System.Collections.Generic.List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse.Logistic_Service>();

                if (item.other_fees != null && item.other_fees.Any())
                {
                    foreach (var fee in item.other_fees)
                    {
                        otherfees.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse.AeopOnlineLogisticsFeeItemDomain
                        {
                            Amount = fee.amount,
                            Code = fee.code,
                            Curreny = fee.curreny,
                            Name = fee.name
                        });
                    };
                }

                if (item.available_logistic_service_list != null && item.available_logistic_service_list.Any())
                {
                    foreach (var service in item.available_logistic_service_list)
                    {
                        // Each available service keeps only its name and code.
                        available_Logistic_Service_List.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse.Logistic_Service
                        {
                            Name = service.name,
                            Code = service.code
                        });
                    };
                }

                // The fee and service lists built above are attached here, together with eight
                // scalar fields copied unchanged from the source item.
                resultes.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse.AeopOnlineLogisticsServiceResultDomain
                {
                    DeliveryAddress = item.delivery_address,
                    ExpressLogisticsService = item.express_logistics_service,
                    LogisticsServiceId = item.logistics_service_id,
                    LogisticsServiceName = item.logistics_service_name,
                    LogisticsTimeliness = item.logistics_timeliness,
                    WarehouseName = item.warehouse_name,
                    TrialResult = item.trial_result,
                    RecommendIndex = item.recommend_index,
                    OtherFees = otherfees,
                    AvailableLogisticServiceList = available_Logistic_Service_List
                });
            }

            res.ResultList = resultes;
            return res;
        }
    }
}
