/*
 * Copies the account-level query model onto AliexpressMemberQueryaccountlevelResponse. It merges
 * the message fields and passes the sub message through Commom.ErrorCn.
 */
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class MemberQueryaccountlevelMapping
    {
        public static AliexpressMemberQueryaccountlevelResponse MappingTo(this MemberQueryaccountlevelModel ali)
        {
            AliexpressMemberQueryaccountlevelResponse to = new AliexpressMemberQueryaccountlevelResponse();
            if (ali == null)
            {
                return to;
            }
            
            // Blank values are skipped before the dash join, so a lone "A" stays "A" with no
            // trailing dash.
            string msg = string.Join("-",new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            
            to.Code = ali.code;
            to.Message = msg;
            to.SubCode = ali.sub_code;
            to.SubMessage = subMsg;
            to.RequestId = ali.request_id;
            // The result DTO, with its success flag, level and error code and message, is built
            // only when result is present; otherwise Result stays unset.
            if(ali.result != null)
            {
                to.Result = new AliexpressMemberQueryaccountlevelResponse.AccountResultDtoDomain(){
                    ErrorCode = ali.result.error_code,
                    ErrorMsg = ali.result.error_msg,
                    IsSuccess = ali.result.is_success,
                    Level = ali.result.level
                };
            }
            return to;
        }
    }

}
