/*
 * Converts a child post-category model into the response type. Header fields come from joined
 * message parts and copied codes. Each category entry in the result becomes a response item
 * carrying its id, leaf flag, level, names and features.
 */
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;
using System.Collections.Generic;

namespace MS.Qm.Sdk
{
    public static class CategoryGetchildrenpostcatebyidMapping
    {

        public static AliexpressCategoryGetchildrenpostcateResponse MappingTo(this CategoryGetchildrenpostcatebyidModel ali)
        {
            AliexpressCategoryGetchildrenpostcateResponse aliexpress = new AliexpressCategoryGetchildrenpostcateResponse();if (ali == null) { return aliexpress; }

            var Message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;
            var __Result = ali.result;
            // A missing result returns the response with only the header fields set and Result
            // unassigned.
            if (__Result == null) { return aliexpress; }
            // This list is built before the array check, so a result with a null or empty category
            // array still gets a Result whose list is empty rather than null, alongside the source
            // success flag.
            var AeopPostCategoryList = new List<AliexpressCategoryGetchildrenpostcateResponse.AeopPostCategoryDtoDomain>();
            var __Result_AeopPostCategoryList = __Result.aeop_post_category_list;
            if (__Result_AeopPostCategoryList != null && __Result_AeopPostCategoryList.Length > 0)
            {
                foreach (var aadf1 in __Result_AeopPostCategoryList)
                {
                    // Items are added in source order, one per source entry, with no filtering.
                    AeopPostCategoryList.Add(new AliexpressCategoryGetchildrenpostcateResponse.AeopPostCategoryDtoDomain()
                    {
                        Id = aadf1.id,
                        Isleaf = aadf1.isleaf,
                        Level = aadf1.level,
                        Names = aadf1.names,
                        Features = aadf1.features
                    });
                }
            }
            var Result = new AliexpressCategoryGetchildrenpostcateResponse.AeopPostCategoryResponseDomain();
            Result.Success = __Result.success;
            Result.AeopPostCategoryList = AeopPostCategoryList;
            aliexpress.Result = Result;

            return aliexpress;
        }
    }
}
