/*
 * Maps a limited-discount creation model onto its response. Header fields and merged messages are
 * set as in the other mappings, then target and time_stamp are copied directly.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LimitdiscountpromotionCreateMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotionCreateResponse MappingTo(this LimitdiscountpromotionCreateModel ali)
        {
 var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotionCreateResponse();
// With a null model, Target and TimeStamp stay at their defaults, as do all the other properties.
if(ali==null) return rt;
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
sub_msg=Commom.ErrorCn(sub_msg);
 rt.Code=ali.code;
 rt.Message=msg;
 rt.SubCode=ali.sub_code;
 rt.SubMessage=sub_msg;
 rt.RequestId=ali.request_id;
 rt.Target=ali.target;
 rt.TimeStamp=ali.time_stamp;

return rt;
        }
    }
}
