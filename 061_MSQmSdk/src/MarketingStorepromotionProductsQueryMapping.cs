/*
 * Converts an AliExpress store-promotion product query result into the Qimen response through one
 * extension method. Errors are copied first, then the three paging numbers. Product entries are
 * copied as text only when the source list has items.
 */
using System.Collections.Generic;
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingStorepromotionProductsQueryMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionProductsQueryResponse MappingTo(this MarketingStorepromotionProductsQueryModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingStorepromotionProductsQueryResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // Null and whitespace-only entries are removed before joining, so no leading, trailing
            // or doubled hyphens appear.
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);

            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;

            // 设置本接口的翻页信息
            qm.PageNo = (long)ali.page_no;
            // The page number, page size and total count are explicitly cast to long for the Qimen
            // paging properties.
            qm.PageSize = (long)ali.page_size;
            qm.TotalCount = (long)ali.total_count;

            // ProductList is assigned only when the source has at least one entry. A null or empty
            // source leaves it unassigned rather than set to an empty list.
            if (ali.product_list != null
                && ali.product_list.Any())
            {

                List<string> ProductList = new List<string>();

                foreach (var p in ali.product_list)
                {
                    // Each entry is converted with ToString, so whatever type the source holds
                    // reaches the caller as a string, in the original order.
                    ProductList.Add(p.ToString());
                }

                qm.ProductList = ProductList;
            }

            return qm;
        }
    }
}
