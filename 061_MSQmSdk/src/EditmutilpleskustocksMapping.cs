/*
 * Maps the multiple-SKU stock edit model to its response. It first applies the shared header
 * mapping: non-blank messages are joined with "-", and the sub message is run through
 * Commom.ErrorCn. The result is then rebuilt. Its error code becomes a string, and each error
 * detail is copied with its product ids flattened into a list of strings. The remaining result
 * fields are copied last.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class EditmutilpleskustocksMapping
    {
        public static AliexpressPostproductEditmutilpleskustocksResponse MappingTo(this EditmutilpleskustocksModel ali)
        {
            var res = new AliexpressPostproductEditmutilpleskustocksResponse();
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

            // No Result is created when the model has no result, so callers must check Result for
            // null.
            if (ali?.result != null)
            {

                // ErrorDetails starts as an empty list, so callers see an empty list instead of
                // null when no details come back.
                res.Result = new AliexpressPostproductEditmutilpleskustocksResponse.AeopModifyProductResponseDomain()
                {
                    ErrorCode = ali.result.error_code.ToString(),
                    ErrorDetails = new List<AliexpressPostproductEditmutilpleskustocksResponse.ErrorDetailDomain>()
                };
                if (ali.result.error_details?.Any() ?? false)
                {
                    foreach (var item in ali.result.error_details)
                    {
                        var list = new List<string>();
                        // A detail with null or no product ids still gets an entry, with an empty
                        // ProductIds list.
                        if (item.product_ids?.Any() ?? false)
                        {
                            foreach (var itempro in item.product_ids)
                            {
                                // Each product id entry contributes its number value directly,
                                // without conversion.
                                list.Add(itempro.number);
                            }
                        }

                        res.Result.ErrorDetails.Add(new AliexpressPostproductEditmutilpleskustocksResponse.ErrorDetailDomain()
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
