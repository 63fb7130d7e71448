/*
 * Holds a product list query reply: request_id on the outer model and, under result, an array of
 * long product ids with a success flag, an error code and an error message.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class QueryproductlistreModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
                                    [JsonProperty("request_id")]
                public string request_id{get;set;}
        public class Result
                {
                                    /// <summary>
                                    /// Null if the key is missing, independent of is_success.
                                    /// </summary>
                                    [JsonProperty("product_list")]
                public long[] product_list{get;set;}
                                    [JsonProperty("error_code")]
                public string error_code{get;set;}
                                    [JsonProperty("error_msg")]
                public string error_msg{get;set;}
                                    [JsonProperty("is_success")]
                public bool is_success{get;set;}
                
        }
        
    }
}
