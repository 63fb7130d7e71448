/*
 * Maps an AliExpress photo bank upload model onto the Qimen upload response. The envelope is
 * filled as in the other photo bank mappings: message pairs are joined with a hyphen and the sub
 * message is passed through Commom.ErrorCn. When a result exists, the uploaded file's name,
 * dimensions, status and URL are copied into one result object. The photo bank's total and used
 * size are copied there as well.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PhotobankUploadimageforsdkbyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankUploadimageforsdkResponse MappingTo(this PhotobankUploadimageforsdkModel ali)
        {
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankUploadimageforsdkResponse rsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankUploadimageforsdkResponse();
            if (ali == null) return rsp;

            string msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = subMsg;
            rsp.RequestId = ali.request_id;

            var result = ali.result;
            // A null result returns the envelope only, so callers must check Result before they
            // read upload details such as PhotobankUrl or IsSuccess.
            if (result == null) return rsp;

            var domain = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankUploadimageforsdkResponse.AeopUploadImageResponseDomain()
            {
                ErrorCode = result.error_code,
                ErrorMessage = result.error_message,
                FileName = result.file_name,
                Height = result.height,
                IsSuccess = result.is_success,
                PhotobankTotalSize = result.photobank_total_size,
                PhotobankUsedSize = result.photobank_used_size,
                PhotobankUrl = result.photobank_url,
                Status = result.status,
                Width = result.width
            };
            
            rsp.Result = domain;
            return rsp;
        }
    }
}
