/*
 * Converts a raw dispute-product list query reply into the Qimen SDK response. It builds the usual
 * envelope (hyphen-joined messages, ErrorCn on the sub-message, copied codes and request id), then
 * reaches the result through the nested response body and copies its status, errors, total size
 * and each listed product.
 */
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
namespace MS.Qm.Sdk
{
    public static class QuerydsrddisputeproductMapping
    {
        public static AliexpressMerchantRedefiningQuerydsrddisputeproResponse MappingTo(this Querydsrddisputeproduct ali)
        {
            AliexpressMerchantRedefiningQuerydsrddisputeproResponse o = new AliexpressMerchantRedefiningQuerydsrddisputeproResponse();
            if (ali == null)
                return o;
            var message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            o.Code = ali.code;
            o.Message = message;
            o.SubCode = ali.sub_code;
            o.SubMessage = subMsg;
            o.RequestId = ali.request_id;
            // The result sits two levels down; a missing body or result leaves Result at its
            // default.
            var body = ali.aliexpress_merchant_redefining_querydsrddisputeproductlist_response;
            var result = body?.result;
            if (result != null)
            {
                o.Result = new AliexpressMerchantRedefiningQuerydsrddisputeproResponse.AeDisputeProductListQueryResponseDomain()
                {
                    ErrorMsg = result.error_msg,
                    ErrorCode = result.error_code,
                    IsSuccess = result.is_success,
                    TotalSize = (long)result.total_size,
                    List = new List<AliexpressMerchantRedefiningQuerydsrddisputeproResponse.AeDisputeProductDtoDomain>()
                };
                if (result?.list?.ae_dispute_product_dto != null)
                {
                    // Products are added in source order, each with its offline flag, id, name and
                    // score.
                    foreach (var product in result.list.ae_dispute_product_dto)
                    {
                        o.Result.List.Add(new AliexpressMerchantRedefiningQuerydsrddisputeproResponse.AeDisputeProductDtoDomain()
                        {
                            IsOffline = product.is_offline,
                            ProductId = product.product_id,
                            ProductName = product.product_name,
                            Score = product.score
                        });
                    }
                }
            }
            return o;
        }
    }
}
