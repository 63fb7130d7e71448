/*
 * Holds the reply to editing a limited-discount promotion: a success flag, a time_stamp string and
 * a target object.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class LimitdiscountpromotioneditModel: ErrorMsgBase
        {
                                    [JsonProperty("is_success")]
                public bool is_success{get;set;}
                                    [JsonProperty("target")]
                public Target target{get;set;}
                                    [JsonProperty("time_stamp")]
                public string time_stamp{get;set;}
        /// <summary>
        /// Target has one member, conflict_products, kept as a single string rather than a list.
        /// </summary>
        public class Target
                {
                                    [JsonProperty("conflict_products")]
                public string conflict_products{get;set;}
                
        }
        
    }
}
