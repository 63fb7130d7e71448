/*
 * Deserializes a print info reply that arrives wrapped in a named response object, so the string
 * payload sits at aliexpress_logistics_redefining_getprintinfos_response.result, with request_id
 * next to it.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
                public class LogisticsGetprintinfosByteModel: ErrorMsgBase
        {
                                    [JsonProperty("aliexpress_logistics_redefining_getprintinfos_response")]
                public Aliexpress_Logistics_Redefining_Getprintinfos_Response aliexpress_logistics_redefining_getprintinfos_response{get;set;}
        /// <summary>
        /// Wrapper type; it is null on the outer model if the reply lacks the named key.
        /// </summary>
        public class Aliexpress_Logistics_Redefining_Getprintinfos_Response
                {
                                    [JsonProperty("result")]
                public string result{get;set;}
                                    [JsonProperty("request_id")]
                public string request_id{get;set;}
                
        }
        
    }
}
