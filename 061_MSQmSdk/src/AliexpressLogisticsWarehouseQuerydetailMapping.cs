/*
 * Maps an AliExpress warehouse query-detail model onto the QimenCloud response type. Envelope
 * fields are copied first, then return_result with its paging and success flag. Each result-list
 * entry follows, with its fee, service list and fee list. The entry loop writes into
 * rsp.ReturnResult, so that object has to exist before the loop starts.
 */
using System.Linq;
using Newtonsoft.Json;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public static class AliexpressLogisticsWarehouseQuerydetailMapping
    {
        /// <summary>
        /// 这里就是映射的方法,将ali的转换为QM的方法,直接通过.MappingTo调用
        /// </summary>
        public static AliexpressLogisticsWarehouseQuerydetailResponse MappingTo(this AliexpressLogisticsWarehouseQuerydetailModel ali)
        {
            var rsp = new AliexpressLogisticsWarehouseQuerydetailResponse();
            // A null model returns a fresh response whose fields are all defaults.
            if (ali == null) {return rsp;}

            // Null or blank parts are skipped before joining with "-", so "A" and "B" give "A-B"
            // and no usable text gives "".
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The sub-message is stored as joined, with no further processing.
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = sub_msg;
            rsp.RequestId = ali.request_id;
        
            // ReturnResult stays null when return_result is null, and the paging values are copied
            // as they are.
            rsp.ReturnResult = ali.return_result != null ? new()
            {
                TotalPage = ali.return_result.total_page,
                CurrentPage = ali.return_result.current_page,
                Success = ali.return_result.success,
            } : null;
            // This block is entered only when return_result exists and has at least one entry,
            // which also guarantees ReturnResult was created above.
            if ( ali.return_result?.result_list?.Any() == true)
            {
                rsp.ReturnResult.ResultList = new();
                foreach (var add in ali.return_result.result_list)
                {
                    var item2 = new AliexpressLogisticsWarehouseQuerydetailResponse.ResultListDomain()
                    {
                         InternationalLogisticsNum= add.international_logistics_num,
                         InternationalLogisticsType= add.international_logistics_type,
                         LogisticsOrderId= add.logistics_order_id,
                         LogisticsStatus= add.logistics_status,
                         OutOrderCode= add.out_order_code,
                         TradeOrderId= add.trade_order_id,
                    };

                    // LogisticsFee is set only when the source has one, and it carries just cent
                    // and currency code; otherwise it stays unset.
                    if (add.logistics_fee != null)
                    {
                       item2.LogisticsFee = new AliexpressLogisticsWarehouseQuerydetailResponse.LogisticsFeeDomain()
                        {
                             Cent= (long)add.logistics_fee.cent,
                              CurrencyCode= add.logistics_fee.currency_code,
                        };
                    }
                    // Services are copied in source order, and a null or empty source leaves
                    // LogisticsServiceList unset.
                    if (add.logistics_service_list?.Any() == true)
                    {
                        item2.LogisticsServiceList = new();
                        foreach (var addL in add.logistics_service_list)
                        {
                            var itemL = new AliexpressLogisticsWarehouseQuerydetailResponse.LogisticsServiceListDomain()
                            {
                                 Code= addL.code,
                                  Name= addL.name,
                                   ResourceCode= addL.resource_code,
                            };
                            item2.LogisticsServiceList.Add(itemL);
                        }
                    
                    }
                    // Each fee in this list also keeps only cent and currency code, with cent
                    // converted to long like the single fee above.
                    if (add.logistics_fee_list?.Any() == true)
                    {
                        item2.LogisticsFeeList = new();
                        foreach (var addL in add.logistics_fee_list)
                        {
                            var itemL = new AliexpressLogisticsWarehouseQuerydetailResponse.MoneyDomain()
                            {
                                 Cent= (long)addL.cent,
                                  CurrencyCode= addL.currency_code,
                            };
                            item2.LogisticsFeeList.Add(itemL);
                        }
                    
                    }
                    // The entry is appended after its fee and both lists are in place, so entries
                    // keep source order.
                    rsp.ReturnResult.ResultList.Add(item2);
                }
            }
            return rsp;
        }
    }
}
