/*
 * Maps a PostproductPostaeproductModel reply for publishing a product onto the Qimen
 * AliexpressPostproductPostaeproductResponse. It copies the header fields and joined messages,
 * then the four result fields as they are, and has no nested lists to rebuild. A null model or
 * result returns early.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductPostaeproductMapping
    {
        /// <summary>
        /// 该接口用于发布一个规格化产品。
        /// </summary>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductPostaeproductResponse MappingTo(this PostproductPostaeproductModel ali)
        {
            // Created first so that a null model still returns a non-null, empty response.
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductPostaeproductResponse topRsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductPostaeproductResponse();
            if (ali == null)
            {
                return topRsp;
            }
            // Non-blank values are joined with "-": "s" and "t" give "s-t".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);
            topRsp.Code = ali.code;
            topRsp.Message = msg;
            topRsp.SubCode = ali.sub_code;
            topRsp.SubMessage = submsg;
            topRsp.RequestId = ali.request_id;

            var data = ali.result;
            // A null result leaves Result unset and keeps only the header fields.
            if (data == null) return topRsp;
            // The result carries only the success flag, error code, error message and new product
            // id, all copied unchanged.
            var rsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductPostaeproductResponse.AeopPostProductResponseDomain
            {
                IsSuccess = data.is_success,
                ErrorCode = data.error_code,
                ErrorMessage = data.error_message,
                ProductId = data.product_id
            };
            topRsp.Result = rsp;
            return topRsp;
        }
    }
}
