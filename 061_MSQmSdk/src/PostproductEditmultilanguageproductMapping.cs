/*
 * Copies a multi-language product-edit reply into
 * AliexpressPostproductEditmultilanguageproductResponse. Header fields are filled first and always
 * returned. When a result exists, its scalar fields are copied and each error detail is rebuilt
 * into a response domain object, with its product ids unwrapped from a number array into a list.
 */
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class PostproductEditmultilanguageproductMapping
    {
        /// <summary>
        /// A null model returns an empty response, and a null result returns a header-only
        /// response, before any error detail is read.
        /// </summary>
        public static AliexpressPostproductEditmultilanguageproductResponse MappingTo(this PostproductEditmultilanguageproductModel ali)
        {
            var o = new AliexpressPostproductEditmultilanguageproductResponse();
            if (ali == null)
                return o;

            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t =>
                !string.IsNullOrWhiteSpace(t)));
            // The joined sub message is replaced by what Commom.ErrorCn returns before it is
            // stored in SubMessage.
            sub_msg = Commom.ErrorCn(sub_msg);

            o.Code = ali.code;
            o.Message = msg;
            o.SubCode = ali.sub_code;
            o.SubMessage = sub_msg;
            o.RequestId = ali.request_id;

            var result = ali.result;
            if (result == null)
                return o;

            // ErrorDetails is always a list: empty when the source details are null or have no
            // items, and otherwise one entry per source detail, in order.
            var errorDetails = new List<AliexpressPostproductEditmultilanguageproductResponse.ErrorDetailDomain>();
            if (result.error_details != null)
            {
                if (result.error_details.Any())
                {
                    foreach (var item in result.error_details)
                    {
                        // ProductIds is null, not empty, when product_ids or its number array is
                        // missing, because the null-conditional chain stops before ToList.
                        errorDetails.Add(
                            new AliexpressPostproductEditmultilanguageproductResponse.ErrorDetailDomain()
                            {
                                ErrorCode = item.error_code,
                                ProductIds = item.product_ids?.number?.ToList()
                            }
                        );
                    }
                }
            }
            o.Result=new AliexpressPostproductEditmultilanguageproductResponse.AeopModifyProductResponseDomain()
            {
                ErrorCode=result.error_code,
                ErrorMessage= result.error_message,
                Success=result.success,
                ProductId=result.product_id,
                ModifyCount=result.modify_count,
                ErrorDetails=errorDetails
            };
            o.RequestId = ali.request_id;
            return o;
        }
    }
}
