/*
 * Converts a print field-info model into the response type, from either a flat model or a batch
 * model. Both methods join message parts with hyphens and copy the header codes. When a result is
 * present, they copy its error description and code, presorting values, success flag, trade order
 * id and zoning code into a new result object. The batch method lets an error response override
 * all header fields and stops before any result is mapped.
 */
using QimenCloud.Api.sceneqimen.Request;
using QimenCloud.Api.sceneqimen.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsGetfieldinfoforprintMapping
    {

        public static AliexpressLogisticsGetfieldinfoforprintResponse MappingTo(this LogisticsGetfieldinfoforprintModel ali)
        {
            AliexpressLogisticsGetfieldinfoforprintResponse aliexpress = new AliexpressLogisticsGetfieldinfoforprintResponse();if (ali == null) { return aliexpress; }

            var Message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;

            // No result leaves Result unassigned; the header fields are still returned.
            if (ali.result != null)
            {
                var Result = new AliexpressLogisticsGetfieldinfoforprintResponse.AeopWarehouseOrderPrintFieldResponseDomain();
                Result.ErrorDesc = ali.result.error_desc;
                Result.ErrorCode = ali.result.error_code;
                Result.PresortingCode = ali.result.presorting_code;
                Result.PrintPresorting = ali.result.print_presorting;
                Result.Success = ali.result.success;
                Result.TradeOrderId = ali.result.trade_order_id;
                Result.ZoningCode = ali.result.zoning_code;
                aliexpress.Result = Result;
            }

            return aliexpress;
        }

        /// <summary>
        /// Maps the batch form, whose result sits under the per-call response property. Unlike the
        /// category batch mapping, Code and SubCode are copied without falling back to the error
        /// response.
        /// </summary>
        public static AliexpressLogisticsGetfieldinfoforprintResponse BatchMappingTo(this BatchLogisticsGetfieldinfoforprintModel ali)
        {
            AliexpressLogisticsGetfieldinfoforprintResponse aliexpress = new AliexpressLogisticsGetfieldinfoforprintResponse();if (ali == null) { return aliexpress; }

            // The error response message is a third candidate part, but when it is present the
            // block below replaces Message anyway, so the joined form is kept only when there is
            // no error response.
            var Message = string.Join("-", new string[] { ali.msg, ali.message, ali.error_response?.msg }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message, ali.error_response?.sub_msg }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;
            // Header fields come straight from the error response, including an unconverted
            // sub-message and its request id, and the method returns with Result unassigned.
            if (ali.error_response != null)
            {
                aliexpress.Code = ali.error_response.code.ToString();
                aliexpress.Message = ali.error_response.msg;
                aliexpress.SubCode = ali.error_response.sub_code;
                aliexpress.SubMessage = ali.error_response.sub_msg;
                aliexpress.RequestId = ali.error_response.request_id;
                return aliexpress;
            }
            // A missing per-call response or a missing result leaves only the header fields set.
            var __Result = ali.aliexpress_logistics_redefining_getfieldinfoforprint_response?.result;
            if (__Result != null)
            {
                var __ResultT = new AliexpressLogisticsGetfieldinfoforprintResponse.AeopWarehouseOrderPrintFieldResponseDomain();
                __ResultT.ErrorDesc = __Result.error_desc;
                __ResultT.ErrorCode = __Result.error_code;
                __ResultT.PresortingCode = __Result.presorting_code;
                __ResultT.PrintPresorting = __Result.print_presorting;
                __ResultT.Success = __Result.success;
                __ResultT.TradeOrderId = __Result.trade_order_id;
                __ResultT.ZoningCode = __Result.zoning_code;
                aliexpress.Result = __ResultT;
            }

            return aliexpress;
        }
    }
}
