/*
 * Converts the product video upload reply model into an AliexpressUgcProductVideoUploadResponse. A
 * null model yields a fresh, unfilled response. Otherwise the messages are dash-merged, the
 * sub-message goes through Commom.ErrorCn, the codes and request id are copied, and a present
 * result is copied flat as data, message and success.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class UgcProductVideoUploadMapping
    {
        public static AliexpressUgcProductVideoUploadResponse MappingTo(this UgcProductVideoUploadModel ali)
        {
            AliexpressUgcProductVideoUploadResponse res = new AliexpressUgcProductVideoUploadResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                // Blank values are dropped before joining, so only filled fields appear in the
                // merged message.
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
                    // The result's own message is kept apart from the top-level Message merged
                    // above.
                    res.Result = new AliexpressUgcProductVideoUploadResponse.PlainResultDomain()
                    {
                        Data = ali.result.data,
                        Message = ali.result.message,
                        Success = ali.result.success
                    };
                }
                return res;
            }
        }
    }
}
