/*
 * Maps an UpdatemsgprocessedModel onto its Qimen response. It copies the shared status fields plus
 * the flat error message, success flag and sub error code; there is no nested result to unpack.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 全托管更新消息处理状态服务
    ///</summary>
    public static class UpdatemsgprocessedMapping
    {
        public static AliexpressMessageVersiontwoUpdatemsgprocessedResponse MappingTo(this UpdatemsgprocessedModel ali)
        {
            var qm = new AliexpressMessageVersiontwoUpdatemsgprocessedResponse();
            if (ali == null) { return qm; }
            // Both message pairs are hyphen-joined with blank parts skipped, so "x" and "" give
            // "x".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            // These three flat fields are copied unchanged from the model.
            qm.ErrorMsg         = ali.error_msg;
            qm.IsSuccess        = ali.is_success;
            qm.SubErrorCode     = ali.sub_error_code;
            return qm;
        }
    }
}
