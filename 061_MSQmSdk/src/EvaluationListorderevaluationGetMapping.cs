/*
 * Extension method that turns a relay reply for the order evaluation list into the gateway
 * response type, copying only the shared error fields and the request id.
 */
using System.Linq;
using MS.Qm.SDK;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Maps the order evaluation list reply onto the gateway response type.
    /// </summary>
    public static class EvaluationListorderevaluationGetMapping
    {
        public static AliexpressEvaluationListorderevaluationGetResponse MappingTo(this EvaluationListorderevaluationGetModel ali)
        {
            var to = new AliexpressEvaluationListorderevaluationGetResponse();
            // A null reply yields an empty response rather than null, so callers can read it
            // without a null check.
            if (ali == null)
            {
                return to;
            }
            // Only the non-blank ones of msg and message are joined with "-": msg "A" with a blank
            // message gives "A", and both blank give an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            to.Code = ali.code;
            to.Message = msg;
            to.SubCode = ali.sub_code;
            to.SubMessage = Commom.ErrorCn(subMsg);
            to.RequestId = ali.request_id;
            return to;
        }
    }
}
