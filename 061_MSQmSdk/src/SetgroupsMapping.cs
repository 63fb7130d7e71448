/*
 * Maps the set-groups reply model onto an AliexpressPostproductSetgroupsResponse. It performs the
 * shared message merge, calls Commom.ErrorCn and copies the codes and request id. A present result
 * is copied into a result domain whose TargetList starts empty and then receives each reply target
 * string in order, with the time stamp set last. A null model or null result leaves Result as the
 * new response holds it.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class SetgroupsMapping
    {
        public static AliexpressPostproductSetgroupsResponse MappingTo(this SetgroupsModel ali)
        {
            AliexpressPostproductSetgroupsResponse res = new AliexpressPostproductSetgroupsResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                if (ali.result != null)
                {
                    // error_code is stored as its ToString text, and TargetList begins empty so
                    // the loop below can fill it.
                    res.Result = new AliexpressPostproductSetgroupsResponse.AeopResultDtoDomain()
                    {
                        ErrorCode = ali.result.error_code.ToString(),
                        ErrorMessage = ali.result.error_message,
                        Success = ali.result.success,
                        TargetList = new List<string>()
                    };
                    // A null or empty target list leaves TargetList empty rather than unset.
                    if (ali.result.target_list != null && ali.result.target_list.Length > 0)
                    {
                        foreach (var item in ali.result.target_list)
                        {
                            res.Result.TargetList.Add(item);
                        }
                    }
                    res.Result.TimeStamp = ali.result.time_stamp;
                }

            }
            return res;
        }
    }
}
