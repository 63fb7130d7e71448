/*
 * Converts an AliExpress query of store promotions by product into the Qimen response through one
 * extension method. Error fields are copied first. Each promotion in the source list then becomes
 * a summary domain holding id, name, status, start and end time. No paging or timestamp is mapped.
 */
using System.Collections.Generic;
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingStorepromotionsQuerybyproducMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsQuerybyproducResponse MappingTo(this MarketingStorepromotionsQuerybyproducModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsQuerybyproducResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // Only non-blank parts survive the join, so two blank sub messages produce an empty
            // string for the conversion below.
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);

            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;

            // PromotionList is assigned only if the source list has an entry. Otherwise it is left
            // unassigned, not set to an empty list.
            if (ali.promotion_list != null
                && ali.promotion_list.Any())
            {

                List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsQuerybyproducResponse.PromotionSimpleInfoDtoDomain> PromotionList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsQuerybyproducResponse.PromotionSimpleInfoDtoDomain>();

                foreach (var c in ali.promotion_list)
                {
                    // One new domain object per source promotion, added in source order. Exactly
                    // these five fields are carried over.
                    var model = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsQuerybyproducResponse.PromotionSimpleInfoDtoDomain();
                    model.PromotionId = c.promotion_id;
                    model.PromotionName = c.promotion_name;
                    model.Status = c.status;
                    model.StartTime = c.start_time;
                    model.EndTime = c.end_time;
                    PromotionList.Add(model);
                }

                qm.PromotionList = PromotionList;
            }

            // The response carries only error fields and, when present, the promotion list;
            // nothing else from the source is mapped.
            return qm;
        }
    }
}
