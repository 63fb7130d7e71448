/*
 * Maps a logistics-service list model onto the Qimen
 * AliexpressLogisticsListlogisticsserviceResponse. After the status and merged message fields,
 * ErrorDesc, ErrorCode and ResultSuccess are copied on both paths. ResultList is assigned only
 * when result_list is present, with one AeopLogisticsServiceResultDomain per entry. A null model
 * returns an empty response.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsListlogisticsservicebyidMapping
    {
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsListlogisticsserviceResponse MappingTo(this LogisticsListlogisticsservicebyidModel ali)
        {
            var res = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsListlogisticsserviceResponse();
            if (ali == null)
            {
                return res;
            }
            var msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub message is replaced by the value Commom.ErrorCn returns for it.
            submsg = Commom.ErrorCn(submsg);
            res.Code = ali.code;
            res.Message = msg;
            res.SubCode = ali.sub_code;
            res.SubMessage = submsg;
            res.RequestId = ali.request_id;

            // A null result_list returns early after copying ErrorDesc, ErrorCode and ResultSuccess;
            // ResultList stays unset in that case.
            if (ali.result_list == null)
            {
                res.ErrorDesc = ali.error_desc;
                res.ErrorCode = ali.error_code;
                res.ResultSuccess = ali.result_success;
                return res;
            }

            var list = ali.result_list;
            // An empty result_list array skips the loop but still reaches the end, so it yields an
            // empty, assigned ResultList rather than leaving ResultList unset as the null case
            // does.
            var AeopLogisticsServiceResultDomainList = new System.Collections.Generic.List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsListlogisticsserviceResponse.AeopLogisticsServiceResultDomain>();

            if (list != null && list.Length > 0)
            {
                foreach (var item in list)
                {
                    // Seven fields of each service entry are copied, with the minimum and maximum
                    // process days passed through unchanged.
                    AeopLogisticsServiceResultDomainList.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsListlogisticsserviceResponse.AeopLogisticsServiceResultDomain
                    {
                        RecommendOrder = item.recommend_order,
                        TrackingNoRegex = item.tracking_no_regex,
                        MinProcessDay = item.min_process_day,
                        MaxProcessDay = item.max_process_day,
                        LogisticsCompany = item.logistics_company,
                        DisplayName = item.display_name,
                        ServiceName = item.service_name
                    });
                }

            }
            // These three assignments repeat those of the early-return branch, so both paths set
            // them the same way.
            res.ErrorDesc = ali.error_desc;
            res.ErrorCode = ali.error_code;
            res.ResultSuccess = ali.result_success;
            res.ResultList = AeopLogisticsServiceResultDomainList;
            return res;
        }
    }
}
