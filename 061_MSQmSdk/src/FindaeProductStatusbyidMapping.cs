/*
 * Extension method that turns the relay's product status reply into the gateway response type. The
 * two message pairs are merged, the error fields and request id are copied, and the result block
 * is copied field by field when the reply has one.
 */
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Maps the product status reply onto the gateway response type.
    /// </summary>
    public static class FindaeProductStatusbyidMapping
    {
        public static AliexpressPostproductRedefiningFindaeproductstatusbyidResponse MappingTo(this FindaeProductStatusbyidModel ali)
        {
            var to = new AliexpressPostproductRedefiningFindaeproductstatusbyidResponse();
            if (ali == null)
            {
                return to;
            }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The sub messages are merged the same way, with "-" between non-blank values, and the
            // merged text is then passed through Commom.ErrorCn before it is stored.
            var subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            to.Code = ali.code;
            to.Message = msg;
            to.SubCode = ali.sub_code;
            to.SubMessage = subMsg;
            to.RequestId = ali.request_id;
            // A reply without a result leaves Result unassigned on the response, rather than
            // setting an empty ResultDomain.
            if (ali.result != null)
            {
                to.Result = new AliexpressPostproductRedefiningFindaeproductstatusbyidResponse.ResultDomain
                {
                    ErrorCode = ali.result.error_code,
                    ErrorMessage = ali.result.error_message,
                    ProductId = ali.result.product_id,
                    Status = ali.result.status,
                    TimeStamp = ali.result.time_stamp
                };
            }
            return to;
        }
    }
}
