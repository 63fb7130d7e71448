/*
 * Copies a solution-agree model into its response: the merged message pairs, status fields, and
 * result_object passed straight through.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class IssueSolutionAgreeMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueSolutionAgreeResponse MappingTo(this IssueSolutionAgreeModel ali)
        { var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueSolutionAgreeResponse();
if(ali==null) return rt;
// Joining skips null or whitespace parts, so if only message is set, Message equals it with no
// stray dash.
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
 sub_msg=Commom.ErrorCn(sub_msg);
rt.Code=ali.code;
rt.Message=msg;
rt.SubCode=ali.sub_code;
 rt.SubMessage=sub_msg;
 rt.RequestId=ali.request_id;
 rt.ResultObject=ali.result_object;

return rt;
}
    }
}
