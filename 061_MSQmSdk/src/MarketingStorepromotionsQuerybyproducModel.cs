/*
 * Holds the promotions found for a product as an array of short records under promotion_list.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingStorepromotionsQuerybyproducModel: ErrorMsgBase
        {
                                    /// <summary>
                                    /// Each element uses the nested Promotion_Simple_Info_Dto of
                                    /// this class, which has the same keys as the one in the store
                                    /// promotions list model but is a separate type.
                                    /// </summary>
                                    [JsonProperty("promotion_list")]
                public Promotion_Simple_Info_Dto[] promotion_list{get;set;}
            /// <summary>
        /// Promotion_Simple_Info_Dto对象
        /// </summary>
        public class Promotion_Simple_Info_Dto
                {
                                    /// <summary>
                                    /// promotion_id is the only number; times and status stay text.
                                    /// </summary>
                                    [JsonProperty("promotion_id")]
                public long promotion_id{get;set;}
                                    [JsonProperty("promotion_name")]
                public string promotion_name{get;set;}
                                    [JsonProperty("start_time")]
                public string start_time{get;set;}
                                    [JsonProperty("end_time")]
                public string end_time{get;set;}
                                    [JsonProperty("status")]
                public string status{get;set;}
                
        }
        
    }
}
