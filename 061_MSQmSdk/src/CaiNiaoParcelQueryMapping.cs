/*
 * Maps a Cainiao parcel query model onto the Qimen parcel query response, covering pickup type,
 * handover warehouse and handover flags. An error_response returns early with only the envelope
 * filled. Otherwise the result's success, error fields and data are copied.
 */
namespace MS.Qm.Sdk
{
    public static class CaiNiaoParcelQueryMapping
    {
        public static QimenCloud.Api.CaiNiao.Response.CaiNiaoParcelQueryResponse MappingTo(this CaiNiaoParcelQueryModel ali)
        {
            QimenCloud.Api.CaiNiao.Response.CaiNiaoParcelQueryResponse rsp = new QimenCloud.Api.CaiNiao.Response.CaiNiaoParcelQueryResponse();
            if (ali == null) return rsp;

            if (ali.error_response != null)
            {
                rsp.SubCode = ali.error_response.sub_code;
                rsp.Code = ali.error_response.code.ToString();
                rsp.Message = ali.error_response.msg;
                rsp.SubMessage = ali.error_response.sub_msg;

                return rsp;
            }

            var result = ali.cainiao_global_handover_parcel_query_response?.result;

            if (result != null)
            {
                // The object uses null-conditional reads so it can be built even without data, but
                // it is attached only when result.data exists. has_been_handover and
                // can_create_handover fall back to false when no value is read.
                var data = new QimenCloud.Api.CaiNiao.Response.CaiNiaoParcelQueryResponse.Data()
                {
                    pickup_type = result.data?.pickup_type,
                    handover_warehouse_code = result.data?.handover_warehouse_code,
                    handover_warehouse_name = result.data?.handover_warehouse_name,
                    has_been_handover = result.data?.has_been_handover ?? false,
                    can_create_handover = result.data?.can_create_handover ?? false
                };

                rsp.success = result.success;
                rsp.error_code = result.error_code;
                rsp.error_msg = result.error_msg;
                rsp.data = result.data == null ? null : data;
            }

            return rsp;
        }
    }
}
