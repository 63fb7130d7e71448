/*
 * Converts an AliExpress platform-promotion stock reset result model into the Qimen response
 * through one extension method. The error fields are always copied once the source is non-null.
 * The nested result's error code, message and success flag are mapped into a result domain only
 * when that result exists.
 */
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingResetplatformpromotionstockbyidMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingResetplatformpromotionstockResponse MappingTo(this MarketingResetplatformpromotionstockbyidModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingResetplatformpromotionstockResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // Sub messages are filtered and hyphen-joined like the top-level message, and only
            // this combined sub message is then passed through Commom.ErrorCn.
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);

            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;

            var ali_result = ali.result;

            // Without a nested result, Result stays unassigned and the caller sees only the
            // top-level error fields.
            if (ali.result == null)
                return qm;

            var dto = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingResetplatformpromotionstockResponse.PromotionProductResultDomain();

            dto.ErrorCode = ali_result.error_code;
            dto.ErrorMsg = ali_result.error_msg;
            // Both levels carry error information: the top-level Code and SubCode and this nested
            // flag with its own code and message.
            dto.IsSuccess = ali_result.is_success;

            qm.Result = dto;

            return qm;
        }
    }
}
