/*
 * Converts the bundle-create reply model into an AliexpressOfferCreatebundleResponse through the
 * extension method MappingTo. A null model yields a fresh, unfilled response instead of an
 * exception. Otherwise the two message fields and the two sub-message fields are each merged, and
 * the merged sub-message goes through Commom.ErrorCn. Codes and the request id are copied, and the
 * nested result is copied field by field only when it is present.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class OfferCreatebundleMapping
    {
        public static AliexpressOfferCreatebundleResponse MappingTo(this OfferCreatebundleModel ali)
        {
            AliexpressOfferCreatebundleResponse res = new AliexpressOfferCreatebundleResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                // Only non-blank parts are joined with a dash, so msg "A" with message "B" gives
                // "A-B", and a blank message gives just "A".
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                var result = ali.result;
                if (result != null)
                {
                    res.Result = new AliexpressOfferCreatebundleResponse.AeopOfferBundleSaveResultDomain()
                    {
                        BundleId = result.bundle_id,
                        ErrorCode = result.error_code,
                        ErrorMessage = result.error_message,
                        TimeStamp = result.time_stamp
                    };
                }
            }
            return res;

        }
    }
}
