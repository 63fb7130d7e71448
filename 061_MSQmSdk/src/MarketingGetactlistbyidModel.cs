/*
 * Deserializes one page of coupon activities: result holds the paging values and the activity_list
 * array, and each item uses the same keys as the single coupon activity model. Paging numbers are
 * stored as received, and nothing checks total_page against total_item and page_size or against
 * the array length.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingGetactlistbyidModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
        /// <summary>
        /// Paging block and item array together; null if the reply has no result key.
        /// </summary>
        public class Result
                {
                                    [JsonProperty("activity_list")]
                public Activity_List[] activity_list{get;set;}
                                    [JsonProperty("current_page")]
                public long current_page{get;set;}
                                    [JsonProperty("page_size")]
                public long page_size{get;set;}
                                    [JsonProperty("total_item")]
                public long total_item{get;set;}
                                    [JsonProperty("total_page")]
                public long total_page{get;set;}
                
        }
        /// <summary>
        /// One activity in the page. It is a separate type from Seller_Coupon_Activity although the
        /// keys match, so sharing code between the two needs a mapping step.
        /// </summary>
        public class Activity_List
                {
                                    [JsonProperty("acquire_end_date")]
                public string acquire_end_date{get;set;}
                                    [JsonProperty("acquire_start_date")]
                public string acquire_start_date{get;set;}
                                    [JsonProperty("activity_desc")]
                public string activity_desc{get;set;}
                                    [JsonProperty("activity_name")]
                public string activity_name{get;set;}
                                    /// <summary>
                                    /// consume_valid_time is a long kept alongside the string start
                                    /// and end dates; the model does not relate them.
                                    /// </summary>
                                    [JsonProperty("consume_valid_time")]
                public long consume_valid_time{get;set;}
                                    [JsonProperty("denomination")]
                public long denomination{get;set;}
                                    [JsonProperty("ext_attrs")]
                public string ext_attrs{get;set;}
                                    /// <summary>
                                    /// The JSON key is spelled has_use_condtion, and JsonProperty
                                    /// has to keep that spelling for the flag to be filled.
                                    /// </summary>
                                    [JsonProperty("has_use_condtion")]
                public bool has_use_condtion{get;set;}
                                    [JsonProperty("id")]
                public long id{get;set;}
                                    [JsonProperty("min_order_amount")]
                public long min_order_amount{get;set;}
                                    [JsonProperty("num_per_buyer")]
                public long num_per_buyer{get;set;}
                                    /// <summary>
                                    /// released_num and total_release_num are separate counts, with
                                    /// no check that one stays within the other.
                                    /// </summary>
                                    [JsonProperty("released_num")]
                public long released_num{get;set;}
                                    [JsonProperty("seller_admin_id")]
                public long seller_admin_id{get;set;}
                                    [JsonProperty("status")]
                public string status{get;set;}
                                    [JsonProperty("total_release_num")]
                public long total_release_num{get;set;}
                                    /// <summary>
                                    /// range_type and type are numeric codes whose values the model
                                    /// does not define; 0 when absent.
                                    /// </summary>
                                    [JsonProperty("range_type")]
                public long range_type{get;set;}
                                    [JsonProperty("type")]
                public long type{get;set;}
                                    [JsonProperty("consume_end_date")]
                public string consume_end_date{get;set;}
                                    [JsonProperty("consume_start_date")]
                public string consume_start_date{get;set;}
                
        }
        
    }
}
