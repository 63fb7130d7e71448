/*
 * Maps a business-info data model onto its scene response by merging message pairs with "-" and
 * copying status fields and the result unchanged.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class DataRedeQueryproductbusinessinfMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressDataQueryproductbusinessinfResponse MappingTo(this DataRedeQueryproductbusinessinfModel ali)
        {
var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressDataQueryproductbusinessinfResponse();
// A null model gives back a fresh response with every property at its default value, never null.
if(ali==null) return rt;
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
// The value that Commom.ErrorCn returns replaces the joined sub-message. The original text is not
// kept anywhere.
sub_msg=Commom.ErrorCn(sub_msg);
rt.Code=ali.code;
rt.Message=msg;
rt.SubCode=ali.sub_code;
rt.SubMessage=sub_msg;
rt.RequestId=ali.request_id;

    rt.Result=ali.result;
return rt;
}
    }
}
