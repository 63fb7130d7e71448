/*
 * Converts a multi print-info model into the response type. It builds the header fields from
 * joined message parts and copied codes, then passes the result and its success flag through
 * without conversion.
 */
using QimenCloud.Api.sceneqimen.Request;
using QimenCloud.Api.sceneqimen.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsGetprintinfosMapping
    {

        public static AliexpressLogisticsGetprintinfosResponse MappingTo(this LogisticsGetprintinfosModel ali)
        {
            AliexpressLogisticsGetprintinfosResponse aliexpress = new AliexpressLogisticsGetprintinfosResponse();if (ali == null) { return aliexpress; }

            var Message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;
            // Neither value is checked or converted; whatever the model holds, including null, is
            // stored unchanged, unlike the mappings that build a new result object.
            aliexpress.Result = ali.result;
            aliexpress.ResultSuccess = ali.result_success;

            return aliexpress;
        }
    }
}
