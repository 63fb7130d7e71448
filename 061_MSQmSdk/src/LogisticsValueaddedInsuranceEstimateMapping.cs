/*
 * Maps the insurance estimate model onto AliexpressLogisticsValueaddedInsuranceEstimateResponse.
 * The shared status and message fields come from the root. Success, retry and the estimate itself
 * come from the nested result, and its error details and error info are copied only when present.
 */
using System;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class LogisticsValueaddedInsuranceEstimateMapping
    {
        public static AliexpressLogisticsValueaddedInsuranceEstimateResponse MappingTo(this LogisticsValueaddedInsuranceEstimateModel ali)
        {
            AliexpressLogisticsValueaddedInsuranceEstimateResponse to = new AliexpressLogisticsValueaddedInsuranceEstimateResponse();
            if (ali == null)
            {
                return to;
            }
            
            // Non-blank msg and message are joined with a dash; for example, "A" and "B" give
            // "A-B".
            string msg = string.Join("-",new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            
            to.Code = ali.code;
            to.Message = msg;
            to.SubCode = ali.sub_code;
            to.SubMessage = subMsg;
            to.RequestId = ali.request_id;
            // When result is null, IsSuccess, Retry and Result are all left unset.
            if(ali.result != null)
            {
                to.IsSuccess = ali.result.is_success;
                to.Retry = ali.result.retry;
                to.Result = new AliexpressLogisticsValueaddedInsuranceEstimateResponse.GlspResponseDomain(){
                    Result = ali.result.result
                };

                if(ali.result.error_info_details != null)
                {
                    // The entries of error_info_details.json become one string, separated by
                    // Environment.NewLine.
                    to.Result.ErrorInfoDetails = string.Join(Environment.NewLine, ali.result.error_info_details?.json);
                }
                // ErrorInfo is built only when error_info exists; otherwise Result.ErrorInfo keeps
                // its default.
                if (ali.result.error_info != null)
                {
                    to.Result.ErrorInfo = new AliexpressLogisticsValueaddedInsuranceEstimateResponse.ErrorInfoDomain(){
                        ErrorCode = ali.result.error_info.error_code,
                        ErrorMsg = ali.result.error_info.error_msg,
                        InternalErrorCode = ali.result.error_info.internal_error_code,
                        InternalErrorMsg = ali.result.error_info.internal_error_msg,
                        Retry = ali.result.error_info.retry
                    };
                }
            }
            return to;
        }
    }

}
