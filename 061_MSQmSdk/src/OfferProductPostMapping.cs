/*
 * Extension method that turns a product-post model into the QimenCloud product-post response.
 * Error fields are filled as in the other mappings, and Result holds only the product id, set only
 * when the model has a result block.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class OfferProductPostMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferProductPostResponse MappingTo(this OfferProductPostModel ali)
        {
            var owin = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferProductPostResponse();
            if (ali == null)
            {
                return owin;
            }

            //错误处理
            var message = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Blank or null parts are dropped and the rest are joined with "-" before
            // Commom.ErrorCn is applied.
            var submessage = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submessage = Commom.ErrorCn(submessage);
            owin.Code = ali.code;
            owin.Message = message;
            owin.SubCode = ali.sub_code;
            owin.SubMessage = submessage;
            owin.RequestId = ali.request_id;

            var by = ali?.result;
            // Without a result block, Result stays unset.
            if (by != null)
            {
                owin.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferProductPostResponse.AeopPostProductResponseDomain
                {
                    ProductId = by.product_id,
                };
                owin.RequestId = ali?.request_id;
            }
            return owin;
        }
    }
}
