/*
 * Maps an AliExpress order-shipment model onto the QimenCloud response type. The shared envelope
 * fields are copied first, then the nested result object, and last its sub trade orders with their
 * shipment lists. The sub-order loop writes into rsp.Result, so it depends on that object having
 * been built just before.
 */
using System.Linq;
using Newtonsoft.Json;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class AliexpressLogisticsOrderShipmentMapping
    {
        /// <summary>
        /// 这里就是映射的方法,将ali的转换为QM的方法,直接通过.MappingTo调用
        /// </summary>
        public static AliexpressLogisticsOrderShipmentResponse MappingTo(this AliexpressLogisticsOrderShipmentModel ali)
        {
            var rsp = new AliexpressLogisticsOrderShipmentResponse();
            // Null input yields an empty response, not null.
            if (ali == null) {return rsp;}

            // Null or blank parts are skipped, then the rest are joined with "-". For example, "A"
            // and "B" give "A-B", and a single value gives itself.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub-message is replaced by whatever Commom.ErrorCn returns for it.
            sub_msg = Commom.ErrorCn(sub_msg);

            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = sub_msg;
            rsp.RequestId = ali.request_id;
        
            // Result is null when the source has no result. In that case the check below is false
            // too, so the loop never writes into a null Result.
            rsp.Result = ali.result != null ? new()
            {
                ErrorCode = ali.result.error_code,
                ErrorMsg = ali.result.error_msg,
                Success = ali.result.success,
                TradeOrderId = (long)ali.result.trade_order_id,
            } : null;
            // This block runs only for a non-null result with at least one sub order; a null or
            // empty list leaves SubTradeOrderList at its default.
            if ( ali.result?.sub_trade_order_list?.Any() == true)
            {
                rsp.Result.SubTradeOrderList = new();
                foreach (var add in ali.result.sub_trade_order_list)
                {
                    var item2 = new AliexpressLogisticsOrderShipmentResponse.AeopSellerShipmentSubTradeOrderDtoDomain()
                    {
                         ErrorCode= add.error_code,
                         ErrorMsg= add.error_msg,
                         Ioss = add.ioss,
                         SendType= add.send_type,
                         SubTradeOrderIndex= (long)add.sub_trade_order_index,
                    };

                    // Shipment lists follow the same rule and are created only when the source
                    // list has items.
                    if (add.shipment_list?.Any() == true)
                    {
                        item2.ShipmentList = new();
                        foreach (var addL in add.shipment_list)
                        {
                            var itemL = new AliexpressLogisticsOrderShipmentResponse.AeopShipmentDtoDomain()
                            {
                                 ErrorCode= addL.error_code,
                                  ErrorMsg= addL.error_msg,
                                   LogisticsNo= addL.logistics_no,
                                    ServiceName= addL.service_name,
                                     TrackingWebSite= addL.tracking_web_site,
                            };
                            item2.ShipmentList.Add(itemL);
                        }
                    
                    }
                    // Each sub order is appended in source order, after its shipments are in
                    // place.
                    rsp.Result.SubTradeOrderList.Add(item2);
                }
            }
            return rsp;
        }
    }
}
