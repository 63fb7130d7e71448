/*
 * Holds the reply to editing a limited discount promotion by id: a target object with its
 * conflict_products string, and a time_stamp string.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingLimitdiscountpromotioneditbyidModel: ErrorMsgBase
        {
                                    [JsonProperty("target")]
                public Target target{get;set;}
                                    [JsonProperty("time_stamp")]
                public string time_stamp{get;set;}
        /// <summary>
        /// Its only member is conflict_products, one string.
        /// </summary>
        public class Target
                {
                                    [JsonProperty("conflict_products")]
                public string conflict_products{get;set;}
                
        }
        
    }
}
