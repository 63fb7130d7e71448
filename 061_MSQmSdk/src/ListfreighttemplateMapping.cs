/*
 * Extension method that turns a freight-template list model into the QimenCloud freight-template
 * response. It fills the error fields the same way as the other mappings: blank message parts are
 * dropped, the rest are joined with "-", and the sub-message goes through Commom.ErrorCn.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class ListfreighttemplateMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressFreightListfreighttemplateResponse MappingTo(this ListfreighttemplateModel ali)
        {
            var owin = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressFreightListfreighttemplateResponse();
            if (ali == null)
            {
                // A null model returns a response with no template list and no error fields.
                return owin;
            }
            //错误处理
            var message = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Both joins skip null or whitespace parts, so "A" with an empty second part stays "A"
            // rather than becoming "A-".
            var submessage = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submessage = Commom.ErrorCn(submessage);
            owin.Code = ali.code;
            owin.Message = message;
            owin.SubCode = ali.sub_code;
            owin.SubMessage = submessage;
            owin.RequestId = ali.request_id;

            // The template list is created before the check, so a non-null model always gives a
            // list, which is empty when the service sends null or no templates.
            owin.AeopFreightTemplateDTOList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressFreightListfreighttemplateResponse.AeopfreighttemplatedtolistDomain>();
            if (ali.aeop_freight_template_d_t_o_list != null && ali.aeop_freight_template_d_t_o_list.Any())
            {
                foreach (var item in ali.aeop_freight_template_d_t_o_list)
                {
                    owin.AeopFreightTemplateDTOList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressFreightListfreighttemplateResponse.AeopfreighttemplatedtolistDomain
                    {
                        IsDefault = item.is_default,
                        TemplateId = item.template_id,
                        TemplateName = item.template_name,
                    });
                }
            }
            // The success flag and the error description are copied whether or not any templates
            // were found.
            owin.ResultErrorDesc = ali.result_error_desc;
            owin.ResultSuccess = ali.result_success;
            return owin;
        }
    }
}
