/*
 * Maps the accept-cancel and refuse-cancel models onto their Qimen responses through two extension
 * methods of the same shape. Each copies the shared status fields, then creates a Result for any
 * non-null model. That Result's error code and message fall back to empty strings, and success and
 * target are copied only when the nested result exists.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 商家-订单相关-跳转取消原因页并标记为商家同意取消
    ///</summary>
    public static class SellerOrderAcceptcancelMapping
    {
        public static AliexpressSellerOrderAcceptcancelResponse MappingAgree(this SellerOrderAcceptcancelModel ali)
        {
            var qm = new AliexpressSellerOrderAcceptcancelResponse();
            if (ali == null) { return qm; }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Here the sub message is passed through Commom.ErrorCn, and RequestId is
            // copied.
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            // Unlike the other mappers here, Result is created before the nested result is
            // checked, so it is never null for a non-null model.
            qm.Result = new AliexpressSellerOrderAcceptcancelResponse.AeopResultDtoDomain();
            // A missing result or a null error_code becomes an empty string; for example, a null
            // result gives ErrorCode "" and ErrorMessage "".
            qm.Result.ErrorCode = ali.result?.error_code ?? "";
            qm.Result.ErrorMessage = ali.result?.error_message ?? "";
            // Success and Target keep whatever the new AeopResultDtoDomain holds when the model
            // has no result.
            if (ali.result != null)
            {
                qm.Result.Success = ali.result.success;
                qm.Result.Target = ali.result.target;
            }
            return qm;
        }


        /// <summary>
        /// Mirrors MappingAgree for the refuse model and produces
        /// AliexpressSellerOrderRefusecancelResponse.
        /// </summary>
        public static AliexpressSellerOrderRefusecancelResponse MappingRefuse(this SellerOrderRefusecancelModel ali)
        {
            var qm = new AliexpressSellerOrderRefusecancelResponse();
            if (ali == null) { return qm; }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Like the agree path, this one applies Commom.ErrorCn and copies RequestId.
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            // As in MappingAgree, the error fields fall back to empty strings, and Success and
            // Target are copied only from a present result.
            qm.Result = new AliexpressSellerOrderRefusecancelResponse.AeopResultDtoDomain();
            qm.Result.ErrorCode = ali.result?.error_code ?? "";
            qm.Result.ErrorMessage = ali.result?.error_message ?? "";
            if (ali.result != null)
            {
                qm.Result.Success = ali.result.success;
                qm.Result.Target = ali.result.target;
            }
            return qm;
        }
    }
}
