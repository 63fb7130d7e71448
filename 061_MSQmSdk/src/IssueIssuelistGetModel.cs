/*
 * Deserializes one page of an issue list. The paging values current_page, page_size and total_item
 * sit on the outer model next to request_id, and data_list holds the issue summaries. The model
 * stores these values as received and does not check them against each other or against the length
 * of data_list.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class IssueIssuelistGetModel: ErrorMsgBase
        {
                                    [JsonProperty("current_page")]
                public long current_page{get;set;}
                                    [JsonProperty("data_list")]
                public Data_List[] data_list{get;set;}
                                    [JsonProperty("page_size")]
                public long page_size{get;set;}
                                    [JsonProperty("total_item")]
                public long total_item{get;set;}
                                    [JsonProperty("request_id")]
                public string request_id{get;set;}
        /// <summary>
        /// Summary of one issue; ids are long, times and status are strings, and the reason comes
        /// as two separate text fields.
        /// </summary>
        public class Data_List
                {
                                    [JsonProperty("buyer_login_id")]
                public string buyer_login_id{get;set;}
                                    [JsonProperty("gmt_create")]
                public string gmt_create{get;set;}
                                    [JsonProperty("gmt_modified")]
                public string gmt_modified{get;set;}
                                    [JsonProperty("issue_id")]
                public long issue_id{get;set;}
                                    [JsonProperty("issue_status")]
                public string issue_status{get;set;}
                                    [JsonProperty("order_id")]
                public long order_id{get;set;}
                                    [JsonProperty("parent_order_id")]
                public long parent_order_id{get;set;}
                                    /// <summary>
                                    /// Two reason strings side by side; either can be null if the
                                    /// reply leaves it out.
                                    /// </summary>
                                    [JsonProperty("reason_chinese")]
                public string reason_chinese{get;set;}
                                    [JsonProperty("reason_english")]
                public string reason_english{get;set;}
                
        }
        
    }
}
