/*
 * Maps the AliExpress create-order model onto the Qimen create-order response through an extension
 * method. Envelope fields are copied with the message pairs merged, and the sub message is also
 * passed through Commom.ErrorCn. The warehouse order result is copied field by field when present.
 * A null input returns a blank response.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class AliexpressLogisticsOrderCreateorderMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsOrderCreateorderResponse MappingTo(this AliexpressLogisticsOrderCreateorderModel ali)
        {
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsOrderCreateorderResponse rsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsOrderCreateorderResponse();
            if (ali == null) return rsp;

            string msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // ErrorCn runs on the text after the join, so when both parts are filled it receives
            // the combined "sub_msg-sub_message" string.
            subMsg = Commom.ErrorCn(subMsg);

            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = subMsg;
            rsp.RequestId = ali.request_id;

            // ResultSuccess is copied before the null check on result, so it is set even when the
            // nested result object is absent.
            rsp.ResultSuccess = ali.result_success;
            if (ali.result != null)
            {
                rsp.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsOrderCreateorderResponse.AeopWlCreateWarehouseOrderResultDtoDomain()
                {
                    ErrorCode = ali.result.error_code,
                    ErrorDesc = ali.result.error_desc,
                    IntlTrackingNo = ali.result.intl_tracking_no,
                    OutOrderId = ali.result.out_order_id,
                    Success = ali.result.success,
                    TradeOrderFrom = ali.result.trade_order_from,
                    TradeOrderId = ali.result.trade_order_id,
                    WarehouseOrderId = ali.result.warehouse_order_id
                };
            }

            return rsp;
        }
    }
}
