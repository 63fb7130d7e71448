/*
 * Holds the reply to a limited discount update, nested under result as a result flag, a long error
 * code and an error message.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class UpdatelimiteddiscoModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
        public class Result
                {
                                    /// <summary>
                                    /// The inner property shares the name result with the outer
                                    /// one; it is the flag, reached as model.result.result.
                                    /// </summary>
                                    [JsonProperty("result")]
                public bool result{get;set;}
                                    [JsonProperty("error_code")]
                public long error_code{get;set;}
                                    [JsonProperty("error_msg")]
                public string error_msg{get;set;}
                
        }
        
    }
}
