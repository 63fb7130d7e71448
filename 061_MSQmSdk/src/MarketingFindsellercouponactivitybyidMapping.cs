/*
 * Maps a seller-coupon-activity lookup into its response. The error texts are merged first. When
 * the activity is present, each of its fields is copied into a new SellerCouponActivityDomain,
 * which is then attached. A null activity leaves SellerCouponActivity at its default. Almost every
 * field is assigned as it is; NumPerBuyer is the only conversion.
 */
using System;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class MarketingFindsellercouponactivitybyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingFindsellercouponactivityResponse MappingTo(this MarketingFindsellercouponactivitybyidModel ali)
        { var rt = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingFindsellercouponactivityResponse();
// Nothing beyond a fresh response is produced for a null model, so callers must check Code rather
// than expect a null return.
if(ali==null) return rt;
var msg = string.Join("-", new []{ali.msg,ali.message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
var sub_msg = string.Join("-", new []{ali.sub_msg,ali.sub_message}.Where(t=>!string.IsNullOrWhiteSpace(t)));
sub_msg=Commom.ErrorCn(sub_msg);
rt.Code=ali.code;
rt.Message=msg;
rt.SubCode=ali.sub_code;
 rt.SubMessage=sub_msg;
 // The activity block is tested only after the request id is set, so the header fields are present
 // whether or not an activity came back.
 rt.RequestId=ali.request_id;if(ali.seller_coupon_activity is { }){
// The domain object is created inside the branch, so no empty activity is attached when the source
// is missing.
var SellerCouponActivity=new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMarketingFindsellercouponactivityResponse.SellerCouponActivityDomain();
 SellerCouponActivity.AcquireEndDate=ali.seller_coupon_activity.acquire_end_date;
 SellerCouponActivity.AcquireStartDate=ali.seller_coupon_activity.acquire_start_date;
 SellerCouponActivity.ActivityDesc=ali.seller_coupon_activity.activity_desc;
 SellerCouponActivity.ActivityName=ali.seller_coupon_activity.activity_name;
 SellerCouponActivity.ConsumeEndDate=ali.seller_coupon_activity.consume_end_date;
 SellerCouponActivity.ConsumeStartDate=ali.seller_coupon_activity.consume_start_date;
 SellerCouponActivity.ConsumeValidTime=ali.seller_coupon_activity.consume_valid_time;
 SellerCouponActivity.Denomination=ali.seller_coupon_activity.denomination;
 SellerCouponActivity.ExtAttrs=ali.seller_coupon_activity.ext_attrs;
 SellerCouponActivity.HasUseCondtion=ali.seller_coupon_activity.has_use_condtion;
 SellerCouponActivity.MinOrderAmount=ali.seller_coupon_activity.min_order_amount;
 // NumPerBuyer is stored in its string form, produced by ToString, so a count of 3 becomes "3".
 // The list mapping in MarketingGetactlistbyidMapping assigns this field without conversion.
 SellerCouponActivity.NumPerBuyer=ali.seller_coupon_activity.num_per_buyer.ToString();
 SellerCouponActivity.RangeType=ali.seller_coupon_activity.range_type;
 SellerCouponActivity.ReleasedNum=ali.seller_coupon_activity.released_num;
 SellerCouponActivity.SellerAdminId=ali.seller_coupon_activity.seller_admin_id;
 SellerCouponActivity.Status=ali.seller_coupon_activity.status;
 SellerCouponActivity.TotalReleaseNum=ali.seller_coupon_activity.total_release_num;
 SellerCouponActivity.Id=ali.seller_coupon_activity.id;
 SellerCouponActivity.Type=ali.seller_coupon_activity.type;
 // The activity is attached only after every field is filled, so a caller never sees a
 // half-populated object.
 rt.SellerCouponActivity=SellerCouponActivity;
}
return rt;
}
    }
}
