/*
 * Maps a MerchantSaveremarkbyidModel onto AliexpressMerchantSaveremarkResponse. Apart from the
 * shared status fields, only the nested result's error code is carried over, as text.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 商家-订单标签：创建/修改订单备注
    ///</summary>
    public static class MerchantSaveremarkbyidbyidMapping
    {
        public static AliexpressMerchantSaveremarkResponse MappingTo(this MerchantSaveremarkbyidModel ali)
        {
            var qm = new AliexpressMerchantSaveremarkResponse();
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
            // With no result, the method stops here and Result is left unassigned.
            if (result == null) { return qm; }
            
            // ErrorCode is the only field taken from the nested result, and it is converted with
            // ToString.
            var myResult = new AliexpressMerchantSaveremarkResponse.ResultDomain()
            {
                ErrorCode = result.error_code.ToString()
            };
            qm.Result = myResult;
            return qm;
        }
    }
}
