/*
 * Turns a PostproductOnlineaeproductbyidModel reply for putting products online into the Qimen
 * AliexpressPostproductOnlineaeproductResponse. Header fields and joined messages are copied
 * first. The result is then rebuilt, with the error details and their product id lists copied into
 * new lists. A null model or a null result returns early, and only the full path sets Result.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductOnlineaeproductbyidMapping
    {
        /// <summary>
        /// 该接口用于通过ProductId批量上架产品。
        /// </summary>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOnlineaeproductResponse MappingTo(this PostproductOnlineaeproductbyidModel ali)
        {
            // Built before any check, so a null model still yields an empty response rather than
            // null.
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOnlineaeproductResponse topRsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOnlineaeproductResponse();
            if (ali == null)
            {
                return topRsp;
            }
            // Blank parts are dropped before joining with "-". For example, "a" and "b" give
            // "a-b", and two blanks give an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Commom.ErrorCn is applied to the sub-message only.
            submsg = Commom.ErrorCn(submsg);

            topRsp.Code = ali.code;
            topRsp.Message = msg;
            topRsp.SubCode = ali.sub_code;
            topRsp.SubMessage = submsg;
            topRsp.RequestId = ali.request_id;

            var data = ali.result;
            // When result is null, Result stays unset and only the header fields are filled.
            if (data == null)
            {
                return topRsp;
            }
            // ErrorDetails is always a list, which is empty when the reply lists no details.
            var errorDetailDomains = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOnlineaeproductResponse.ErrorDetailDomain>();
            var error_details = data.error_details;
            if (error_details != null && error_details.Length > 0)
            {
                foreach (var item in error_details)
                {
                    var arrs = new List<string>();
                    if (item.product_ids != null && item.product_ids.Length > 0)
                    {
                        foreach (var i in item.product_ids)
                        {
                            // Each product id element is added directly, with no conversion.
                            arrs.Add(i);
                        }
                    }
                    errorDetailDomains.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOnlineaeproductResponse.ErrorDetailDomain
                    {
                        ErrorCode = item.error_code,
                        ProductIds = arrs
                    });
                }
            }
            // Success is passed through ToString, so the result holds the string form of the
            // source value. The offline mapping assigns it directly instead.
            var result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOnlineaeproductResponse.AeopModifyProductResponseDomain
            {
                ErrorCode = data.error_code,
                ErrorMessage = data.error_message,
                ModifyCount = data.modify_count,
                ProductId = data.product_id,
                Success = data.success.ToString(),
                ErrorDetails = errorDetailDomains
            };
            topRsp.Result = result;
            return topRsp;
        }
    }
}
