/*
 * Maps the bundle-edit reply model onto an AliexpressOfferEditbundleResponse, matching the create
 * mapping step for step, including the bundle id in the result. A null model returns a fresh empty
 * response rather than throwing.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class OfferEditbundleMapping
    {
        public static AliexpressOfferEditbundleResponse MappingTo(this OfferEditbundleModel ali)
        {
            AliexpressOfferEditbundleResponse res = new AliexpressOfferEditbundleResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                // Non-blank msg and message are joined with a dash, so null plus "timeout" gives
                // "timeout". The sub-message pair is merged the same way before Commom.ErrorCn
                // replaces it.
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                var result = ali?.result;
                // When the reply has no result object, Result is left as the new response set it.
                if (result != null)
                {
                    res.Result = new AliexpressOfferEditbundleResponse.AeopOfferBundleSaveResultDomain()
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
