/*
 * Maps the category attribute edit model to its response, in the same shape as the SKU stock
 * mappings. It copies the header fields, joining the non-blank messages and passing the sub
 * message through Commom.ErrorCn. It then builds a result whose error code is stringified and
 * whose error details each carry their product ids as strings. The other result fields are copied
 * after the details.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class EditproductcategoryattributMapping
    {
        public static AliexpressPostproductEditproductcategoryattributResponse MappingTo(this EditproductcategoryattributModel ali)
        {
            var res = new AliexpressPostproductEditproductcategoryattributResponse();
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

            if (ali.result != null)
            {

                // The result's ErrorDetails list is always created here, so an empty or missing
                // source detail list gives an empty list, not null.
                res.Result = new AliexpressPostproductEditproductcategoryattributResponse.AeopModifyProductResponseDomain()
                {
                    ErrorCode = ali.result.error_code.ToString(),
                    ErrorDetails = new List<AliexpressPostproductEditproductcategoryattributResponse.ErrorDetailDomain>()
                };
                if (ali.result?.error_details?.Any() ?? false)
                {
                    foreach (var item in ali.result.error_details)
                    {
                        var list = new List<string>();
                        // Missing product ids still produce a detail entry, just with no ids.
                        if (item.product_ids?.Any() ?? false)
                        {
                            foreach (var itempro in item.product_ids)
                            {
                                // Each product id number goes through ToString, so ProductIds
                                // holds strings whatever the source number type is.
                                list.Add(itempro.number.ToString());
                            }
                        }

                        res.Result.ErrorDetails.Add(new AliexpressPostproductEditproductcategoryattributResponse.ErrorDetailDomain()
                        {
                            ErrorCode = item.error_code,
                            ProductIds = list
                        });
                    }
                }

                res.Result.ErrorMessage = ali.result.error_message;
                res.Result.ModifyCount = ali.result.modify_count;
                res.Result.ProductId = ali.result.product_id;
                res.Result.Success = ali.result.success;
            }


            return res;
        }
    }
}
