/*
 * Extension method that converts the deserialized subbag-add reply into a
 * CainiaoHandoverContentSubbagAddResponse. A null model yields an empty response. A top-level
 * error_response fills only Code, SubCode, Message and SubMessage, then returns. Otherwise the
 * nested result supplies the error fields, the success flag and the data block.
 */
using System.Linq;
using QimenCloud.Api.CaiNiao.Response;

namespace MS.Qm.Sdk
{
    public static class CaiNiaoHandoverContentSubbagAddMapping
    {
        public static CainiaoHandoverContentSubbagAddResponse MappingTo(this CainiaoHandoverContentSubbagAddModel ali)
        {
            var normal = new CainiaoHandoverContentSubbagAddResponse();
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


            // The null-conditional chain sends a missing wrapper and a missing result down the
            // same path, which returns the response with only defaults set.
            var result = ali.cainiao_global_handover_content_subbag_add_response?.result;
            if (result != null)
            {
                normal.error_code = result.error_code;
                normal.error_msg = result.error_msg;
                // Data is built only when an order code is present; subbag_code_list is left
                // unset if it is missing.
                if (result.data?.order_code != null)
                {
                    // Each sub_bag_detail entry becomes a subbag_detail_list item that copies
                    // gmt_create, subbag_code and subbag_id. If the detail list is absent, the
                    // array stays null rather than empty.
                    normal.data = new CainiaoHandoverContentSubbagAddResponse.Data()
                    {
                        order_code = result.data.order_code,
                        subbag_code_list = result.data.subbag_code_list?.subBagCode,
                        subbag_detail_list = result.data.subbag_detail_list?.sub_bag_detail?.Select(o => new CainiaoHandoverContentSubbagAddResponse.subbag_detail_list
                        {
                            gmt_create = o.gmt_create,
                            subbag_code = o.subbag_code,
                            subbag_id = o.subbag_id
                        })?.ToArray(),
                    };
                }
                // success is copied even when data was skipped, so a reply can report success with
                // no data block.
                normal.success = result.success;
            }
            return normal;
        }
    }
}
