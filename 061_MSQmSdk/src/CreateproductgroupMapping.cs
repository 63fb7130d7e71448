/*
 * Maps a create-product-group model to its response. Header codes and messages are copied, with
 * blank msg/message and sub_msg/sub_message parts dropped before joining with "-". The sub message
 * is then passed through Commom.ErrorCn. The single result object, when present, is copied field
 * for field.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class CreateproductgroupMapping
    {
        public static AliexpressPostproductCreateproductgroupResponse MappingTo(this CreateproductgroupModel ali)
        {
            var res = new AliexpressPostproductCreateproductgroupResponse();
            if (ali == null)
            {
                return res;
            }

            string message = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMessage = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMessage = Commom.ErrorCn(subMessage);

            res.Code = ali.code;
            res.Message = message;
            res.SubCode = ali.sub_code;
            res.SubMessage = subMessage;
            res.RequestId = ali.request_id;

            // Without a result the response carries only the header, and Result stays null.
            if (ali.result != null)
            {
                res.Result = new AliexpressPostproductCreateproductgroupResponse.AeopResultDtoDomain()
                {
                    ErrorCode = ali.result.error_code,
                    ErrorMessage = ali.result.error_message,
                    Success = ali.result.success,
                    Target = ali.result.target,
                    TimeStamp = ali.result.time_stamp
                };
            }

            return res;
        }


    }
}
