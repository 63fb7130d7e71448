/*
 * Converts a category-by-id model into the Qimen response type. It copies the header fields (code,
 * messages, sub code, request id) first, then rebuilds the nested result and its category list
 * item by item. The message is built by joining the non-blank values of msg and message with "-".
 * The sub message is joined the same way and then passed through Commom.ErrorCn.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class CategoryGetpostcategorybyidMapping
    {
        public static AliexpressCategoryGetpostcategorybyidResponse MappingTo(this CategoryGetpostcategorybyidModel ali)
        {
            var res = new AliexpressCategoryGetpostcategorybyidResponse();
            // A null model yields a response with every property left at its default.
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

            var result = ali.result;
            // With no result the header fields are still returned, but Result stays null.
            if (result == null)
            {
                return res;
            }
            var aeop_post_category_list = new List<AliexpressCategoryGetpostcategorybyidResponse.AeopPostCategoryDtoDomain>();
            var list = result.aeop_post_category_list;
            // A null source list still produces a Result, holding an empty category list rather
            // than null.
            if (list != null)
            {
                foreach (var item in result.aeop_post_category_list)
                {
                    // Level is turned into a string with ToString; the other fields are copied as
                    // they are.
                    aeop_post_category_list.Add(new AliexpressCategoryGetpostcategorybyidResponse.AeopPostCategoryDtoDomain()
                    {
                        Id = item.id,
                        Isleaf = item.isleaf,
                        Level = item.level.ToString(),
                        Names = item.names,
                        Features = item.features,
                    });
                }
            }

            var aeop_post_result = new AliexpressCategoryGetpostcategorybyidResponse.AeopPostCategoryResponseDomain
            {
                Success = result.success,
                AeopPostCategoryList = aeop_post_category_list,
            };
            res.Result = aeop_post_result;

            return res;
        }


    }
}
