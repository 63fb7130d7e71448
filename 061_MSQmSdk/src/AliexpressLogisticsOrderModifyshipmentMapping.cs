/*
 * Maps an AliExpress modify-shipment model onto the QimenCloud response type. After the shared
 * message, code and request id fields, each sub trade order is copied with its shipment list
 * nested inside it, in source order. Sub-messages pass through Commom.ErrorCn before they are
 * stored.
 */
using System.Linq;
using Newtonsoft.Json;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class AliexpressLogisticsOrderModifyshipmentMapping
    {
        /// <summary>
        /// 这里就是映射的方法,将ali的转换为QM的方法,直接通过.MappingTo调用
        /// </summary>
        public static AliexpressLogisticsOrderModifyshipmentResponse MappingTo(this AliexpressLogisticsOrderModifyshipmentModel ali)
        {
            var rsp = new AliexpressLogisticsOrderModifyshipmentResponse();
            // A null model gives back an empty response object, not null.
            if (ali == null) {return rsp;}

            // Blank parts are dropped before joining, so msg "A" and message "B" become "A-B" and
            // two blank values become "".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined text, possibly empty, is handed to Commom.ErrorCn, and its result
            // replaces it.
            sub_msg = Commom.ErrorCn(sub_msg);

            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = sub_msg;
            rsp.RequestId = ali.request_id;
        
            rsp.OldLogisticsNo = ali.old_logistics_no;
            rsp.OldSerivceName = ali.old_serivce_name;
            rsp.TradeOrderId = ali.trade_order_id;
            rsp.CodeOfError = ali.code_of_error;
            rsp.ErrorMsg = ali.error_msg;
            rsp.IsSuccess = ali.is_success;
            // Null and empty lists are treated alike here. SubTradeOrderList is only created when
            // at least one sub order exists; otherwise it keeps the response type's default.
            if (ali.sub_trade_order_list?.Any() == true)
            {
                rsp.SubTradeOrderList = new();
                foreach (var add in ali.sub_trade_order_list)
                {
                    var item2 = new AliexpressLogisticsOrderModifyshipmentResponse.AeopSellerShipmentSubTradeOrderDtoDomain()
                    {
                         ErrorCode= add.error_code,
                         ErrorMsg= add.error_msg,
                         SendType= add.send_type,
                         SubTradeOrderIndex= (long)add.sub_trade_order_index,
                    };

                    // Each sub order gets its own ShipmentList only if its source list has items;
                    // otherwise ShipmentList is left unset.
                    if (add.shipment_list?.Any() == true)
                    {
                        item2.ShipmentList = new();
                        foreach (var addL in add.shipment_list)
                        {
                            var itemL = new AliexpressLogisticsOrderModifyshipmentResponse.AeopShipmentDtoDomain()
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
                    // The sub order is added after its shipments are filled, so it is complete
                    // when it joins the list.
                    rsp.SubTradeOrderList.Add(item2);
                }
            }
            return rsp;
        }
    }
}
