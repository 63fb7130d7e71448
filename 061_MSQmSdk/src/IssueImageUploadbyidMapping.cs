/*
 * Extension method that converts the issue-image upload model into an
 * AliexpressIssueImageUploadResponse. It maps the header the same way as the other image mappings:
 * messages joined with a dash and the sub-message passed through Commom.ErrorCn.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class IssueImageUploadbyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueImageUploadResponse MappingTo(this IssueImageUploadbyidModel ali)
        {
            var normal = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueImageUploadResponse();
            if (ali == null)
            {
                return normal;
            }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);
            normal.Code = ali.code;
            normal.Message = msg;
            normal.SubCode = ali.sub_code;
            normal.SubMessage = submsg;
            normal.RequestId = ali.request_id;

            // result_object is assigned directly. It needs no null check because none of its
            // nested fields are read.
            normal.ResultObject = ali.result_object;
            return normal;
        }
    }
}
