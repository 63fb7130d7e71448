/*
 * Turns a PostproductEditproductcidattidskubyidModel reply into a Qimen
 * AliexpressPostproductEditproductcidattidskuResponse with one extension method. It copies the
 * top-level code, messages and request id first. It then rebuilds the nested result and each
 * error's product id list as new lists. A null model or a null result ends the mapping early, so
 * callers always get a response object but must check Result for null.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductEditproductcidattidskubyidMapping
    {
        /// <summary>
        /// 该接口用于通过ProductId修改产品的类目属性，Name或者Price都可以编辑，如果是编辑多个属性的话，用#连接起来
        /// </summary>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse MappingTo(this PostproductEditproductcidattidskubyidModel ali)
        {
            // The response is created before any null check, so a null model still returns an
            // empty, non-null response.
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse topRsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse();
            if (ali == null)
            {
                return topRsp;
            }
            // Null or blank messages are dropped and the rest are joined with "-". For example,
            // "a" and "b" give "a-b", "a" and " " give "a", and two blanks give an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Only the joined sub-message goes through Commom.ErrorCn; the main message stays as
            // joined.
            submsg = Commom.ErrorCn(submsg);

            topRsp.Code = ali.code;
            topRsp.Message = msg;
            topRsp.SubCode = ali.sub_code;
            topRsp.SubMessage = submsg;
            topRsp.RequestId = ali.request_id;

            var data = ali.result;
            // With no result, the header fields set above are still returned and Result stays
            // unset.
            if (data == null)
            {
                return topRsp;
            }
            // ErrorDetails is always a list, which is empty when the reply has no error details.
            var errorDetailDomains = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse.ErrorDetailDomain>();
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
                            // Each product id entry's number is turned into a string with
                            // ToString, because the target list holds strings.
                            arrs.Add(i.number.ToString());
                        }
                    }
                    errorDetailDomains.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse.ErrorDetailDomain
                    {
                        ErrorCode = item.error_code,
                        ProductIds = arrs

                    });
                }
            }
            var result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse.AeopModifyProductResponseDomain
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
