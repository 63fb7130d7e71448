/*
 * Extension method that turns a size-template query model into the QimenCloud size-template
 * response. A null model gives an empty response. Otherwise the error fields are filled first, and
 * the result block with its size-chart list is built only when the model carries one.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
   public static class GetsizetemplatesbycategoryidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetsizetemplatesbycategoryidResponse MappingTo(this GetsizetemplatesbycategoryidModel ali)
        {
            var owin = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetsizetemplatesbycategoryidResponse();
            // With no model nothing is copied, so every field of the response keeps its default
            // value.
            if (ali == null)
            {
                return owin;
            }

            //错误处理
            var message = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Like the message above, blank or null parts are dropped and the rest are joined with
            // "-". So "A" and "B" give "A-B", "A" and "  " give "A", and two blanks give an empty
            // string; the joined text then goes through Commom.ErrorCn.
            var submessage = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submessage = Commom.ErrorCn(submessage);
            owin.Code = ali.code;
            owin.Message = message;
            owin.SubCode = ali.sub_code;
            owin.SubMessage = submessage;
            owin.RequestId = ali.request_id;

            // Without a result block the response still carries the code, messages and request id
            // set above, but Result stays unset.
            if (ali.result == null)
            {
                return owin;
            }
            // The size-chart list starts empty, so callers get an empty list rather than null when
            // the service sends no entries.
            owin.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetsizetemplatesbycategoryidResponse.AeProductQuerySizeTemplateResultDtoDomain
            {
                CurrentPage = ali.result.current_page,
                ErrorCode = ali.result.error_code,
                ErrorMessage = ali.result.error_message,
                IsSuccess = ali.result.is_success,
                SizePage = ali.result.size_page,
                Total = ali.result.total,
                SizechartDTOList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetsizetemplatesbycategoryidResponse.AeProductSizeTemplateQuerySimpleInfoDomain>(),
            };
            if (ali.result.sizechart_d_t_o_list != null && ali.result.sizechart_d_t_o_list.Any())
            {
                foreach (var item in ali.result.sizechart_d_t_o_list)
                {
                    owin.Result.SizechartDTOList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetsizetemplatesbycategoryidResponse.AeProductSizeTemplateQuerySimpleInfoDomain
                    {
                        CategoryId = item.category_id,
                        IsDefault = item.is_default,
                        ModelName = item.model_name,
                        Name = item.name,
                        SizechartId = item.sizechart_id,
                    });
                }
            }
            // TimeStamp is filled only here, not in the initializer above.
            owin.Result.TimeStamp = ali.result.time_stamp;
            owin.Result.Total = ali.result.total;
            owin.Result.ErrorCode = ali.result.error_code;
            owin.Result.ErrorMessage = ali.result.error_message;
            return owin;
        }
    }
}
