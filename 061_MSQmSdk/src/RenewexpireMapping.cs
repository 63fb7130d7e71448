/*
 * Converts the renew-expire reply model into an AliexpressPostproductRenewexpireResponse. Messages
 * are merged, the sub-message is run through Commom.ErrorCn, and the codes and request id are
 * copied; a missing result returns early. Otherwise Result is created with an empty ErrorDetails
 * list, and each reply error detail contributes its json text. The remaining result fields are set
 * afterwards on the same object.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class RenewexpireMapping
    {
        public static AliexpressPostproductRenewexpireResponse MappingTo(this RenewexpireModel ali)
        {
            AliexpressPostproductRenewexpireResponse res = new AliexpressPostproductRenewexpireResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                // Only non-blank parts are joined, so "a" and null give "a".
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
                    // ErrorDetails must exist before the loop adds to it, and with no reply
                    // details it stays empty.
                    res.Result = new AliexpressPostproductRenewexpireResponse.AeopModifyProductResponseDomain()
                    {
                        ErrorCode = ali.result.error_code,
                        ErrorDetails = new List<string>()
                    };
                    if (ali.result.error_details != null && ali.result.error_details.Length > 0)
                    {
                        foreach (var item in ali.result.error_details)
                        {
                            // Only the json text of each detail is kept, so two details add two
                            // strings in reply order.
                            res.Result.ErrorDetails.Add(item.json);
                        }
                    }
                    res.Result.ErrorMessage = ali.result.error_message;
                    res.Result.IsSuccess = ali.result.is_success;
                    res.Result.ModifyCount = ali.result.modify_count;
                    res.Result.ProductId = ali.result.product_id;
                }
                return res;
            }
        }
    }
}
