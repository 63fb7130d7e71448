/*
 * Copies the logistics seller-modified-shipment models into the Qimen
 * AliexpressLogisticsSellermodifiedshipmentfortopResponse, field by field. MappingTo reads a flat
 * model that keeps its result fields on the root. BatchMappingTo reads a wrapped model that
 * carries either an error_response or a nested
 * aliexpress_logistics_sellermodifiedshipmentfortop_response. Both methods merge the two spellings
 * of each message field and pass the joined sub message through Commom.ErrorCn before storing it.
 */
using System.Linq;
using QimenCloud.Api.sceneqimen.Response;

namespace MS.Qm.Sdk
{
    public static class LogisticsSellermodifiedshipmentfortopbyidMapping
    {
        public static AliexpressLogisticsSellermodifiedshipmentfortopResponse MappingTo(this LogisticsSellermodifiedshipmentfortopbyidModel ali)
        {
            AliexpressLogisticsSellermodifiedshipmentfortopResponse to = new AliexpressLogisticsSellermodifiedshipmentfortopResponse();
            // A null model gives back an empty response instead of null, so callers can read its
            // properties without a null check.
            if (ali == null)
            {
                return to;
            }
            
            // Only non-blank values are kept and joined with a dash. For example, msg "A" and
            // message "B" give "A-B", a blank message gives just "A", and two blanks give an empty
            // string.
            string msg = string.Join("-",new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            
            to.Code = ali.code;
            to.Message = msg;
            to.SubCode = ali.sub_code;
            to.SubMessage = subMsg;
            to.RequestId = ali.request_id;
            to.ResultSuccess = ali.result_success;
            to.ResultErrorCode = ali.result_error_code;
            to.ResultErrorDesc = ali.result_error_desc;
            return to;
        }
        
        public static AliexpressLogisticsSellermodifiedshipmentfortopResponse BatchMappingTo(this BatchLogisticsSellermodifiedshipmentfortopModel ali)
        {
            AliexpressLogisticsSellermodifiedshipmentfortopResponse to = new AliexpressLogisticsSellermodifiedshipmentfortopResponse();
            if (ali == null)
            {
                return to;
            }
            
            // The error_response message joins as a third candidate, so "A", a blank and "C" give
            // "A-C".
            string msg = string.Join("-",new[] { ali.msg, ali.message, ali.error_response?.msg}.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message, ali.error_response?.sub_msg}.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            
            to.Code = ali.code == null ? ali.error_response?.code.ToString(): ali.code ;
            to.Message = msg;
            to.SubCode = ali.sub_code == null ? ali.error_response?.sub_code: ali.sub_code ;
            to.SubMessage = subMsg;
            to.RequestId = ali.request_id;
            // When error_response is present, its code, messages and request id replace the values
            // set above. They are copied unchanged, without the ErrorCn step. The method then
            // returns before the result fields are read, so those keep their defaults.
            if(ali.error_response != null)
            {
                to.Code = ali.error_response.code.ToString();
                to.Message = ali.error_response.msg;
                to.SubCode = ali.error_response.sub_code;
                to.SubMessage = ali.error_response.sub_msg;
                to.RequestId = ali.error_response.request_id;
                return to;
            }

            BatchLogisticsSellermodifiedshipmentfortopModel.Aliexpress_Logistics_Sellermodifiedshipmentfortop_Response
                aliexpress_logistics_sellermodifiedshipmentfortop_response = ali?.aliexpress_logistics_sellermodifiedshipmentfortop_response;
            // Without the nested response, ResultSuccess, ResultErrorCode and ResultErrorDesc keep
            // their defaults.
            if (aliexpress_logistics_sellermodifiedshipmentfortop_response != null)
            {
                to.ResultSuccess = aliexpress_logistics_sellermodifiedshipmentfortop_response.result_success;
                to.ResultErrorCode = aliexpress_logistics_sellermodifiedshipmentfortop_response.result_error_code;
                to.ResultErrorDesc = aliexpress_logistics_sellermodifiedshipmentfortop_response.result_error_desc;
            }
            return to;
        }
    }

}
