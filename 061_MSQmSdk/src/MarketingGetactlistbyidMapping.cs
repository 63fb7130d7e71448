/*
 * Maps a page of seller coupon activities into its response. It sets the merged error texts, then,
 * when result exists, rebuilds each activity as a SellerCouponActivityDomain and wraps the list
 * with the paging counts. A null result leaves rt.Result at its default, and a null activity_list
 * gives an empty list inside a present result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingGetactlistbyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingGetactlistResponse MappingTo(this MarketingGetactlistbyidModel ali)
        {
var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingGetactlistResponse();
if (ali == null) return rt;
var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
sub_msg = Commom.ErrorCn(sub_msg);
 rt.Code=ali.code;
 rt.Message=msg;
 rt.SubCode=ali.sub_code;
 rt.SubMessage=sub_msg;
 // Everything from here to the end of the branch depends on result being non-null, because
 // result's fields are read without further checks.
 rt.RequestId=ali.request_id;if(ali.result is { }){
List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingGetactlistResponse.SellerCouponActivityDomain> activity_list=new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingGetactlistResponse.SellerCouponActivityDomain>();
if(ali.result.activity_list is { }){
foreach(var ap7 in ali.result.activity_list){
// Fields are copied one-to-one into a new object per activity, and NumPerBuyer goes across without
// conversion. Source order is kept.
activity_list.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingGetactlistResponse.SellerCouponActivityDomain{ReleasedNum=ap7.released_num,AcquireEndDate=ap7.acquire_end_date,AcquireStartDate=ap7.acquire_start_date,ActivityDesc=ap7.activity_desc,ActivityName=ap7.activity_name,ConsumeValidTime=ap7.consume_valid_time,ConsumeEndDate=ap7.consume_end_date,ConsumeStartDate=ap7.consume_start_date,Denomination=ap7.denomination,ExtAttrs=ap7.ext_attrs,HasUseCondtion=ap7.has_use_condtion,MinOrderAmount=ap7.min_order_amount,NumPerBuyer=ap7.num_per_buyer,RangeType=ap7.range_type,SellerAdminId=ap7.seller_admin_id,Status=ap7.status,TotalReleaseNum=ap7.total_release_num,Type=ap7.type,Id=ap7.id
});
}
}
// The wrapper is built only after the list is complete, and ActivityList takes that list by
// reference.
var Result=new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingGetactlistResponse.SellerCouponActivityListDomain();
 // CurrentPage, PageSize, TotalItem and TotalPage are copied as sent, so a result with 45 items
 // and page size 20 reports whatever TotalPage the source gave, not a computed 3.
 Result.CurrentPage=ali.result.current_page;
 Result.PageSize=ali.result.page_size;
 Result.TotalItem=ali.result.total_item;
 Result.TotalPage=ali.result.total_page;
 Result.ActivityList=activity_list;
 rt.Result=Result;
}
return rt;
}
    }
}
