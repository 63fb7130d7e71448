/*
 * Extension method that maps the deserialized handover-update reply onto a
 * CaiNiaoHandoverUpdateResponse. A null model gives an empty response, and a top-level
 * error_response returns early with just the error fields.
 */
using QimenCloud.Api.CaiNiao.Response;

namespace MS.Qm.Sdk
{
    public static class CaiNiaoHandoverUpdateMapping
    {
        public static CaiNiaoHandoverUpdateResponse MappingTo(this CaiNiaoHandoverUpdateModel ali)
        {
            var normal = new CaiNiaoHandoverUpdateResponse();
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


            var result = ali.cainiao_global_handover_update_response?.result;
            if (result != null)
            {
                normal.error_code = result.error_code;
                normal.error_msg = result.error_msg;
                normal.success = result.success;
                // Unlike the save-draft mapping, data is always created once a result exists. A
                // missing result.data or a null flag becomes false, so data.result false can mean
                // either a refusal or no data.
                normal.data = new CaiNiaoHandoverUpdateResponse.Data()
                {
                    result = result.data?.result ?? false
                };
            }
            return normal;
        }
    }
}
