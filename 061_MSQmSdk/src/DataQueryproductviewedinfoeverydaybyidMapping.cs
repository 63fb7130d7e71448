/*
 * Turns a viewed-info data model into the scene response. It merges the two error-text pairs,
 * passes the merged sub-message through Commom.ErrorCn, and copies code, sub-code, request id and
 * result across.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class DataQueryproductviewedinfoeverydaybyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressDataQueryproductviewedinfoeverydaybyidResponse MappingTo(this DataQueryproductviewedinfoeverydaybyidModel ali)
        { var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressDataQueryproductviewedinfoeverydaybyidResponse();
if(ali==null) return rt;
// Null or blank parts are dropped before the join, so "a" and "b" give "a-b", a single part gives
// itself, and none gives "".
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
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
