/*
 * Holds one page of store promotions: int paging values and a data_list of short promotion
 * records. The nested record type is declared in this class, so it is distinct from the same-named
 * type in the query-by-product model.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingStorepromotionsListModel: ErrorMsgBase
        {
                                    [JsonProperty("current_page")]
                public int current_page{get;set;}
                                    [JsonProperty("page_size")]
                public int page_size{get;set;}
                                    [JsonProperty("total_count")]
                public int total_count{get;set;}
                                    /// <summary>
                                    /// Null when the key is missing; an empty JSON array gives an
                                    /// empty array instead.
                                    /// </summary>
                                    [JsonProperty("data_list")]
                public Promotion_Simple_Info_Dto[] data_list{get;set;}
            /// <summary>
        /// Promotion_Simple_Info_Dto对象
        /// </summary>
        public class Promotion_Simple_Info_Dto
                {
                                    [JsonProperty("promotion_id")]
                public long promotion_id{get;set;}
                                    [JsonProperty("promotion_name")]
                public string promotion_name{get;set;}
                                    /// <summary>
                                    /// start_time, end_time and status are strings, so no date
                                    /// parsing happens here.
                                    /// </summary>
                                    [JsonProperty("start_time")]
                public string start_time{get;set;}
                                    [JsonProperty("end_time")]
                public string end_time{get;set;}
                                    [JsonProperty("status")]
                public string status{get;set;}
                
        }
        
    }
}
