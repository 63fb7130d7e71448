/*
 * Maps an AppraiseSavesellerfeedbackModel onto AliexpressAppraiseSavesellerfeedbackResponse.
 * Besides the shared code and message fields, it copies the flat success flag and error fields;
 * there is no nested result.
 */
using System.Linq;
using Newtonsoft.Json;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 全托管订单平台评价回复接口
    ///</summary>
    public static class AppraiseSavesellerfeedbackMapping
    {
        public static AliexpressAppraiseSavesellerfeedbackResponse MappingTo(this AppraiseSavesellerfeedbackModel ali)
        {
            var qm = new AliexpressAppraiseSavesellerfeedbackResponse();
            // A null model yields a freshly constructed response with nothing copied into it.
            if (ali == null) { return qm; }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub message goes through Commom.ErrorCn before it is stored.
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            qm.IsSuccess = ali.is_success;
            qm.ErrorMessage = ali.error_message;
            qm.SubErrorCode = ali.sub_error_code;
            return qm;
        }
    }
}
