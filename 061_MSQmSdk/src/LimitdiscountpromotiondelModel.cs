/*
 * Holds the reply to deleting a limited-discount promotion, nested one level down under result.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class LimitdiscountpromotiondelModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
        /// <summary>
        /// success and target are both flags here, while time_stamp stays a string; all three fall
        /// back to defaults when absent.
        /// </summary>
        public class Result
                {
                                    [JsonProperty("success")]
                public bool success{get;set;}
                                    [JsonProperty("target")]
                public bool target{get;set;}
                                    [JsonProperty("time_stamp")]
                public string time_stamp{get;set;}
                
        }
        
    }
}
