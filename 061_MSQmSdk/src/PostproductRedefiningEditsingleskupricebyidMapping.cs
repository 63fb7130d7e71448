/*
 * Maps the single-SKU price edit reply model onto an
 * AliexpressPostproductEditsingleskupriResponse. It merges the messages, passes the sub-message
 * through Commom.ErrorCn and copies the codes and request id, then returns early when there is no
 * result. Otherwise each error detail is rebuilt with its own copied list of product ids, and the
 * details are collected into an array. The result's success flag, error fields, modify count and
 * product id are copied alongside.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductRedefiningEditsingleskupricebyidMapping
    {
        public static AliexpressPostproductEditsingleskupriResponse MappingTo(this PostproductRedefiningEditsingleskupricebyidModel ali)
        {
            AliexpressPostproductEditsingleskupriResponse res = new AliexpressPostproductEditsingleskupriResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                // Dash-joining only non-blank text means two filled fields give "first-second",
                // and one filled field comes through unchanged.
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                if (ali.result == null)
                {
                    return res;
                }
                else
                {
                    var ErrorDetails = ali.result.error_details;
                    List<AliexpressPostproductEditsingleskupriResponse.ErrorDetailDomain> errorDetail = new List<AliexpressPostproductEditsingleskupriResponse.ErrorDetailDomain>();
                    if (ErrorDetails != null && ErrorDetails.Length > 0)
                    {
                        foreach (var item in ErrorDetails)
                        {
                            // A new list for each detail keeps each detail's ids separate, and a
                            // detail with null or no ids gets an empty ProductIds list.
                            List<string> ids = new List<string>();
                            if (item.product_ids != null && item.product_ids.Length > 0)
                            {
                                foreach (var e in item.product_ids)
                                {
                                    ids.Add(e);
                                }
                            }
                            // For a reply with two details whose ids are ["1","2"] and null, this
                            // produces two entries, one with two ids and one with zero ids.
                            errorDetail.Add(new AliexpressPostproductEditsingleskupriResponse.ErrorDetailDomain()
                            {
                                ErrorCode = item.error_code,
                                ProductIds = ids
                            });
                        }
                    }

                    // ErrorDetails is an array built from the list, so it is empty, not missing,
                    // when the reply lists no details.
                    var result = new AliexpressPostproductEditsingleskupriResponse.AeopModifyProductResponseDomain()
                    {
                        ErrorCode = ali.result.error_code,
                        ErrorDetails = errorDetail.ToArray(),
                        Success = ali.result.success,
                        ErrorMessage = ali.result.error_message,
                        ModifyCount = ali.result.modify_count,
                        ProductId = ali.result.product_id
                    };
                    res.Result = result;
                }
                return res;
            }
        }
    }
}
