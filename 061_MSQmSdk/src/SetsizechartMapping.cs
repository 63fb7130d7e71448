/*
 * Maps the set-size-chart reply model onto an AliexpressPostproductSetsizechartResponse. A null
 * model returns a fresh, unfilled response. Otherwise the two message fields and the two
 * sub-message fields are each merged with a dash, the sub-message is passed through
 * Commom.ErrorCn, and the codes and request id are copied. A present result is copied flat: error
 * code and message, success flag, product id and size chart id.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class SetsizechartMapping
    {
        public static AliexpressPostproductSetsizechartResponse MappingTo(this SetsizechartModel ali)
        {
            AliexpressPostproductSetsizechartResponse res = new AliexpressPostproductSetsizechartResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                // With no result in the reply, Result is left as the new response set it.
                if (ali.result != null)
                {
                    res.Result = new AliexpressPostproductSetsizechartResponse.AeopRelateSizeChartResponseDomain()
                    {
                        ErrorCode = ali.result.error_code,
                        ErrorMessage = ali.result.error_message,
                        IsSuccess = ali.result.is_success,
                        ProductId = ali.result.product_id,
                        SizechartId = ali.result.sizechart_id
                    };
                }
                return res;
            }
        }
    }
}
