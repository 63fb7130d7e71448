/*
 * Holds one page of promotions: paging values and a time_stamp on the outer model, and target_list
 * with one record per promotion. All paging numbers are long and are stored as received, with no
 * check of total_page against total_count and page_size.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class PromotionListModel: ErrorMsgBase
        {
                                    [JsonProperty("current_page")]
                public long current_page{get;set;}
                                    [JsonProperty("page_size")]
                public long page_size{get;set;}
                                    /// <summary>
                                    /// Null when the reply has no target_list key.
                                    /// </summary>
                                    [JsonProperty("target_list")]
                public Target_List[] target_list{get;set;}
                                    [JsonProperty("time_stamp")]
                public string time_stamp{get;set;}
                                    [JsonProperty("total_count")]
                public long total_count{get;set;}
                                    [JsonProperty("total_page")]
                public long total_page{get;set;}
        /// <summary>
        /// Promotion record in which only pay_time_limit and promotion_id are numbers; every other
        /// field, including dates, mode, rule and status, is a string taken as sent.
        /// </summary>
        public class Target_List
                {
                                    [JsonProperty("apply_scene")]
                public string apply_scene{get;set;}
                                    /// <summary>
                                    /// Two date pairs, attract start and end and release start and
                                    /// end, are all strings; the model does not check their order.
                                    /// </summary>
                                    [JsonProperty("attract_end_date")]
                public string attract_end_date{get;set;}
                                    [JsonProperty("attract_start_date")]
                public string attract_start_date{get;set;}
                                    [JsonProperty("creator_login_id")]
                public string creator_login_id{get;set;}
                                    [JsonProperty("description")]
                public string description{get;set;}
                                    [JsonProperty("display_name")]
                public string display_name{get;set;}
                                    [JsonProperty("pay_time_limit")]
                public long pay_time_limit{get;set;}
                                    [JsonProperty("prom_mode")]
                public string prom_mode{get;set;}
                                    /// <summary>
                                    /// prom_rule is one string; whatever structure it carries is
                                    /// left for the caller to parse.
                                    /// </summary>
                                    [JsonProperty("prom_rule")]
                public string prom_rule{get;set;}
                                    [JsonProperty("promotion_id")]
                public long promotion_id{get;set;}
                                    [JsonProperty("release_end_date")]
                public string release_end_date{get;set;}
                                    [JsonProperty("release_start_date")]
                public string release_start_date{get;set;}
                                    [JsonProperty("status")]
                public string status{get;set;}
                                    /// <summary>
                                    /// stock_channel_id is a string, unlike promotion_id.
                                    /// </summary>
                                    [JsonProperty("stock_channel_id")]
                public string stock_channel_id{get;set;}
                                    /// <summary>
                                    /// type is a string here, while the coupon activity models
                                    /// declare their type as long.
                                    /// </summary>
                                    [JsonProperty("type")]
                public string type{get;set;}
                
        }
        
    }
}
