/*
 * Maps warehouse-order creation models onto the Qimen
 * AliexpressLogisticsCreatewarehouseorderResponse in two variants. MappingTo reads a flat model
 * whose result sits directly on it, and it runs the sub message through Commom.ErrorCn.
 * BatchMappingTo reads a model that may carry an error_response; when one is present, it supplies
 * every status field and ends the mapping. Otherwise the result is taken from the nested
 * aliexpress_logistics_createwarehouseorder_response wrapper. In both variants a null model
 * returns an empty response, and Result is only built when a result object exists.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsCreatewarehouseorderMapping
    {
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse MappingTo(this CreatewareHouseorderModel ali)
        {
            var res = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse();

            if (ali == null)
            {
                return res;
            }
            var msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);
            res.Code = ali.code;
            res.Message = msg;
            res.SubCode = ali.sub_code;
            res.SubMessage = submsg;
            res.RequestId = ali.request_id;
            if (ali.result != null)
            {
                // ResultSuccess comes from the model's top-level result_success, yet it is only
                // copied when ali.result exists; otherwise it keeps its default.
                res.ResultSuccess = ali.result_success;
                res.Result = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse.AeopWlCreateWarehouseOrderResultDTODomain
                {
                    ErrorCode = ali.result.error_code,
                    ErrorDesc = ali.result.error_desc,
                    IntlTrackingNo = ali.result.intl_tracking_no,
                    OutOrderId = ali.result.out_order_id,
                    Success = ali.result.success,
                    TradeOrderFrom = ali.result.trade_order_from,
                    TradeOrderId = ali.result.trade_order_id,
                    WarehouseOrderId = ali.result.warehouse_order_id,
                };
            }
            return res;
        }

        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse BatchMappingTo(this BatchLogisticsCreatewarehouseorderModel ali)
        {
            var res = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse();

            if (ali == null)
            {
                return res;
            }

            var msg = string.Join("-", new string[] { ali.msg, ali.message, ali.error_response?.msg }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Unlike MappingTo, the merged sub message here is not passed through Commom.ErrorCn.
            var submsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message, ali.error_response?.sub_msg }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // A null code falls back to the error_response code converted to text; with no
            // error_response either, Code stays null. SubCode uses the same fallback on the next
            // lines.
            res.Code = ali.code == null ? ali.error_response?.code.ToString() : ali.code;
            res.Message = msg;
            res.SubCode = ali.sub_code == null ? ali.error_response?.sub_code : ali.sub_code;
            res.SubMessage = submsg;
            res.RequestId = ali.request_id;
            // An error_response overrides all five status fields set above, including the merged
            // messages, and returns at once. Result and ResultSuccess therefore stay unset even if
            // a nested payload is present.
            if (ali.error_response != null)
            {
                res.Code = ali.error_response.code.ToString();
                res.Message = ali.error_response.msg;
                res.SubCode = ali.error_response.sub_code;
                res.SubMessage = ali.error_response.sub_msg;
                res.RequestId = ali.error_response.request_id;
                return res;
            }

            // A missing wrapper and a missing result inside it both give null here, leaving Result
            // unset.
            var result = ali.aliexpress_logistics_createwarehouseorder_response?.result;

            if (result != null)
            {
                res.ResultSuccess = ali.result_success;
                res.Result = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse.AeopWlCreateWarehouseOrderResultDTODomain
                {
                    ErrorCode = !result.success ? result.error_code : default(long?),
                    ErrorDesc = result.error_desc,
                    IntlTrackingNo = result.intl_tracking_no,
                    OutOrderId = result.out_order_id,
                    Success = result.success,
                    TradeOrderFrom = result.trade_order_from,
                    TradeOrderId = result.trade_order_id,
                    WarehouseOrderId = result.warehouse_order_id,
                };
            }

            return res;
        }
    }
}
