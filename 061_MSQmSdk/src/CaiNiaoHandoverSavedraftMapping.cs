/*
 * Extension method that maps the deserialized save-draft reply onto a
 * CaiNiaoHandoverSavedraftResponse. A null model gives an empty response. When error_response is
 * set, only the error fields are filled. In every other case the fields come from the nested
 * result.
 */
using QimenCloud.Api.CaiNiao.Response;

namespace MS.Qm.Sdk
{
    public static class CaiNiaoHandoverSavedraftMapping
    {
        public static CaiNiaoHandoverSavedraftResponse MappingTo(this CaiNiaoHandoverSavedraftModel ali)
        {
            var normal = new CaiNiaoHandoverSavedraftResponse();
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


            var result = ali.cainiao_global_handover_savedraft_response?.result;
            if (result != null)
            {
                normal.error_code = result.error_code;
                normal.error_msg = result.error_msg;
                normal.success = result.success;
                // data is created only when the reply carries a data object, and it copies the
                // content id and the order id. Without that object, the response's data keeps its
                // default.
                if (result.data != null)
                {
                    normal.data = new CaiNiaoHandoverSavedraftResponse.Data()
                    {
                        handover_content_id = result.data.handover_content_id,
                        handover_order_id = result.data.handover_order_id
                    };
                }
            }
            return normal;
        }
    }
}
