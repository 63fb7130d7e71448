/*
 * Converts a Cainiao handover commit model into the Qimen commit response. An error_response ends
 * the mapping early and fills only the envelope codes and messages. Otherwise the success flag and
 * error fields are copied from the nested result. The created handover identifiers are copied too,
 * and data stays null when the source has no data block.
 */
namespace MS.Qm.Sdk
{
    public static class CaiNiaoHandoverCommitMapping
    {
        public static QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCommitResponse MappingTo(this CaiNiaoHandoverCommitModel ali)
        {
            QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCommitResponse rsp = new QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCommitResponse();
            if (ali == null ) return rsp;

            if (ali.error_response != null)
            {
                rsp.SubCode = ali.error_response.sub_code;
                rsp.Code = ali.error_response.code.ToString();
                rsp.Message = ali.error_response.msg;
                rsp.SubMessage = ali.error_response.sub_msg;

                return rsp;
            }

            // A missing commit wrapper or result skips the mapping below, so success, error fields
            // and data keep their defaults.
            var result = ali.cainiao_global_handover_commit_response?.result;

            if (result != null)
            {
                var data = new QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCommitResponse.Data();
                if (result.data != null)
                {
                    data.handover_order_id = result.data.handover_order_id;
                    data.handover_content_code = result.data.handover_content_code;
                    data.handover_content_id = result.data.handover_content_id;
                }
                else
                {
                    // Replacing the prepared object with null lets callers tell a missing data
                    // block from one with empty identifiers.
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
