/*
 * Maps the query-product-group-id reply model onto an
 * AliexpressRedefiningQueryproductgroupidbyproductResponse. It performs the shared message merge,
 * converts the sub-message with Commom.ErrorCn and copies the codes and request id. A present
 * result is then turned into a result domain whose TargetList holds one holder per reply entry,
 * carrying only its group id. A null model returns a new empty response, and a null result leaves
 * Result unset.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class RedefiningQueryproductgroupidbyproductMapping
    {
        public static AliexpressRedefiningQueryproductgroupidbyproductResponse MappingTo(this RedefiningQueryproductgroupidbyproductModel ali)
        {
            AliexpressRedefiningQueryproductgroupidbyproductResponse res = new AliexpressRedefiningQueryproductgroupidbyproductResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                // msg and message are dash-joined only when non-blank, giving "a-b" for two values
                // and "a" for one.
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                var result = ali?.result;
                if (result != null)
                {
                    List<AliexpressRedefiningQueryproductgroupidbyproductResponse.AeopAeProductGroupIdHolderDomain> target_list = new List<AliexpressRedefiningQueryproductgroupidbyproductResponse.AeopAeProductGroupIdHolderDomain>();
                    // Without target entries the loop is skipped and TargetList is an empty list,
                    // so callers still get a list whenever result exists.
                    if (result.target_list != null && result.target_list.Any())
                    {
                        foreach (var item in result.target_list)
                        {
                            // Only group_id is taken from each entry; no other entry field is
                            // mapped.
                            target_list.Add(new AliexpressRedefiningQueryproductgroupidbyproductResponse.AeopAeProductGroupIdHolderDomain()
                            {
                                GroupId = item.group_id
                            });
                        }
                    }
                    res.Result = new AliexpressRedefiningQueryproductgroupidbyproductResponse.AeopResultDtoDomain()
                    {
                        ErrorCode = result.error_code,
                        ErrorMessage = result.error_message,
                        Success = result.success,
                        TimeStamp = result.time_stamp,
                        TargetList = target_list
                    };
                    res.RequestId = ali.request_id;

                }

                return res;
            }
        }
    }
}
