/*
 * Maps a channel-id-by-buyer query model onto its platform response with the MappingTo extension.
 * Null input returns an empty response, both message pairs are merged with "-", and the remaining
 * fields, ChannelId included, are copied one to one.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class QuerymsgchannelidbybuyeridMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgchannelidbybuyeridResponse MappingTo(this QuerymsgchannelidbybuyeridModel ali)
        {
            var response = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgchannelidbybuyeridResponse();
            if (ali == null) return response;
            #region 订单
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msgs = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The merged sub message goes through Commom.ErrorCn before it is stored, so
            // SubMessage holds that call's output rather than the raw joined text.
            sub_msgs = Commom.ErrorCn(sub_msgs);
            response.Code = ali.code;
            response.Message = msg;
            response.SubCode = ali.sub_code;
            response.SubMessage = sub_msgs;
            response.RequestId = ali.request_id;
            response.ChannelId = ali.channel_id;
            response.ErrorMsg = ali.error_msg;
            response.IsSuccess = ali.is_success;
            response.SubErrorCode = ali.sub_error_code;
            #endregion
            return response;
        }
    }
}
