/*
 * Converts an AliExpress limited-discount update result into the Qimen response through one
 * extension method. Top-level errors are always copied. A result domain with the result value,
 * error code and message is added only when the source has a nested result.
 */
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class UpdatelimiteddiscoMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingUpdatelimiteddiscoResponse MappingTo(this UpdatelimiteddiscoModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingUpdatelimiteddiscoResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // Both sub message fields contribute only when non-blank, hyphen-joined, then go
            // through the text conversion.
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);

            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;
            // There is no early return here: without a nested result, Result stays unassigned and
            // execution falls through to the same return.
            if (ali.result != null)
            {
                qm.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingUpdatelimiteddiscoResponse.PromotionResultDomain();
                qm.Result.Result = ali.result.result;
                qm.Result.ErrorCode = ali.result.error_code;
                qm.Result.ErrorMsg = ali.result.error_msg;
            }
            return qm;
        }
    }
}
