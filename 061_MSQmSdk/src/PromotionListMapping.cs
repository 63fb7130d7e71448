/*
 * Converts an AliExpress promotion-list result into the Qimen response through one extension
 * method. Errors and the current page and size are copied first. A target list is always created
 * and filled with one promotion domain per source entry. Timestamp, total count and total pages
 * are set afterwards, whether or not entries existed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class PromotionListMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingPromotionlistResponse MappingTo(this PromotionListModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingPromotionlistResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            // msg and message are combined only from their non-blank values, hyphen-separated; two
            // blanks give "".
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);
            
            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;

            // The paging values are assigned directly, without the long casts, so the source and
            // target types must already be compatible.
            qm.CurrentPage = ali.current_page;
            qm.PageSize = ali.page_size;
            // TargetList is created before the source check, so callers always get a list: empty
            // when target_list is null or has length zero.
            qm.TargetList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingPromotionlistResponse.AeopPromotionDtoDomain>();
            if (ali.target_list != null && ali.target_list.Length > 0)
            {
                foreach (var pro in ali.target_list)
                {
                    // Each source promotion maps one-to-one onto a new domain object with fifteen
                    // properties, in source order. The snake_case names map directly onto the
                    // Pascal-case properties.
                    qm.TargetList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingPromotionlistResponse.AeopPromotionDtoDomain()
                    {
                        ApplyScene = pro.apply_scene,
                        AttractEndDate = pro.attract_end_date,
                        AttractStartDate = pro.attract_start_date,
                        CreatorLoginId = pro.creator_login_id,
                        Description = pro.description,
                        DisplayName = pro.display_name,
                        PayTimeLimit = pro.pay_time_limit,
                        PromMode = pro.prom_mode,
                        PromRule = pro.prom_rule,
                        PromotionId = pro.promotion_id,
                        ReleaseEndDate = pro.release_end_date,
                        ReleaseStartDate = pro.release_start_date,
                        Status = pro.status,
                        StockChannelId = pro.stock_channel_id,
                        Type = pro.type
                    });
                }
            }
            // These trailing values are assigned on every non-null source, independent of whether
            // any promotions were copied.
            qm.TimeStamp = ali.time_stamp;
            qm.TotalCount = ali.total_count;
            qm.TotalPage = ali.total_page;
            return qm;
        }
    }
}
