/*
 * Converts an AliExpress promotion-list-by-product query result into the Qimen response through
 * one extension method. Top-level errors are copied first. When a nested result exists, its status
 * fields are mapped, and each entry becomes a promotion-product domain holding the discount,
 * product id, promotion id and mode, and release start and end dates.
 */
using System.Collections.Generic;
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class QuerypromotionlistMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingQuerypromotionlistResponse MappingTo(this QuerypromotionlistModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingQuerypromotionlistResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // Blank sub messages are dropped before the hyphen join, so a single filled value
            // passes through unchanged.
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);

            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;

            // 处理响应内容为空
            if (ali.result == null)
            {
                //   返回空实体
                return qm;
            }

            // Result is only created past the null check, so a missing nested result leaves it
            // unassigned.
            qm.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingQuerypromotionlistResponse.PromotionListResultForProductDomain();

            qm.Result.ErrorCode = ali.result.error_code;
            qm.Result.ErrorMsg = ali.result.error_msg;
            qm.Result.IsSuccess = ali.result.is_success;
            // PromotionList is initialized before the source check, so it is empty rather than
            // null when the source array is null or has length zero.
            qm.Result.PromotionList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingQuerypromotionlistResponse.PromProductResultOpenDtoDomain>();
            if (ali.result.promotion_list != null && ali.result.promotion_list.Length > 0)
            {
                foreach (var pl in ali.result.promotion_list)
                {
                    // Each source entry becomes one new domain object in source order, carrying
                    // exactly these six fields.
                    qm.Result.PromotionList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingQuerypromotionlistResponse.PromProductResultOpenDtoDomain()
                    {
                        Discount = pl.discount,
                        ProductId = pl.product_id,
                        PromId = pl.prom_id,
                        PromMode = pl.prom_mode,
                        PromReleaseEndDate = pl.prom_release_end_date,
                        PromReleaseStartDate = pl.prom_release_start_date
                    });
                }
            }

            return qm;
        }
    }
}
