/*
 * Maps an UpdatemsgreadModel onto its Qimen response. It copies the shared status fields and the
 * flat error message, success flag and sub error code, with no nested result.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 全托管消息标记为已读服务
    ///</summary>
    public static class UpdatemsgreadMapping
    {
        public static AliexpressMessageVersiontwoUpdatemsgreadResponse MappingTo(this UpdatemsgreadModel ali)
        {
            var qm = new AliexpressMessageVersiontwoUpdatemsgreadResponse();
            if (ali == null) { return qm; }
            // Only non-blank sub messages are joined, and the joined text is passed to
            // Commom.ErrorCn on the next line.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            // The three flat fields are copied unchanged from the model.
            qm.ErrorMsg         = ali.error_msg;
            qm.IsSuccess        = ali.is_success;
            qm.SubErrorCode     = ali.sub_error_code;
            return qm;
        }
    }
}
