/*
 * Maps a category tree model onto the tree list response, copying the header fields and then each
 * category entry field for field. Messages are built as in the sibling mappings: the non-blank
 * values of msg and message are joined with "-". For example "A" and "B" give "A-B", and "A" with
 * a blank second part gives just "A". The sub message is also passed through Commom.ErrorCn.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class CategoryTreeListMapping
    {
        public static AliexpressCategoryTreeListResponse MappingTo(this CategoryTreeListModel ali)
        {
            var res = new AliexpressCategoryTreeListResponse();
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
            // When the source list is null or empty, AeopPostCategoryList is never assigned, so
            // the response keeps whatever default its type gives it.
            if (ali.aeop_post_category_list?.Any() ?? false)
            {
                res.AeopPostCategoryList = new List<AliexpressCategoryTreeListResponse.AeopPostCategoryListResponseDomain>();
                foreach (var item in ali.aeop_post_category_list)
                {
                    // Level is copied unchanged here, unlike the by-id mapping, which stringifies
                    // it.
                    res.AeopPostCategoryList.Add(new AliexpressCategoryTreeListResponse.AeopPostCategoryListResponseDomain()
                    {
                        Features = item.features,
                        Id = item.id,
                        Isleaf = item.isleaf,
                        Level = item.level,
                        Names = item.names
                    });
                }
            }

            return res;
        }


    }
}
