/*
 * Converts a cloud-print PDF model into the response type. After the usual header fields, a
 * present result is turned into a result object holding its error fields and success flag. Each
 * print data response in it then becomes an item with a logistics number, order code, warehouse
 * order id and a list of print data entries. Each of those entries carries its print data and a
 * list of template URL strings.
 */
using QimenCloud.Api.sceneqimen.Request;
using QimenCloud.Api.sceneqimen.Response;
using System.Linq;
using System.Collections.Generic;

namespace MS.Qm.Sdk
{
    public static class GetpdfsbycloudprintMapping
    {

        public static AliexpressLogisticsGetpdfsbycloudprintResponse MappingTo(this GetpdfsbycloudprintModel ali)
        {
            AliexpressLogisticsGetpdfsbycloudprintResponse aliexpress = new AliexpressLogisticsGetpdfsbycloudprintResponse();if (ali == null) { return aliexpress; }

            var Message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;

            // Only the result is optional here; without it, Result stays unassigned and the
            // response holds just the header fields.
            var __Result = ali.result;
            if (__Result != null)
            {
                var __ResultT = new AliexpressLogisticsGetpdfsbycloudprintResponse.AeopWaybillCloudPrintDataResponseDomain();
                __ResultT.ErrorMessage = __Result.error_message;
                __ResultT.ErrorCode = __Result.error_code;
                __ResultT.Success = __Result.success;
                // Result is attached before its list is filled, and the list below is added to
                // through aliexpress.Result, so both refer to the same object.
                aliexpress.Result = __ResultT;
                // AeopCloudPrintDataResponseList is assigned only when the source array has
                // entries; with a null or empty array it stays unassigned, unlike the nested lists
                // below, which are always created.
                if (__Result.aeop_cloud_print_data_response_list != null && __Result.aeop_cloud_print_data_response_list.Length > 0)
                {
                    var Aeop_Cloud_Print_Data_Response_List = __Result.aeop_cloud_print_data_response_list;
                    aliexpress.Result.AeopCloudPrintDataResponseList = new List<AliexpressLogisticsGetpdfsbycloudprintResponse.AeopCloudPrintDataResponseDomain>();
                    foreach (var apcpdrl1 in Aeop_Cloud_Print_Data_Response_List)
                    {
                        // A print data response with no print data entries still gets an empty
                        // CloudPrintDataList.
                        var cloud_print_data_list = new List<AliexpressLogisticsGetpdfsbycloudprintResponse.StructDomain>();
                        if (apcpdrl1.cloud_print_data_list != null && apcpdrl1.cloud_print_data_list.Length > 0)
                        {
                            foreach (var cpdl1 in apcpdrl1.cloud_print_data_list)
                            {
                                // Each template URL entry contributes its _string value, so an
                                // entry with two URL items yields a list of two strings in source
                                // order.
                                var template_url_list = new List<string>();
                                if (cpdl1.template_url_list != null && cpdl1.template_url_list.Length > 0)
                                {
                                    foreach (var tirl1 in cpdl1.template_url_list)
                                    {
                                        template_url_list.Add(tirl1._string);
                                    }
                                }
                                cloud_print_data_list.Add(new AliexpressLogisticsGetpdfsbycloudprintResponse.StructDomain()
                                {
                                    PrintData = cpdl1.print_data,
                                    TemplateUrlList = template_url_list
                                });
                            }

                        }
                        aliexpress.Result.AeopCloudPrintDataResponseList.Add(new AliexpressLogisticsGetpdfsbycloudprintResponse.AeopCloudPrintDataResponseDomain()
                        {
                            InternationalLogisticsNum = apcpdrl1.international_logistics_num,
                            OrderCode = apcpdrl1.order_code,
                            WlWarehouseOrderId = apcpdrl1.wl_warehouse_order_id,
                            CloudPrintDataList = cloud_print_data_list
                        });
                    }
                }
            }

            return aliexpress;
        }
    }
}
