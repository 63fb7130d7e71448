/*
 * Maps the bundle-delete reply model onto an AliexpressOfferDeletebundleResponse, in the same
 * steps as the create and edit mappings. A null model returns an empty new response. Otherwise the
 * messages are merged, the sub-message is run through Commom.ErrorCn, and the top-level codes and
 * request id are copied.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class OfferDeletebundleMapping
    {
        public static AliexpressOfferDeletebundleResponse MappingTo(this OfferDeletebundleModel ali)
        {
            AliexpressOfferDeletebundleResponse res = new AliexpressOfferDeletebundleResponse();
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
                var result = ali?.result;
                if (result != null)
                {
                    // The delete result carries only the error code, error message and time stamp;
                    // unlike create and edit, no bundle id is mapped.
                    res.Result = new AliexpressOfferDeletebundleResponse.AeopOfferBundleDeleteResultDomain()
                    {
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
