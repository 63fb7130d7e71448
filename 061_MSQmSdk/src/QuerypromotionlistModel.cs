/*
 * Holds a promotion list query reply nested under result: a success flag, error code and message
 * as strings, and promotion_list, whose entries each link a promotion to a product.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class QuerypromotionlistModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
        public class Result
                {
                                    [JsonProperty("error_code")]
                public string error_code{get;set;}
                                    /// <summary>
                                    /// Null when the key is absent.
                                    /// </summary>
                                    [JsonProperty("promotion_list")]
                public Promotion_List[] promotion_list{get;set;}
                                    [JsonProperty("error_msg")]
                public string error_msg{get;set;}
                                    [JsonProperty("is_success")]
                public bool is_success{get;set;}
                
        }
        /// <summary>
        /// Entry with prom_id, product_id and a numeric discount; the release dates and prom_mode
        /// are strings.
        /// </summary>
        public class Promotion_List
                {
                                    [JsonProperty("prom_mode")]
                public string prom_mode{get;set;}
                                    [JsonProperty("prom_release_end_date")]
                public string prom_release_end_date{get;set;}
                                    [JsonProperty("prom_release_start_date")]
                public string prom_release_start_date{get;set;}
                                    [JsonProperty("prom_id")]
                public long prom_id{get;set;}
                                    [JsonProperty("product_id")]
                public long product_id{get;set;}
                                    /// <summary>
                                    /// discount is a long, so only whole values arrive here; its
                                    /// unit is not defined in this model.
                                    /// </summary>
                                    [JsonProperty("discount")]
                public long discount{get;set;}
                
        }
        
    }
}
