/*
 * Converts a print-info model into the response type. It joins the message and sub-message parts
 * with hyphens, runs the sub-message through Commom.ErrorCn, copies the codes and request id, and
 * assigns the result as is.
 */
using QimenCloud.Api.sceneqimen.Request;
using QimenCloud.Api.sceneqimen.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsGetprintinfoMapping
    {

        public static AliexpressLogisticsGetprintinfoResponse MappingTo(this LogisticsGetprintinfoModel ali)
        {
            AliexpressLogisticsGetprintinfoResponse aliexpress = new AliexpressLogisticsGetprintinfoResponse();if (ali == null) { return aliexpress; }

            var Message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;
            // Result is assigned directly with no conversion or null check, so a null source
            // result gives a null Result.
            aliexpress.Result = ali.result;
            return aliexpress;
        }
    }
}
