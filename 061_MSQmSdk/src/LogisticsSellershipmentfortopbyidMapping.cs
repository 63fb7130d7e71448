/*
 * Maps the logistics seller-shipment models onto AliexpressLogisticsSellershipmentfortopResponse.
 * MappingTo copies a flat model whose result fields sit on the root. BatchMappingTo handles a
 * wrapped model in which either an error_response or a nested
 * aliexpress_logistics_sellershipmentfortop_response supplies the outcome. Message fields from
 * both spellings are merged with a dash, and the sub message goes through Commom.ErrorCn.
 */
using System.Linq;
using QimenCloud.Api.sceneqimen.Response;

namespace MS.Qm.Sdk
{
    public static class LogisticsSellershipmentfortopbyidMapping
    {
        public static AliexpressLogisticsSellershipmentfortopResponse MappingTo(this LogisticsSellershipmentfortopbyidModel ali)
        {
            AliexpressLogisticsSellershipmentfortopResponse to = new AliexpressLogisticsSellershipmentfortopResponse();
            // A null model yields an empty response object, not null.
            if (ali == null)
            {
                return to;
            }
            
            // Blank or whitespace values are dropped before joining. For example, msg "X" with a
            // blank message stays "X", and both filled give "X-Y".
            string msg = string.Join("-",new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            
            to.Code = ali.code;
            to.Message = msg;
            to.SubCode = ali.sub_code;
            to.SubMessage = subMsg;
            to.RequestId = ali.request_id;
            to.ResultErrorCode = ali.result_error_code;
            to.ResultSuccess = ali.result_success;
            to.ResultErrorDesc = ali.result_error_desc;
            return to;
        }
        
        public static AliexpressLogisticsSellershipmentfortopResponse BatchMappingTo(this BatchLogisticsSellershipmentfortopModel ali)
        {
            AliexpressLogisticsSellershipmentfortopResponse to = new AliexpressLogisticsSellershipmentfortopResponse();
            if (ali == null)
            {
                return to;
            }
            
            string msg = string.Join("-",new[] { ali.msg, ali.message, ali.error_response?.msg}.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message, ali.error_response?.sub_msg}.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            
            // Code and SubCode fall back to the error_response values only when the root values
            // are null. The numeric error code is turned into text with ToString.
            to.Code = ali.code == null ? ali.error_response?.code.ToString(): ali.code ;
            to.Message = msg;
            to.SubCode = ali.sub_code == null ? ali.error_response?.sub_code: ali.sub_code ;
            to.SubMessage = subMsg;
            to.RequestId = ali.request_id;
            // If error_response exists, its code, messages and request id overwrite everything set
            // above, without the ErrorCn step. The early return leaves the three result fields at
            // their defaults.
            if(ali.error_response != null)
            {
                to.Code = ali.error_response.code.ToString();
                to.Message = ali.error_response.msg;
                to.SubCode = ali.error_response.sub_code;
                to.SubMessage = ali.error_response.sub_msg;
                to.RequestId = ali.error_response.request_id;
                return to;
            }

            BatchLogisticsSellershipmentfortopModel.Aliexpress_Logistics_Sellershipmentfortop_Response aliexpress_logistics_sellershipmentfortop_response = ali.aliexpress_logistics_sellershipmentfortop_response;
            // The result fields are copied only when the nested response is present; otherwise
            // they stay unset.
            if (aliexpress_logistics_sellershipmentfortop_response != null)
            {
                to.ResultErrorCode = aliexpress_logistics_sellershipmentfortop_response.result_error_code;
                to.ResultSuccess = aliexpress_logistics_sellershipmentfortop_response.result_success;
                to.ResultErrorDesc = aliexpress_logistics_sellershipmentfortop_response.result_error_desc;
            }
            return to;
        }
    }

}
