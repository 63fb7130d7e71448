/*
 * Copies the extend-buyer-accept-time model onto
 * AliexpressTradeExtendsbuyeracceptgoodstimeResponse. It merges the message fields and passes the
 * sub message through Commom.ErrorCn.
 */
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class TradeExtendsbuyeracceptgoodstimebyidMapping
    {
        public static AliexpressTradeExtendsbuyeracceptgoodstimeResponse MappinigTo(this TradeExtendsbuyeracceptgoodstimebyidModel ali)
        {
            AliexpressTradeExtendsbuyeracceptgoodstimeResponse to = new AliexpressTradeExtendsbuyeracceptgoodstimeResponse();
            if (ali == null)
            {
                // A null model returns an empty response rather than null.
                return to;
            }
            
            string msg = string.Join("-",new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            
            to.Code = ali.code;
            to.Message = msg;
            to.SubCode = ali.sub_code;
            to.SubMessage = subMsg;
            to.RequestId = ali.request_id;
            // The success flag, memo and sub error code are read straight from the root model,
            // with no nested result object to check.
            to.IsSuccess = ali.is_success;
            to.Memo = ali.memo;
            to.SubErrorCode = ali.sub_error_code;
            return to;
        }
    }

}
