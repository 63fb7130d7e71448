/*
 * Maps the detail-module query model into its response. It copies the header fields first, joining
 * the non-blank message parts with "-" and passing the sub message through Commom.ErrorCn. It then
 * builds a result holding the copied module list plus the paging and status fields. When the
 * source list is missing, the result still exists with an empty module list.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class FinddetailmodulelistbyqureyMapping
    {
        public static AliexpressPostproductFinddetailmodulelistbyqureyResponse MappingTo(this FinddetailmodulelistbyqureyModel ali)
        {
            var res = new AliexpressPostproductFinddetailmodulelistbyqureyResponse();
            if (ali == null)
            {
                return res;
            }

            string message = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMessage = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMessage = Commom.ErrorCn(subMessage);

            res.Code = ali.code;
            res.Message = message;
            res.SubCode = ali.sub_code;
            res.SubMessage = subMessage;
            res.RequestId = ali.request_id;

            // A missing result returns just the header, leaving Result null.
            if (ali.result == null)
            {
                return res;
            }
            // The module list is created before any items are added, so it is empty rather than
            // null when the source has no modules.
            res.Result = new AliexpressPostproductFinddetailmodulelistbyqureyResponse.AeopFindModuleListResultDtoDomain()
            {
                AeopDetailModuleList = new List<AliexpressPostproductFinddetailmodulelistbyqureyResponse.AeopdetailmodulelistDomain>()
            };
            if (ali.result.aeop_detail_module_list?.Any() ?? false)
            {
                foreach (var item in ali.result.aeop_detail_module_list)
                {
                    // Every module field, including the module contents, is copied as-is.
                    res.Result.AeopDetailModuleList.Add(new AliexpressPostproductFinddetailmodulelistbyqureyResponse.AeopdetailmodulelistDomain()
                    {
                        AliMemberId = item.ali_member_id,
                        DisplayContent = item.display_content,
                        Id = item.id,
                        ModuleContents = item.module_contents,
                        Name = item.name,
                        Status = item.status,
                        Type = item.type
                    });
                }
            }

            // Paging values (current_page, total_page) and both error text fields, error_message
            // and error_msg, are copied separately into their matching properties.
            res.Result.CurrentPage = ali.result.current_page;
            res.Result.ErrorCode = ali.result.error_code;
            res.Result.ErrorMessage = ali.result.error_message;
            res.Result.ErrorMsg = ali.result.error_msg;
            res.Result.Success = ali.result.success;
            res.Result.TotalPage = ali.result.total_page;

            return res;
        }
    }
}
