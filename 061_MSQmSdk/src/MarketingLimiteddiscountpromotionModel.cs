/*
 * Holds a limited discount promotion reply with a success flag, a time_stamp string and a target
 * whose single member lists conflicting products as one string.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingLimiteddiscountpromotionModel: ErrorMsgBase
        {
                                    [JsonProperty("is_success")]
                public bool is_success{get;set;}
                                    [JsonProperty("target")]
                public Target target{get;set;}
                                    [JsonProperty("time_stamp")]
                public string time_stamp{get;set;}
        /// <summary>
        /// Separate from the Target types of the other promotion models, though identical in shape.
        /// </summary>
        public class Target
                {
                                    [JsonProperty("conflict_products")]
                public string conflict_products{get;set;}
                
        }
        
    }
}
