/*
 * Holds the reply to resetting platform promotion stock, nested under result as a success flag
 * with an error code and message, both strings.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingResetplatformpromotionstockbyidModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
        /// <summary>
        /// is_success is false both on failure and when the key is missing.
        /// </summary>
        public class Result
                {
                                    [JsonProperty("error_code")]
                public string error_code{get;set;}
                                    [JsonProperty("error_msg")]
                public string error_msg{get;set;}
                                    [JsonProperty("is_success")]
                public bool is_success{get;set;}
                
        }
        
    }
}
