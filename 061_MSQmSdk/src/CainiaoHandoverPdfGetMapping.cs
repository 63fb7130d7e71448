/*
 * Extension method that maps the deserialized handover PDF reply onto a
 * CainiaoHandoverPdfGetResponse. It has the same null-model and error_response early returns as
 * the other handover mappings.
 */
using QimenCloud.Api.CaiNiao.Response;

namespace MS.Qm.Sdk
{
    public static class CainiaoHandoverPdfGetMapping
    {
        public static CainiaoHandoverPdfGetResponse MappingTo(this CainiaoHandoverPdfGetModel ali)
        {
            var normal = new CainiaoHandoverPdfGetResponse();
            if (ali == null)
            {
                return normal;
            }

            #region ERROR
            if (ali.error_response != null)//错误消息
            {
                normal.SubCode = ali.error_response.sub_code;
                normal.Code = ali.error_response.code.ToString();
                normal.Message = ali.error_response.msg;
                normal.SubMessage = ali.error_response.sub_msg;
                return normal;
            }
            #endregion


            // If the wrapper or the result is missing, every field except the error fields above
            // stays at its default.
            var result = ali.cainiao_global_handover_pdf_get_response?.result;
            if (result != null)
            {
                normal.error_code = result.error_code;
                normal.error_msg = result.error_msg;
                // data is passed through without reshaping, unlike the subbag-add and save-draft
                // mappings, which build a new Data object.
                normal.data = result.data;
                normal.success = result.success;
            }
            return normal;
        }
    }
}
