/*
 * Maps an UpdatemsgrankModel onto its Qimen response by copying the shared status fields and the
 * flat error message, success flag and sub error code.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 全托管留言排序服务
    ///</summary>
    public static class UpdatemsgrankMapping
    {
        public static AliexpressMessageVersiontwoUpdatemsgrankResponse MappingTo(this UpdatemsgrankModel ali)
        {
            var qm = new AliexpressMessageVersiontwoUpdatemsgrankResponse();
            if (ali == null) { return qm; }
            // Null or whitespace texts are dropped before the hyphen join, so "a" and "b" give
            // "a-b".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            // The error and success fields are copied as is, with no nested result.
            qm.ErrorMsg         = ali.error_msg;
            qm.IsSuccess        = ali.is_success;
            qm.SubErrorCode     = ali.sub_error_code;
            return qm;
        }
    }
}
