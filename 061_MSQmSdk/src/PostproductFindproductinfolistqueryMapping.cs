/*
 * Maps a PostproductFindproductinfolistqueryModel product-list reply onto the Qimen
 * AliexpressPostproductFindproductinfolistqueryResponse. Header fields are copied first. Each
 * product in the display list is then turned into a new summary object. The paging counts, success
 * flag and error fields are carried over into the result, so a caller can read one page of
 * products together with the totals. A null model or a null result returns early with Result
 * unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductFindproductinfolistqueryMapping
    {
        /// <summary>
        /// 该接口用于查询产品列表。查询条件由查询条件实体中的值成and关系。
        /// </summary>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindproductinfolistqueryResponse MappingTo(this PostproductFindproductinfolistqueryModel ali)
        {
            // Because the response is built before the null check, a null model yields an empty
            // but non-null response.
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindproductinfolistqueryResponse topRsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindproductinfolistqueryResponse();
            if (ali == null)
            {
                return topRsp;
            }
            // Only non-blank values are joined with "-": "p" and "q" give "p-q", and "p" with null
            // gives "p".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Commom.ErrorCn rewrites only the sub-message; the main message is left as joined.
            submsg = Commom.ErrorCn(submsg);
            topRsp.Code = ali.code;
            topRsp.Message = msg;
            topRsp.SubCode = ali.sub_code;
            topRsp.SubMessage = submsg;
            topRsp.RequestId = ali.request_id;
            var data = ali.result;
            // With no result, callers get only code, messages, sub-code and request id.
            if (data == null) return topRsp;

            // The target list is created before the source is checked, so
            // AeopAEProductDisplayDTOList is empty rather than null when there are no products.
            var aaz = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindproductinfolistqueryResponse.AeopAeProductDisplaySampleDtoDomain>();
            var aaz1 = data.aeop_a_e_product_display_d_t_o_list;
            if (aaz1 != null && aaz1.Length > 0)
            {
                foreach (var item in aaz1)
                {
                    // Each product is copied field by field, including its minimum and maximum
                    // price, which are taken as they are.
                    aaz.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindproductinfolistqueryResponse.AeopAeProductDisplaySampleDtoDomain
                    {
                        CouponEndDate = item.coupon_end_date,
                        CouponStartDate = item.coupon_start_date,
                        CurrencyCode = item.currency_code,
                        FreightTemplateId = item.freight_template_id,
                        GmtCreate = item.gmt_create,
                        GmtModified = item.gmt_modified,
                        GroupId = item.group_id,
                        ImageURLs = item.image_u_r_ls,
                        OwnerMemberId = item.owner_member_id,
                        OwnerMemberSeq = item.owner_member_seq,
                        ProductId = item.product_id,
                        ProductMaxPrice = item.product_max_price,
                        ProductMinPrice = item.product_min_price,
                        Src = item.src,
                        Subject = item.subject,
                        WsDisplay = item.ws_display,
                        WsOfflineDate = item.ws_offline_date,
                    });
                }
            }
            // ErrorMessage and ErrorMsg are both carried over from separate source fields. Paging
            // values such as CurrentPage and TotalPage are copied unchanged.
            topRsp.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductFindproductinfolistqueryResponse.AeopFindProductListResultDtoDomain
            {
                CurrentPage = data.current_page,
                Success = data.success,
                ErrorCode = data.error_code,
                ErrorMessage = data.error_message,
                ErrorMsg = data.error_msg,
                ProductCount = data.product_count,
                TotalPage = data.total_page,
                AeopAEProductDisplayDTOList = aaz

            };
            return topRsp;
        }
    }
}
