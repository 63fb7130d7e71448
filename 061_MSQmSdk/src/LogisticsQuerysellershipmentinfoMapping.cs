/*
 * Maps LogisticsQuerysellershipmentinfoModel onto the Qimen seller shipment info response. It
 * first sets the header fields, using "-"-merged message texts, and the result status fields. It
 * then copies every sub trade order together with the shipments under it, preserving their order.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsQuerysellershipmentinfoMapping
    {
        /// <summary>
        /// A null ali gives a freshly constructed response with nothing set.
        /// </summary>
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerysellershipmentinfoResponse MappingTo(
            this LogisticsQuerysellershipmentinfoModel ali)
        {
            var result = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerysellershipmentinfoResponse();

            if (ali == null) { return result; }

            // Non-blank values of msg and message, and likewise of sub_msg and sub_message, are
            // joined with "-". Only the joined sub-message then goes through Commom.ErrorCn.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);

            result.Code = ali.code;
            result.Message = msg;
            result.SubCode = ali.sub_code;
            result.SubMessage = submsg;
            result.RequestId = ali.request_id;

            // These status fields are copied whether or not a sub trade order list follows.
            result.ErrorMsg = ali.error_msg;
            result.ResultErrorCode = ali.result_error_code;
            result.ResultSuccess = ali.result_success;
            result.TradeOrderId = ali.trade_order_id;

            var slr = ali.sub_trade_order_list;

            // When there is no sub trade order list, SubTradeOrderList stays unset.
            if (slr == null) { return result; }

            var s =
                new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerysellershipmentinfoResponse.
                    AeopSellerShipmentSubTradeOrderDTODomain>();
            foreach (var l in slr)
            {
                // ShipmentList is an empty list, not null, when shipment_list is null or has zero
                // elements.
                var ss =
                    new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerysellershipmentinfoResponse.
                        AeopShipmentDTODomain>();
                if (l.shipment_list != null && l.shipment_list.Length > 0)
                {
                    foreach (var sl in l.shipment_list)
                    {
                        ss.Add(
                            new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerysellershipmentinfoResponse.
                                AeopShipmentDTODomain()
                                {
                                    ErrorCode = sl.error_code,
                                    ErrorMsg = sl.error_msg,
                                    LogisticsNo = sl.logistics_no,
                                    ServiceName = sl.service_name,
                                    TrackingWebSite = sl.tracking_web_site
                                });
                    }
                }
                s.Add(
                    new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerysellershipmentinfoResponse.
                        AeopSellerShipmentSubTradeOrderDTODomain()
                        {
                            ErrorCode = l.error_code,
                            ErrorMsg = l.error_msg,
                            SendType = l.send_type,
                            SubTradeOrderIndex = l.sub_trade_order_index,
                            ShipmentList = ss
                        });
            }

            // An empty sub_trade_order_list gives an empty SubTradeOrderList.
            result.SubTradeOrderList = s;

            return result;
        }
    }
}
