/*
 * Copies a solution-save model into its response, merging message pairs with "-" and passing
 * result_object across without any conversion.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class IssueSolutionSaveMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueSolutionSaveResponse MappingTo(this IssueSolutionSaveModel ali)
        {
 var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueSolutionSaveResponse();
            if (ali == null) return rt;
var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Sub-message text is joined first and then handed to Commom.ErrorCn, so that call
            // sees the merged string, not the two parts.
            sub_msg = Commom.ErrorCn(sub_msg);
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
