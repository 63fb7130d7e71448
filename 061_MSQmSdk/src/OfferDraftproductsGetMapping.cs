/*
 * Extension method that turns a paged draft-product list model into the QimenCloud draft-products
 * response. The error fields are filled the same way as in the other mappings. The Result, with
 * its page data and product summaries, is built only when the model carries a result block. Unlike
 * the single-product mapping, a missing result does not return early; it falls through to the same
 * final return.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class OfferDraftproductsGetMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductsGetResponse MappingTo(this OfferDraftproductsGetModel ali)
        {
            var owin = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductsGetResponse();
            if (ali == null)
            {
                return owin;
            }
            //错误处理
            var message = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Blank or null parts are dropped and the rest are joined with "-". So sub_msg "X" and
            // sub_message "Y" give "X-Y" before Commom.ErrorCn is applied.
            var submessage = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submessage = Commom.ErrorCn(submessage);
            owin.Code = ali.code;
            owin.Message = message;
            owin.SubCode = ali.sub_code;
            owin.SubMessage = submessage;
            owin.RequestId = ali.request_id;

            var by = ali.result;
            // When the result block is null, Result stays unset and only the error fields and the
            // request id are returned.
            if (by != null)
            {
                // The summary list starts empty, so a page with no products still gives an empty
                // list, not null.
                var pr = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductsGetResponse.AeopAeProductDisplaySampleDtoDomain>();
                if (by.aeop_a_e_product_display_d_t_o_list != null && by.aeop_a_e_product_display_d_t_o_list.Any())
                {
                    foreach (var item in by.aeop_a_e_product_display_d_t_o_list)
                    {
                        pr.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductsGetResponse.AeopAeProductDisplaySampleDtoDomain
                        {
                            CouponEndDate = item.coupon_end_date,
                            CouponStartDate = item.coupon_start_date,
                            CurrencyCode = item.currency_code,
                            FreightTemplateId = item.freight_template_id,
                            GmtCreate = item.gmt_create,
                            GmtModified = item.gmt_modified,
                            ImageURLs = item.image_u_r_ls,
                            OwnerMemberId = item.owner_member_id,
                            OwnerMemberSeq = item.owner_member_seq,
                            ProductId = item.product_id,
                            ProductMaxPrice = item.product_max_price,
                            ProductMinPrice = item.product_min_price,
                            Src = item.src,
                            SrcDetailUrl = item.src_detail_url,
                            Subject = item.subject
                        });
                    }
                }
                // The page counters are copied as sent. The list length is not checked against
                // ProductCount.
                owin.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferDraftproductsGetResponse.AeopFindProductListResultDtoDomain
                {
                    CurrentPage = by.current_page,
                    ProductCount = by.product_count,
                    TotalPage = by.total_page,
                    AeopAEProductDisplayDTOList = pr,
                };
            }
            return owin;
        }
    }
}
