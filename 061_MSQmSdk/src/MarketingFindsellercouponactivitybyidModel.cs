/*
 * Deserializes one seller coupon activity, found under seller_coupon_activity; the outer model
 * adds nothing else besides the members of ErrorMsgBase.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingFindsellercouponactivitybyidModel: ErrorMsgBase
        {
                                    [JsonProperty("seller_coupon_activity")]
                public Seller_Coupon_Activity seller_coupon_activity{get;set;}
        /// <summary>
        /// Coupon activity record. It has the same keys as Activity_List in the activity list model
        /// but is a separate type, so values must be copied between them.
        /// </summary>
        public class Seller_Coupon_Activity
                {
                                    [JsonProperty("range_type")]
                public long range_type{get;set;}
                                    [JsonProperty("status")]
                public string status{get;set;}
                                    /// <summary>
                                    /// total_release_num and released_num are both long counts; the
                                    /// model stores them as sent and does not compare them.
                                    /// </summary>
                                    [JsonProperty("total_release_num")]
                public long total_release_num{get;set;}
                                    [JsonProperty("consume_valid_time")]
                public long consume_valid_time{get;set;}
                                    [JsonProperty("seller_admin_id")]
                public long seller_admin_id{get;set;}
                                    /// <summary>
                                    /// ext_attrs is one opaque string; nothing here parses it.
                                    /// </summary>
                                    [JsonProperty("ext_attrs")]
                public string ext_attrs{get;set;}
                                    /// <summary>
                                    /// min_order_amount and denomination are whole numbers (long);
                                    /// their unit is not defined in this model.
                                    /// </summary>
                                    [JsonProperty("min_order_amount")]
                public long min_order_amount{get;set;}
                                    [JsonProperty("type")]
                public long type{get;set;}
                                    /// <summary>
                                    /// The property takes its name from the key has_use_condtion;
                                    /// renaming the property is harmless only while the
                                    /// JsonProperty name stays.
                                    /// </summary>
                                    [JsonProperty("has_use_condtion")]
                public bool has_use_condtion{get;set;}
                                    [JsonProperty("id")]
                public long id{get;set;}
                                    /// <summary>
                                    /// The four dates, acquire start and end and consume start and
                                    /// end, are strings; consume_valid_time is a separate long.
                                    /// </summary>
                                    [JsonProperty("consume_start_date")]
                public string consume_start_date{get;set;}
                                    [JsonProperty("acquire_start_date")]
                public string acquire_start_date{get;set;}
                                    [JsonProperty("released_num")]
                public long released_num{get;set;}
                                    [JsonProperty("activity_name")]
                public string activity_name{get;set;}
                                    [JsonProperty("denomination")]
                public long denomination{get;set;}
                                    [JsonProperty("activity_desc")]
                public string activity_desc{get;set;}
                                    [JsonProperty("acquire_end_date")]
                public string acquire_end_date{get;set;}
                                    [JsonProperty("num_per_buyer")]
                public long num_per_buyer{get;set;}
                                    [JsonProperty("consume_end_date")]
                public string consume_end_date{get;set;}
                
        }
        
    }
}
