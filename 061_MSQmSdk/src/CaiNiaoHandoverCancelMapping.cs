/*
 * Turns a Cainiao handover cancel model into the Qimen cancel response. An error_response takes
 * priority: its codes and messages fill the envelope and the method returns at once, leaving
 * success, error fields and data untouched.
 */
namespace MS.Qm.Sdk
{
    public static class CaiNiaoHandoverCancelMapping
    {
        public static QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCancelResponse MappingTo(this CaiNiaoHandoverCancelModel ali)
        {
            QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCancelResponse rsp = new QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCancelResponse();
            if (ali == null ) return rsp;

            if (ali.error_response!=null)
            {
                rsp.SubCode = ali.error_response.sub_code;
                rsp.Code = ali.error_response.code.ToString();
                rsp.Message = ali.error_response.msg;
                rsp.SubMessage = ali.error_response.sub_msg;

                return rsp;
            }

            // If either the outer wrapper or its result is missing, the block below is skipped and
            // the response keeps only defaults.
            var result = ali.cainiao_global_handover_cancel_response?.result;

            if (result!=null)
            {
                var data = new QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCancelResponse.Data();
                // data is always built here but is attached only when the source data exists. A
                // null inner result becomes false.
                data.result = result.data?.result ?? false;

                rsp.success = result.success;
                rsp.error_code = result.error_code;
                rsp.error_msg = result.error_msg;
                rsp.data = result.data == null ? null : data;
            }

            return rsp;
        }
    }
}
