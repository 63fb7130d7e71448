/*
 * Converts an AliExpress limited-discount promotion result model into the matching Qimen response
 * through one extension method. Error fields and the success flag are copied before the payload
 * check. Conflict products and the timestamp are mapped only when a target is present.
 */
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingLimiteddiscountpromotionbyidMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimiteddiscountpromotionResponse MappingTo(this MarketingLimiteddiscountpromotionModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimiteddiscountpromotionResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            // Keeps only non-blank values of msg and message, hyphen-joined: msg "x" with a blank
            // message gives "x", both filled give "x-y", both blank give "".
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
            // IsSuccess is assigned before the target check, so it survives the early return
            // below. TimeStamp is assigned later and does not.
            qm.IsSuccess = ali.is_success;

            // 处理响应内容为空
            if (ali.target == null )
            {
                //   返回空实体
                return qm;
            }

            var dto = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimiteddiscountpromotionResponse.AeopLimitedProductResultDtoDomain();

            // 关联键
            dto.ConflictProducts = ali.target.conflict_products;

            // Reached only with a non-null target, so TimeStamp stays unset whenever the payload
            // is missing.
            qm.TimeStamp = ali.time_stamp;
            qm.Target = dto;

            return qm;
        }
    }
}
