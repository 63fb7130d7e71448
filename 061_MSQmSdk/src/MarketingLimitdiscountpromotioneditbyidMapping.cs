/*
 * Converts an AliExpress discount-promotion edit result model into the Qimen response type through
 * one extension method. The error fields are copied first, so they reach the caller even when the
 * payload is absent. Only when a target exists are its conflict products wrapped in a result
 * domain and the timestamp attached.
 */
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingLimitdiscountpromotioneditbyidMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingDiscountpromotioneditResponse MappingTo(this MarketingLimitdiscountpromotioneditbyidModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingDiscountpromotioneditResponse();

            // A null source yields a new response with no fields assigned, not null.
            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            // Drops null or whitespace parts and joins the rest with a hyphen: "A" and "B" give
            // "A-B", one present gives it alone, none gives an empty string.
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

            // 处理响应内容为空
            if (ali.target == null)
            {
                //   返回空实体
                return qm;
            }

            var dto = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingDiscountpromotioneditResponse.AeopLimitedProductResultDtoDomain();

            // 关联键
            dto.ConflictProducts = ali.target?.conflict_products;

            // TimeStamp is set only after the target check passes, so a response without a target
            // carries no timestamp.
            qm.TimeStamp = ali.time_stamp;
            qm.Target = dto;

            return qm;
        }
    }
}
