/*
 * Holds a seller evaluation query reply nested under result, with a success flag, a numeric error
 * code, an error message, a total_item count and two payload forms.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class QuerysellerevaluatibyidModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
        public class Result
                {
                                    [JsonProperty("error_message")]
                public string error_message{get;set;}
                                    /// <summary>
                                    /// result_list is an array of strings and object_result a
                                    /// single string; both are kept raw, with any parsing left to
                                    /// the caller.
                                    /// </summary>
                                    [JsonProperty("result_list")]
                public string[] result_list{get;set;}
                                    [JsonProperty("total_item")]
                public long total_item{get;set;}
                                    [JsonProperty("error_code")]
                public long error_code{get;set;}
                                    [JsonProperty("is_success")]
                public bool is_success{get;set;}
                                    [JsonProperty("object_result")]
                public string object_result{get;set;}
                
        }
        
    }
}
