/*
 * Maps a PostproductOfflineaeproductbuidModel reply for taking products offline onto the Qimen
 * AliexpressPostproductOfflineaeproductResponse. It copies the header fields and joined messages,
 * then rebuilds the result with its error details and product id lists as new lists. A null model
 * returns an empty response, and a null result leaves Result unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductOfflineaeproductbyidMapping
    {
        /// <summary>
        /// 该接口用于将上架的产品下架。
        /// </summary>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOfflineaeproductResponse MappingTo(this PostproductOfflineaeproductbuidModel ali)
        {
            // Creating the response first means every path returns a non-null object.
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOfflineaeproductResponse topRsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOfflineaeproductResponse();
            if (ali == null)
            {
                return topRsp;
            }
            // Values that are null or only whitespace are dropped before the "-" join: "e" and " "
            // give "e".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Only the sub-message is passed through Commom.ErrorCn.
            submsg = Commom.ErrorCn(submsg);

            topRsp.Code = ali.code;
            topRsp.Message = msg;
            topRsp.SubCode = ali.sub_code;
            topRsp.SubMessage = submsg;
            topRsp.RequestId = ali.request_id;

            var data = ali.result;
            // Without a result, the header fields are still returned to the caller.
            if (data == null)
            {
                return topRsp;
            }
            // This list always exists, so ErrorDetails is empty rather than null when no details
            // come back.
            var errorDetailDomains = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOfflineaeproductResponse.ErrorDetailDomain>();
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
                            // Product ids here are plain elements and are added directly, with no
                            // number member and no conversion.
                            arrs.Add(i);
                        }
                    }
                    errorDetailDomains.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOfflineaeproductResponse.ErrorDetailDomain
                    {
                        ErrorCode = item.error_code,
                        ProductIds = arrs
                    });
                }
            }
            // The result copies the count, product id and success flag as they are, next to the
            // rebuilt error details.
            var result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductOfflineaeproductResponse.AeopModifyProductResponseDomain
            {
                ErrorCode = data.error_code,
                ErrorMessage = data.error_message,
                ModifyCount = data.modify_count,
                ProductId = data.product_id,
                Success = data.success,
                ErrorDetails = errorDetailDomains
            };
            topRsp.Result = result;
            return topRsp;
        }
    }
}
