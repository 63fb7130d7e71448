/*
 * Turns an add-message model into the platform's add-message response through the MappingTo
 * extension. A null model gives a fresh, unfilled response; otherwise each field is copied
 * straight across, except the two message pairs, which are merged first.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class MessageVersiontwoAddmsgbyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoAddmsgResponse MappingTo(this MessageVersiontwoAddmsgbyidModel ali)
        {
            var response = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoAddmsgResponse();
            if (ali == null) return response;
            #region 订单
            // Blank or null parts are dropped before joining, so msg "A" with message "B" gives
            // "A-B", "A" alone gives "A", and two blanks give an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msgs = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msgs = Commom.ErrorCn(sub_msgs);
            response.Code = ali.code;
            response.Message = msg;
            response.SubCode = ali.sub_code;
            response.SubMessage = sub_msgs;
            response.RequestId = ali.request_id;
            response.SubErrorCode = ali.sub_error_code;
            response.ErrorMsg = ali.error_msg;
            response.IsSuccess = ali.is_success;
            response.ChannelId = ali.channel_id;
            #endregion
            return response;
        }
    }
}
