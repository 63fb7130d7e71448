/*
 * Maps a PostproductEditsimpleproductfiledbyidModel reply onto the Qimen
 * AliexpressPostproductEditsimpleproductfiledResponse. It fills the top-level code, joined
 * messages and request id first. It then copies the result, rebuilding the error details and their
 * product id lists as new lists. A null model returns an empty response, and a null result returns
 * the header fields with Result unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductEditsimpleproductfiledbyidMapping
    {
        /// <summary>
        /// 该接口用于通过ProductId修改产品的非类目属性。
        /// </summary>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse MappingTo(this PostproductEditsimpleproductfiledbyidModel ali)
        {
            // Created up front so that every return path hands back a non-null response.
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse topRsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse();
            if (ali == null)
            {
                return topRsp;
            }
            // Non-blank values are joined with "-": "x" plus null gives "x", and "x" plus "y"
            // gives "x-y".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Commom.ErrorCn is applied to the sub-message only, after the join.
            submsg = Commom.ErrorCn(submsg);

            topRsp.Code = ali.code;
            topRsp.Message = msg;
            topRsp.SubCode = ali.sub_code;
            topRsp.SubMessage = submsg;
            topRsp.RequestId = ali.request_id;

            var data = ali.result;
            if (data == null)
            {
                return topRsp;
            }
            // The list is created even when no details exist, so ErrorDetails is never null once
            // Result is set.
            var errorDetailDomains = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse.ErrorDetailDomain>();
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
                            // Here number is added directly with no ToString, so its value must
                            // already be usable as a string.
                            arrs.Add(i.number);
                        }
                    }
                    errorDetailDomains.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse.ErrorDetailDomain
                    {
                        ErrorCode = item.error_code,
                        ProductIds = arrs
                    });
                }
            }
            var result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse.AeopModifyProductResponseDomain
            {
                ErrorCode = data.error_code,
                ErrorDetails = errorDetailDomains,
                ErrorMessage = data.error_message,
                ModifyCount = data.modify_count,
                ProductId = data.product_id,
                Success = data.success
            };
            topRsp.Result = result;
            return topRsp;
        }
    }
}
