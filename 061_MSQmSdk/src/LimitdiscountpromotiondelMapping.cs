/*
 * Maps a limited-discount deletion model onto its response, rebuilding the nested result as an
 * AeopResultDtoDomain with its success flag, target and timestamp.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LimitdiscountpromotiondelMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotiondelResponse MappingTo(this LimitdiscountpromotiondelModel ali)
        { var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotiondelResponse();
if(ali==null) return rt;
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
 sub_msg=Commom.ErrorCn(sub_msg);
 rt.Code=ali.code;
 rt.Message=msg;
 rt.SubCode=ali.sub_code;
 rt.SubMessage=sub_msg;
 rt.RequestId=ali.request_id;

// The nested object is always created, but it is attached only inside the branch. A null result
// therefore leaves rt.Result at its default, not an empty object.
var Result=new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotiondelResponse.AeopResultDtoDomain();if(ali.result is { }){
Result.Success=ali.result.success;
Result.Target=ali.result.target;
Result.TimeStamp=ali.result.time_stamp;

rt.Result=Result;
}
return rt;
}
    }
}
