/*
 * Converts a Cainiao cloud print model into the Qimen cloud print response. An error_response
 * fills the envelope and returns at once. Otherwise the result's success and error fields are
 * copied, and the print data and its MD5 value are carried over when a data block exists.
 */
namespace MS.Qm.Sdk
{
    public static class CaiNiaoLogisticsCloudprintGetMapping
    {
        public static QimenCloud.Api.CaiNiao.Response.CaiNiaoLogisticsCloudprintGetResponse MappingTo(this CaiNiaoLogisticsCloudprintGetModel ali)
        {
            QimenCloud.Api.CaiNiao.Response.CaiNiaoLogisticsCloudprintGetResponse rsp = new QimenCloud.Api.CaiNiao.Response.CaiNiaoLogisticsCloudprintGetResponse();
            if (ali == null ) return rsp;

            if (ali.error_response != null)
            {
                rsp.SubCode = ali.error_response.sub_code;
                rsp.Code = ali.error_response.code.ToString();
                rsp.Message = ali.error_response.msg;
                rsp.SubMessage = ali.error_response.sub_msg;

                return rsp;
            }

            // The result is read from cainiao_global_handover_cloudprint_get_response. If that
            // wrapper or its result is missing, the response keeps only its defaults.
            var result = ali.cainiao_global_handover_cloudprint_get_response?.result;
            if (result != null)
            {
                QimenCloud.Api.CaiNiao.Response.CaiNiaoLogisticsCloudprintGetResponse.Data? data;
                if (result.data != null)
                {
                    data = new QimenCloud.Api.CaiNiao.Response.CaiNiaoLogisticsCloudprintGetResponse.Data();
                    data.print_data = result.data.print_data;
                    data.print_data_md5 = result.data.print_data_md5;
                }
                else
                {
                    // A null data lets callers tell a missing print payload from a payload whose
                    // print_data and print_data_md5 are empty.
                    data = null;
                }

                rsp.success = result.success;
                rsp.error_code = result.error_code;
                rsp.error_msg = result.error_msg;
                rsp.data = data;
            }

            return rsp;
        }
    }
}
