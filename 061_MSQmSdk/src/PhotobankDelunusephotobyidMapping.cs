/*
 * Extension method that converts the unused-photo delete model into an
 * AliexpressPhotobankDelunusephotoResponse. Header fields are copied first. When a result exists,
 * an AeopDeleteImageResponseDomain is built from its error code, error message and success flag.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PhotobankDelunusephotobyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankDelunusephotoResponse MappingTo(this PhotobankDelunusephotobyidModel ali)
        {
            var normal = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankDelunusephotoResponse();
            if (ali == null)
            {
                return normal;
            }
            // Blank msg and message values are dropped before the dash join, so an all-blank reply
            // gives an empty Message rather than "-".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);
            normal.Code = ali.code;
            normal.Message = msg;
            normal.SubCode = ali.sub_code;
            normal.SubMessage = submsg;
            normal.RequestId = ali.request_id;

            var ali_result = ali.result;
            if (ali_result == null)
            {
                // Without a result, the header fields are still returned and Result stays null.
                return normal;
            }
            var result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankDelunusephotoResponse.AeopDeleteImageResponseDomain
            {
                ErrorCode = ali_result.error_code,
                ErrorMessage = ali_result.error_message,
                IsSuccess = ali_result.is_success,
            };
            normal.Result = result;
            return normal;
        }

    }
}
