/*
 * Converts a deserialized AdjustlimiteddiscountpromendtModel into the Qimen response type through
 * one extension method. It copies the shared status fields and merges the two message pairs. It
 * then copies the nested promotion result field by field when one is present.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 提前结束限时限量折扣活动
    ///</summary>
    public static class AdjustlimiteddiscountpromendtMapping
    {
        public static AliexpressMarketingAdjustlimiteddiscountpromendtResponse MappingTo(this AdjustlimiteddiscountpromendtModel ali)
        {
            var qm = new AliexpressMarketingAdjustlimiteddiscountpromendtResponse();
            if (ali == null) { return qm; }
            // Only non-blank texts are joined with a hyphen: msg "Timeout" with a null message
            // gives "Timeout", both set gives "Timeout-Busy", and neither gives an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;

            // Without promotion_result, PromotionResult is left unassigned.
            if (ali.promotion_result != null)
            {
                qm.PromotionResult = new AliexpressMarketingAdjustlimiteddiscountpromendtResponse.PromotionResultDomain()
                {
                    Result = ali.promotion_result.result,
                    ErrorCode = ali.promotion_result.error_code,
                    ErrorMsg = ali.promotion_result.error_msg,
                };
            }
            return qm;
        }
    }
}
