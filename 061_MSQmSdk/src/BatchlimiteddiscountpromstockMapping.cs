/*
 * Maps a BatchlimiteddiscountpromstockModel onto its Qimen response. It copies the shared status
 * fields and, when the nested result exists, its result flag, error code and error message.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 增减 限时限量折扣 商品 活动中的商品库存
    ///</summary>
    public static class BatchlimiteddiscountpromstockMapping
    {
        public static AliexpressMarketingBatchlimiteddiscountpromstockResponse MappingTo(this BatchlimiteddiscountpromstockModel ali)
        {
            var qm = new AliexpressMarketingBatchlimiteddiscountpromstockResponse();
            // Null input returns the empty response instead of throwing.
            if (ali == null) { return qm; }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Sub messages are merged the same way as msg and message, then routed through
            // Commom.ErrorCn.
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            // The nested object is stored in a PromotionResultDomain; a null result leaves
            // qm.Result unassigned.
            if (ali.result != null)
            {
                qm.Result = new AliexpressMarketingBatchlimiteddiscountpromstockResponse.PromotionResultDomain()
                {
                    Result = ali.result.result,
                    ErrorCode = ali.result.error_code,
                    ErrorMsg = ali.result.error_msg,
                };
            }
            return qm;
        }
    }
}
