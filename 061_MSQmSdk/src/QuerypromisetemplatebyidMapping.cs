/*
 * Converts the promise-template query reply model into an
 * AliexpressPostproductQuerypromisetemplatebyidResponse. The usual message merge, Commom.ErrorCn
 * call and code copy come first, and a missing result ends the method there. With a result
 * present, the Result object is created with an empty template list first. It is then filled in
 * place from template_list, one id and name pair per template.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class QuerypromisetemplatebyidMapping
    {
        public static AliexpressPostproductQuerypromisetemplatebyidResponse MappingTo(this QuerypromisetemplatebyidModel ali)
        {
            AliexpressPostproductQuerypromisetemplatebyidResponse res = new AliexpressPostproductQuerypromisetemplatebyidResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {              
                // Blank entries are filtered out before the dash join, so text found only in
                // message, not msg, comes through alone.
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                if (ali?.result == null)
                {
                    return res;
                }
                // TemplateList starts empty so the loop below can Add to it, and it stays an empty
                // list when the reply has no templates.
                res.Result = new AliexpressPostproductQuerypromisetemplatebyidResponse.AeopPromiseTemplateResponseDomain()
                {
                    ErrorCode = ali.result.error_code,
                    ErrorMessage = ali.result.error_message,
                    TemplateList = new List<AliexpressPostproductQuerypromisetemplatebyidResponse.TemplatelistDomain>()
                };
                if (ali.result.template_list != null && ali.result.template_list.Length > 0)
                {
                    foreach (var item in ali.result.template_list)
                    {
                        res.Result.TemplateList.Add(new AliexpressPostproductQuerypromisetemplatebyidResponse.TemplatelistDomain()
                        {
                            Id = item.id,
                            Name = item.name
                        });
                    }
                }

                return res;
            }
        }
    }
}
