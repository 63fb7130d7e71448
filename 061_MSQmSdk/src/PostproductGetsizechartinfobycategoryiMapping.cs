/*
 * Converts the size-chart-by-category reply model into an
 * AliexpressPostproductGetsizechartinfobycategoryiResponse. Messages are merged and the
 * sub-message is passed through Commom.ErrorCn as in the other mappings. Then, when a result
 * exists, every size chart entry is copied into a new list and wrapped together with the result's
 * error and success fields. A null model gives an empty response, and a null result leaves Result
 * unset.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductGetsizechartinfobycategoryiMapping
    {
        public static AliexpressPostproductGetsizechartinfobycategoryiResponse MappingTo(this PostproductGetsizechartinfobycategoryiModel ali)
        {
            AliexpressPostproductGetsizechartinfobycategoryiResponse res = new AliexpressPostproductGetsizechartinfobycategoryiResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                // Only non-blank values take part, so msg "a" and message "b" become "a-b".
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                if (ali.result != null)
                {
                    List<AliexpressPostproductGetsizechartinfobycategoryiResponse.SizechartdtolistDomain> foo = new List<AliexpressPostproductGetsizechartinfobycategoryiResponse.SizechartdtolistDomain>();
                    // A missing or empty chart list skips the loop, so SizechartDTOList is still
                    // set, to an empty list, whenever result is present.
                    if (ali.result.sizechart_d_t_o_list != null && ali.result.sizechart_d_t_o_list.Any())
                    {
                        foreach (var item in ali.result.sizechart_d_t_o_list)
                        {
                            // Each chart keeps its default flag, model name, name and id, in the
                            // order the reply gives them.
                            foo.Add(new AliexpressPostproductGetsizechartinfobycategoryiResponse.SizechartdtolistDomain()
                            {
                                IsDefault = item.is_default,
                                ModelName = item.model_name,
                                Name = item.name,
                                SizechartId = item.sizechart_id
                            });
                        }
                    }
                    // Both error_message and error_msg are carried over, each into its own field.
                    res.Result = new AliexpressPostproductGetsizechartinfobycategoryiResponse.AeopAeProductSizeChartResultDtoDomain()
                    {
                        ErrorCode = ali.result.error_code,
                        ErrorMessage = ali.result.error_message,
                        ErrorMsg = ali.result.error_msg,
                        Success = ali.result.success,
                        SizechartDTOList = foo
                    };
                    res.RequestId = ali.request_id;
                }

                return res;

            }
        }
    }
}
