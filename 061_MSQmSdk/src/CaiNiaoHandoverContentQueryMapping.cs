/*
 * Maps a Cainiao handover content query model onto the Qimen content query response. As in the
 * other Cainiao mappings, an error_response fills only the envelope and returns early. Otherwise
 * the result's success and error fields are copied. When data exists, the parcel order list and
 * the slave big bag list are taken out of their wrapper objects into arrays, and both kinds of
 * status code go through Commom helpers. The large data object is then built from these parts.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class CaiNiaoHandoverContentQueryMapping
    {
        public static QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverContentQueryResponse MappingTo(this CaiNiaoHandoverContentQueryModel ali)
        {
            QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverContentQueryResponse rsp = new QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverContentQueryResponse();
            if (ali == null ) return rsp;

            if (ali.error_response != null)
            {
                rsp.SubCode = ali.error_response.sub_code;
                rsp.Code = ali.error_response.code.ToString();
                rsp.Message = ali.error_response.msg;
                rsp.SubMessage = ali.error_response.sub_msg;

                return rsp;
            }

            // A missing wrapper or result leaves every field at its default. A missing data block
            // leaves rsp.data null, while success and error fields are still set.
            var result = ali.cainiao_global_handover_content_query_response?.result;
            if (result != null)
            {
                rsp.error_code = result.error_code;
                rsp.error_msg = result.error_msg;
                rsp.success = result.success;
                if (result.data != null)
                {
                    // The list starts empty, so when parcel_order_list or its
                    // open_parcel_order_dto is absent or empty, the output array is empty rather
                    // than null.
                    var _parcelOrderList = new List<QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverContentQueryResponse.Parcel_Order_List>();
                    if (result.data.parcel_order_list?.open_parcel_order_dto != null && result.data.parcel_order_list?.open_parcel_order_dto.Any() == true)
                    {
                        foreach (var a in result.data.parcel_order_list?.open_parcel_order_dto)
                        {
                            // Each parcel status is converted with
                            // Commom.CainiaoSmallHandOverState, while status_name, order_code and
                            // exception_code are copied as received.
                            _parcelOrderList.Add(new()
                            {
                                order_code = a.order_code,
                                exception_code = a.exception_code,
                                status = Commom.CainiaoSmallHandOverState(a.status),
                                status_name = a.status_name
                            });
                        }
                    }

                    // Built the same way as the parcel list: it stays empty when the slave bag
                    // wrapper or its entries are missing. Unlike parcel entries, slave bag status
                    // is copied without any conversion.
                    var _slaveBigbagList = new List<QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverContentQueryResponse.Slave_Bigbag_List>();
                    if (result.data.slave_bigbag_list?.open_slave_bag_d_t_o != null && result.data.slave_bigbag_list?.open_slave_bag_d_t_o.Count() > 0)
                    {
                        foreach (var a in result.data.slave_bigbag_list?.open_slave_bag_d_t_o)
                        {
                            _slaveBigbagList.Add(new()
                            {
                                gmt_create = a.gmt_create,
                                op_remark = a.op_remark,
                                order_code = a.order_code,
                                order_content_id = a.order_content_id,
                                status = a.status,
                                status_name = a.status_name,
                                tracking_number = a.tracking_number
                            });
                        }
                    }

                    // The big bag status goes through Commom.CainiaoBigHandOverState, a different
                    // helper from the one used for parcels. All other fields are copied directly.
                    // The parcel array is stored in open_parcel_order_dto, one level flatter than
                    // the source's parcel_order_list wrapper, and slave_bigbag_list likewise holds
                    // the bare array.
                    rsp.data = new QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverContentQueryResponse.Data()
                    {
                        actual_fee = result.data.actual_fee,
                        actual_weight = result.data.actual_weight,
                        estimate_fee = result.data.estimate_fee,
                        estimate_weight = result.data.estimate_weight,
                        fee_currency = result.data.fee_currency,
                        fee_unit = result.data.fee_unit,
                        order_code = result.data.order_code,
                        status = Commom.CainiaoBigHandOverState(result.data.status),
                        tracking_number = result.data.tracking_number,
                        weight_unit = result.data.weight_unit,
                        open_parcel_order_dto = _parcelOrderList?.ToArray(),
                        status_name = result.data.status_name,
                        handover_order_status = result.data.handover_order_status,
                        handover_order_status_name = result.data.handover_order_status_name,
                        appointment_type = result.data.appointment_type,
                        appointment_type_name = result.data.appointment_type_name,
                        bigbag_type = result.data.bigbag_type,
                        pickup_type = result.data.pickup_type,
                        pickup_type_name = result.data.pickup_type_name,
                        slave_bigbag_list = _slaveBigbagList?.ToArray(),
                    };
                }
            }

            return rsp;
        }
    }
}
