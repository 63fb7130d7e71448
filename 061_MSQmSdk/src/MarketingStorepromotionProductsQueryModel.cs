/*
 * Holds one page of product ids in a store promotion: page_no, page_size and total_count as int,
 * and product_list as an array of long ids that is null if absent.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingStorepromotionProductsQueryModel: ErrorMsgBase
        {
                                    [JsonProperty("page_no")]
                public int page_no{get;set;}
                                    [JsonProperty("page_size")]
                public int page_size{get;set;}
                                    [JsonProperty("total_count")]
                public int total_count{get;set;}
                                    [JsonProperty("product_list")]
                public long[] product_list{get;set;}
                
    }
}
