/*
 * Extension method that converts the photo-bank info model into an
 * AliexpressPhotobankGetphotobankinfoResponse. Header fields are copied before the null check on
 * result, so errors still reach the caller when no result came back.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PhotobankGetphotobankinfobyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankGetphotobankinfoResponse MappingTo(this PhotobankGetphotobankinfobyidModel ali)
        {


            var normal = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankGetphotobankinfoResponse();
            if (ali == null)
            {
                return normal;
            }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // For example, sub_msg "a" with a blank sub_message gives "a", which ErrorCn then
            // looks up for a Chinese replacement.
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
                return normal;
            }
            // capicity and useage go to Capicity and Useage alongside the error code and message.
            // This mapping copies no success flag.
            var result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankGetphotobankinfoResponse.AeopPhotoBankInfoResponseDomain
            {
                Capicity = ali_result.capicity,
                ErrorCode = ali_result.error_code,
                ErrorMessage = ali_result.error_message,
                Useage = ali_result.useage
            };

            normal.Result = result;
            return normal;
        }
    }
}
