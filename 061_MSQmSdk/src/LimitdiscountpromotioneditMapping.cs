/*
 * Maps a limited-discount edit model onto its response. The nested target is rebuilt as an
 * AeopLimitedProductResultDtoDomain that carries the conflicting products.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LimitdiscountpromotioneditMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotioneditResponse MappingTo(this LimitdiscountpromotioneditModel ali)
        { var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotioneditResponse();
if(ali==null) return rt;
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
 sub_msg=Commom.ErrorCn(sub_msg);
 rt.Code=ali.code;
 rt.Message=msg;
 rt.SubCode=ali.sub_code;
 rt.SubMessage=sub_msg;
 rt.RequestId=ali.request_id;

// When target is null, rt.Target keeps its default and no empty domain is attached.
var Target=new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotioneditResponse.AeopLimitedProductResultDtoDomain();if(ali.target is { }){
 // conflict_products is assigned as it is, so the response holds whatever value the model carried.
 Target.ConflictProducts=ali.target.conflict_products;

 rt.Target=Target;
rt.TimeStamp=ali.time_stamp;
}

return rt;
}
    }
}
