/*
 * Extension method that converts the temp-image upload model into an
 * AliexpressImageUploadtempimageforsdkResponse. Header fields are copied first, so they are
 * returned even when no result came back. A result, when present, is rebuilt as an
 * AeopImageResponseDomain.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class ImageUploadtempimageforsdkbyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressImageUploadtempimageforsdkResponse MappingTo(this ImageUploadtempimageforsdkbyidModel ali)
        {
            var normal = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressImageUploadtempimageforsdkResponse();
            if (ali == null)
            {
                return normal;
            }
            // The two message spellings are joined with a dash, and blanks are skipped. msg "x"
            // and message "y" give "x-y", a single value gives just that value, and none gives an
            // empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Translation runs on the joined text, so it can match a dictionary key only when one
            // sub-message was present.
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
            var result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressImageUploadtempimageforsdkResponse.AeopImageResponseDomain
            {
                Height = ali_result.height,
                ErrorCode = ali_result.error_code,
                ErrorMessage = ali_result.error_message,
                IsSuccess = ali_result.is_success,
                SrcFileName = ali_result.src_file_name,
                Url = ali_result.url,
                Width = ali_result.width
            };
            normal.Result = result;
            return normal;
        }
    }
}
