/*
 * Converts an AliExpress store-promotion list result into the Qimen response through one extension
 * method. Errors are copied first. Each promotion's id, name, start and end time and status are
 * then copied into a new summary domain, and the paging numbers come last. Paging is set whether
 * or not the list had entries.
 */
using System.Collections.Generic;
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingStorepromotionsListMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsListResponse MappingTo(this MarketingStorepromotionsListModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsListResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // Sub messages are hyphen-joined after dropping blanks: sub_msg "a" and sub_message
            // "b" give "a-b" before the text conversion below.
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);
            
            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;

            // With a null or empty data_list, DataList is not assigned at all, so callers may see
            // it unset rather than as an empty list.
            if (ali.data_list != null
                && ali.data_list.Any())
            {

                List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsListResponse.PromotionSimpleInfoDtoDomain> DataList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsListResponse.PromotionSimpleInfoDtoDomain>();

                foreach (var c in ali.data_list)
                {
                    // A fresh domain object per source item keeps the source order. Only five
                    // fields are carried over; anything else on the item is dropped.
                    var model = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionsListResponse.PromotionSimpleInfoDtoDomain();
                    model.PromotionId = c.promotion_id;
                    model.PromotionName = c.promotion_name;
                    model.StartTime = c.start_time;
                    model.EndTime = c.end_time;
                    model.Status = c.status;
                    DataList.Add(model);
                }

                qm.DataList = DataList;
            }

            // Paging is assigned after the list step and unconditionally, so it is present even
            // when no promotions were returned. current_page feeds CurrentPage, and each value is
            // cast to long.
            qm.CurrentPage = (long)ali.current_page;
            qm.PageSize = (long)ali.page_size;
            qm.TotalCount = (long)ali.total_count;

            return qm;
        }
    }
}
