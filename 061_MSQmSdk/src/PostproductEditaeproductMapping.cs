/*
 * Copies a product-edit reply model into AliexpressPostproductEditaeproductResponse. The joined
 * messages and the other header fields are always copied; the single result object is copied only
 * when it is present.
 */
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class PostproductEditaeproductMapping
    {
        /// <summary>
        /// A null model gives an empty response, and a reply with no result gives a response with
        /// only the header filled.
        /// </summary>
        public static AliexpressPostproductEditaeproductResponse MappingTo(this PostproductEditaeproductModel ali)
        {
            var o = new AliexpressPostproductEditaeproductResponse();
            if (ali == null)
                return o;

            // Non-blank msg and message are joined with "-", and blank parts are dropped, so no
            // stray dash is left behind.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t =>
                !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);

            o.Code = ali.code;
            o.Message = msg;
            o.SubCode = ali.sub_code;
            o.SubMessage = sub_msg;
            o.RequestId = ali.request_id;

            var result = ali.result;
            if (result == null)
                return o;
            // error_code is converted with ToString because the response stores the error code as
            // a string; the other fields are copied as they are.
            var rest = new AliexpressPostproductEditaeproductResponse.AeopModifyProductResponseDomain()
            {
                ErrorCode = result.error_code.ToString(),
                ErrorMessage = result.error_message,
                IsSuccess = result.is_success,
                ModifyCount = result.modify_count,
                ProductId = result.product_id,
                ErrorDetails = result.error_details
            };
            o.Result = rest;
            return o;
        }
    }
}
