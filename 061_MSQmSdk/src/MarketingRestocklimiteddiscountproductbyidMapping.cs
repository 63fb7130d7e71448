/*
 * Converts an AliExpress restock result for a limited-discount product into the Qimen response
 * through one extension method. Top-level error fields are copied first. The nested promotion
 * result, if any, is copied into a result domain with its result value, error code and message.
 */
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingRestocklimiteddiscountproductbyidMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingRestocklimiteddiscountproductResponse MappingTo(this MarketingRestocklimiteddiscountproductbyidModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingRestocklimiteddiscountproductResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // A whitespace-only sub_msg is discarded, so sub_msg " " with sub_message "z" leaves
            // just "z" for the conversion step below.
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);

            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;

            var ali_result = ali.promotion_result;

            // If promotion_result is null, PromotionResult is never assigned and the response
            // holds only top-level errors.
            if (ali.promotion_result == null)
                return qm;

            var dto = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingRestocklimiteddiscountproductResponse.PromotionResultDomain();

            // ali_result is the same reference as ali.promotion_result checked above, so it is
            // non-null from here on.
            dto.Result = ali_result.result;
            dto.ErrorCode = ali_result.error_code;
            dto.ErrorMsg = ali_result.error_msg;

            qm.PromotionResult = dto;

            return qm;
        }
    }
}
