/*
 * Builds an issue-detail response from the model. The shared header handling merges the message
 * pairs and passes the sub-message through Commom.ErrorCn. When result_object is present, its
 * buyer, platform and seller solution lists are each copied into new SolutionApiDtoDomain lists,
 * and each process entry is rebuilt along with its own attachment list. The scalar issue fields
 * are copied last, and the finished object is attached to the response. ResultObject is created
 * and assigned even when result_object is null, so callers always get a non-null object, though it
 * may be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class IssueDetailGetbyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse MappingTo(this IssueDetailGetbyidModel ali)
        { var rt=new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse();
// Returning here skips all mapping, and ResultObject stays unset on this path only.
if(ali==null) return rt;
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
sub_msg=Commom.ErrorCn(sub_msg);
rt.Code=ali.code;
rt.Message=msg;
rt.SubCode=ali.sub_code;
rt.SubMessage=sub_msg;
rt.RequestId=ali.request_id;

// The domain object is created before the null test, so a missing result_object still leaves an
// empty, non-null ResultObject on the response.
var ResultObject=new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.IssueDetailOpenApiDtoDomain();if(ali.result_object is { }){


// Output lists start empty rather than null, so a missing source list becomes an empty list for
// the caller.
List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain> buyer_solutionList=new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain>();
if(ali.result_object.buyer_solution_list is { }){
foreach(var ap1 in ali.result_object.buyer_solution_list){
// Each solution is copied field by field into a new object. LogisticsFeeAmount goes through an
// explicit long cast, and every other field is assigned as it is.
buyer_solutionList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain{BuyerAcceptTime=ap1.buyer_accept_time,Content=ap1.content,GmtCreate=ap1.gmt_create,GmtModified=ap1.gmt_modified,Id=ap1.id,IsDefault=ap1.is_default,IssueId=ap1.issue_id,LogisticsFeeAmount= (long)ap1.logistics_fee_amount,LogisticsFeeAmountCurrency=ap1.logistics_fee_amount_currency,LogisticsFeeBearRole=ap1.logistics_fee_bear_role,OrderId=ap1.order_id,ReachedTime=ap1.reached_time,ReachedType=ap1.reached_type,RefundMoney=ap1.refund_money,RefundMoneyCurrency=ap1.refund_money_currency,RefundMoneyPost=ap1.refund_money_post,RefundMoneyPostCurrency=ap1.refund_money_post_currency,SellerAcceptTime=ap1.seller_accept_time,SolutionOwner=ap1.solution_owner,SolutionType=ap1.solution_type,Status=ap1.status,Version=ap1.version
});
}
}



// Platform solutions use the same field-by-field copy as the buyer list, with a separate output
// list so the two never share entries.
List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain> platform_solutionList=new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain>();
if(ali.result_object.platform_solution_list is { }){
foreach(var ap2 in ali.result_object.platform_solution_list){
platform_solutionList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain{BuyerAcceptTime=ap2.buyer_accept_time,Content=ap2.content,GmtCreate=ap2.gmt_create,GmtModified=ap2.gmt_modified,Id=ap2.id,IsDefault=ap2.is_default,IssueId=ap2.issue_id,LogisticsFeeAmount= (long)ap2.logistics_fee_amount,LogisticsFeeAmountCurrency=ap2.logistics_fee_amount_currency,LogisticsFeeBearRole=ap2.logistics_fee_bear_role,OrderId=ap2.order_id,ReachedTime=ap2.reached_time,ReachedType=ap2.reached_type,RefundMoney=ap2.refund_money,RefundMoneyCurrency=ap2.refund_money_currency,RefundMoneyPost=ap2.refund_money_post,RefundMoneyPostCurrency=ap2.refund_money_post_currency,SellerAcceptTime=ap2.seller_accept_time,SolutionOwner=ap2.solution_owner,SolutionType=ap2.solution_type,Status=ap2.status,Version=ap2.version
});
}
}



// Seller solutions follow the same pattern. Inside this block result_object is already known to be
// non-null.
List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain> seller_solutionList=new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain>();
if(ali.result_object?.seller_solution_list is { }){
foreach(var ap3 in ali.result_object?.seller_solution_list ){
seller_solutionList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.SolutionApiDtoDomain{BuyerAcceptTime=ap3.buyer_accept_time,Content=ap3.content,GmtCreate=ap3.gmt_create,GmtModified=ap3.gmt_modified,Id=ap3.id,IsDefault=ap3.is_default,IssueId=ap3.issue_id,LogisticsFeeAmount= (long)ap3.logistics_fee_amount,LogisticsFeeAmountCurrency=ap3.logistics_fee_amount_currency,LogisticsFeeBearRole=ap3.logistics_fee_bear_role,OrderId=ap3.order_id,ReachedTime=ap3.reached_time,ReachedType=ap3.reached_type,RefundMoney=ap3.refund_money,RefundMoneyCurrency=ap3.refund_money_currency,RefundMoneyPost=ap3.refund_money_post,RefundMoneyPostCurrency=ap3.refund_money_post_currency,SellerAcceptTime=ap3.seller_accept_time,SolutionOwner=ap3.solution_owner,SolutionType=ap3.solution_type,Status=ap3.status,Version=ap3.version
});
}
}



// Process entries nest an attachment list, so this is the only section that maps two levels deep.
List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.ApiIssueProcessDtoDomain> process_dtoList=new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.ApiIssueProcessDtoDomain>();
if(ali.result_object?.process_dto_list is { }){
foreach(var ap5 in ali.result_object?.process_dto_list ){
// A new attachment list is made for each process entry, so entries never share one list. A null
// attachments source leaves that entry with an empty list.
List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.ApiAttachmentDtoDomain> attachments=new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.ApiAttachmentDtoDomain>();
if(ap5.attachments is { }){
foreach(var ap4 in ap5.attachments){
attachments.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.ApiAttachmentDtoDomain{FilePath=ap4.file_path,GmtCreate=ap4.gmt_create,IssueId=ap4.issue_id,IssueProcessId=ap4.issue_process_id,Owner=ap4.owner
});
}
}



// The entry is added only after its attachments are fully built, so each added entry already holds
// its complete attachment list.
process_dtoList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueDetailGetResponse.ApiIssueProcessDtoDomain{ActionType=ap5.action_type,Attachments=attachments,Content=ap5.content,GmtCreate=ap5.gmt_create,HasBuyerVideo=ap5.has_buyer_video,HasSellerVideo=ap5.has_seller_video,Id=ap5.id,IssueId=ap5.issue_id,ReceiveGoods=ap5.receive_goods,SubmitMemberType=ap5.submit_member_type
});
}
}

// Scalar fields are copied after the lists are built. The three solution lists and the process
// list are wired in among them by reference.
ResultObject.AfterSaleWarranty=ali.result_object.after_sale_warranty;
ResultObject.BuyerLoginId=ali.result_object.buyer_login_id;
ResultObject.BuyerReturnLogisticsCompany=ali.result_object.buyer_return_logistics_company;
ResultObject.BuyerReturnLogisticsLpNo=ali.result_object.buyer_return_logistics_lp_no;
ResultObject.BuyerReturnNo=ali.result_object.buyer_return_no;
ResultObject.BuyerSolutionList=buyer_solutionList;
ResultObject.GmtCreate=ali.result_object.gmt_create;
ResultObject.Id=ali.result_object.id;
ResultObject.IssueReason=ali.result_object.issue_reason;
ResultObject.IssueReasonId=ali.result_object.issue_reason_id;
ResultObject.IssueStatus=ali.result_object.issue_status;
ResultObject.OrderId=ali.result_object.order_id;
ResultObject.ParentOrderId=ali.result_object.parent_order_id;
ResultObject.PlatformSolutionList=platform_solutionList;
ResultObject.ProcessDtoList=process_dtoList;
ResultObject.ProductName=ali.result_object.product_name;
ResultObject.ProductPrice=ali.result_object.product_price;
ResultObject.ProductPriceCurrency=ali.result_object.product_price_currency;
ResultObject.RefundMoneyMax=ali.result_object.refund_money_max;
ResultObject.RefundMoneyMaxCurrency=ali.result_object.refund_money_max_currency;
ResultObject.RefundMoneyMaxLocal=ali.result_object.refund_money_max_local;
ResultObject.RefundMoneyMaxLocalCurrency=ali.result_object.refund_money_max_local_currency;
ResultObject.SellerSolutionList=seller_solutionList;
}


// This runs outside the null check, which is what makes ResultObject non-null whenever the model
// itself was not null.
rt.ResultObject=ResultObject;
return rt;
}

    }
}
