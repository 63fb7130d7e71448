/*
 * Converts single-SKU stock edit results from two source shapes into one response type. MappingTo
 * reads a flat model whose result holds error details and product id lists directly.
 * BatchMappingTo reads a model that may carry an error_response block, or a wrapped
 * aliexpress_postproduct_redefining_editsingleskustock_response whose lists sit one level deeper
 * (error_details.error_detail and product_ids.number). Both methods start with the same header
 * mapping: the non-blank msg/message and sub_msg/sub_message values are joined with "-", and the
 * sub message is passed through Commom.ErrorCn. Both also build ErrorDetails as a list that is
 * empty rather than null.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class EditsingleskustockMapping
    {
        public static AliexpressPostproductEditsingleskustockResponse MappingTo(this EditsingleskustockModel ali)
        {
            var res = new AliexpressPostproductEditsingleskustockResponse();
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
            // Without a result only the header is returned, and Result stays null.
            if (ali.result == null)
            {
                return res;
            }
            res.Result = new AliexpressPostproductEditsingleskustockResponse.AeopModifyProductResponseDomain()
            {
                ErrorCode = ali.result.error_code,
                ErrorDetails = new List<AliexpressPostproductEditsingleskustockResponse.ErrorDetailDomain>()
            };
            if (ali.result.error_details?.Any() ?? false)
            {
                foreach (var item in ali.result.error_details)
                {
                    var list = new List<string>();
                    // Each detail is added even when it has no product ids; its ProductIds is then
                    // empty.
                    if (item.product_ids?.Any() ?? false)
                    {
                        foreach (var itempro in item.product_ids)
                        {
                            list.Add(itempro.number.ToString());
                        }
                    }

                    res.Result.ErrorDetails.Add(new AliexpressPostproductEditsingleskustockResponse.ErrorDetailDomain()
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


            return res;
        }

        /// <summary>
        /// Maps the wrapped form of the single-SKU stock edit; a null model returns a response with
        /// all defaults.
        /// </summary>
        public static AliexpressPostproductEditsingleskustockResponse BatchMappingTo(this BatchPostproductEditsingleskustockModel ali)
        {

            var res = new AliexpressPostproductEditsingleskustockResponse();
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
            // An error_response replaces every header field set above and ends the mapping, so no
            // Result is built. Its sub_msg is used as is, without the Commom.ErrorCn step, and its
            // code is converted to a string with ToString.
            if (ali.error_response != null)
            {
                res.Code = ali.error_response.code.ToString();
                res.Message = ali.error_response.msg;
                res.SubCode = ali.error_response.sub_code;
                res.SubMessage = ali.error_response.sub_msg;
                res.RequestId = ali.error_response.request_id;
                return res;
            }

            // The result sits inside the wrapping response object; if either the wrapper or its
            // result is missing, only the header is returned.
            var result = ali?.aliexpress_postproduct_redefining_editsingleskustock_response?.result;
            if (result == null)
            {
                return res;
            }
            res.Result = new AliexpressPostproductEditsingleskustockResponse.AeopModifyProductResponseDomain()
            {
                ErrorCode = result.error_code,
                ErrorDetails = new List<AliexpressPostproductEditsingleskustockResponse.ErrorDetailDomain>()
            };
            // The detail list is nested under error_details.error_detail, so both levels must be
            // non-null and the inner list non-empty for any entries to be copied.
            if (result.error_details?.error_detail?.Any() ?? false)
            {
                foreach (var item in result.error_details.error_detail)
                {
                    var list = new List<string>();
                    if (item.product_ids?.number?.Any() ?? false)
                    {
                        // Here product_ids.number is itself the collection of ids, and each value
                        // is turned into a string.
                        foreach (var itempro in item.product_ids.number)
                        {
                            list.Add(itempro.ToString());
                        }
                    }

                    res.Result.ErrorDetails.Add(new AliexpressPostproductEditsingleskustockResponse.ErrorDetailDomain()
                    {
                        ErrorCode = item.error_code,
                        ProductIds = list
                    });
                }
            }

            res.Result.ErrorMessage = result.error_message;
            res.Result.ModifyCount = result.modify_count;
            res.Result.ProductId = result.product_id;
            res.Result.Success = result.success;


            return res;
        }
    }
}
