/*
 * Converts an AliExpress promotion product-list query result into the Qimen response through one
 * extension method. Top-level errors are copied first. When a nested result exists, its error
 * code, message and success flag are mapped, and its product ids are gathered into a list of long.
 * That list is empty when the source has none.
 */
using System.Collections.Generic;
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class QueryproductlistreMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingQueryproductlistreResponse MappingTo(this QueryproductlistreModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingQueryproductlistreResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // sub_msg and sub_message are merged only from non-blank values, hyphen-joined, before
            // the text conversion.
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
                // Without a nested result, Result stays unassigned and only the top-level fields
                // are populated.
                return qm;
            }

            // From here Result is always a new domain object, so the following property writes
            // cannot hit a null Result.
            qm.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingQueryproductlistreResponse.ProductsInfoForOnePromotionDomain();
            qm.Result.ErrorCode = ali.result.error_code;
            qm.Result.ErrorMsg = ali.result.error_msg;
            qm.Result.IsSuccess = ali.result.is_success;
            // ProductList starts empty, so a null or empty source array yields an empty list
            // rather than null.
            qm.Result.ProductList = new List<long>();
            if (ali.result.product_list != null && ali.result.product_list.Length > 0)
            {

                if (ali.result?.product_list != null && ali.result?.product_list?.Length > 0)
                {
                    // Ids are appended one by one in array order; a source of 3 ids gives a list
                    // of 3 longs.
                    foreach (var pl in ali.result.product_list)
                    {
                        qm.Result.ProductList.Add(pl);
                    }
                }
            }

            return qm;
        }
    }
}
