/*
 * Maps a MerchantQueryremarkbyidModel onto AliexpressMerchantQueryremarkResponse. The shared
 * status fields are copied first. When the model carries a nested result, it becomes a
 * ResultDomain whose Data holds the remark content and id.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 商家-订单标签：查询订单备注
    ///</summary>
    public static class MerchantQueryremarkbyidMapping
    {
        public static AliexpressMerchantQueryremarkResponse MappingTo(this MerchantQueryremarkbyidModel ali)
        {
            var qm = new AliexpressMerchantQueryremarkResponse();
            if (ali == null) { return qm; }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            var result = ali.result;
            // Returning here leaves Result unassigned when the model has no result; the status
            // fields are already set by this point.
            if (result == null) { return qm; }
            
            // A result that carries no data leaves Data unset.
            var resultDomain = result.data == null ? null : new AliexpressMerchantQueryremarkResponse.MessageDomain()
            {
                Content = result.data.content,
                RemarkId = result.data.remark_id
            };
            // The ResultDomain is created even when Data is null, so ErrorCode is still available
            // to callers.
            var myResult = new AliexpressMerchantQueryremarkResponse.ResultDomain()
            {
                ErrorCode = ali.result.error_code,
                Data = resultDomain
            };
            qm.Result = myResult;
            return qm;
        }
    }
}
