/*
 * Maps an issue-list page into its response. It merges the error texts, rebuilds each issue
 * summary as an IssueApiIssueDtoDomain, and copies the paging numbers as they arrive, without
 * recomputing them.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class IssueIssuelistGetMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueIssuelistGetResponse MappingTo(this IssueIssuelistGetModel ali)
        { var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueIssuelistGetResponse();
if(ali==null) return rt;
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
sub_msg=Commom.ErrorCn(sub_msg);
 rt.Code=ali.code;
 rt.Message=msg;
 rt.SubCode=ali.sub_code;
 rt.SubMessage=sub_msg;
 rt.RequestId=ali.request_id;

List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueIssuelistGetResponse.IssueApiIssueDtoDomain> data_list=new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueIssuelistGetResponse.IssueApiIssueDtoDomain>();
// The list is attached before it is filled, and the loop adds through rt.DataList, which is this
// same instance. A null data_list therefore leaves an empty list.
rt.DataList=data_list;
if(ali.data_list is { }){
foreach(var ap6 in ali.data_list){
rt.DataList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueIssuelistGetResponse.IssueApiIssueDtoDomain{BuyerLoginId=ap6.buyer_login_id,GmtCreate=ap6.gmt_create,GmtModified=ap6.gmt_modified,IssueId=ap6.issue_id,IssueStatus=ap6.issue_status,OrderId=ap6.order_id,ParentOrderId=ap6.parent_order_id,ReasonChinese=ap6.reason_chinese,ReasonEnglish=ap6.reason_english
});
}
}

 // Paging values are copied even when data_list is null, so a page can report totals with no rows.
 rt.CurrentPage=ali.current_page;
 rt.PageSize=ali.page_size;
 rt.TotalItem=ali.total_item;

return rt;
}
    }
}
