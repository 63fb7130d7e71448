/*
 * Holds the reply to creating a limited-discount promotion: a numeric target and a time_stamp
 * string, both taken straight from the JSON.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class LimitdiscountpromotionCreateModel: ErrorMsgBase
        {
                                    [JsonProperty("target")]
                public long target{get;set;}
                                    [JsonProperty("time_stamp")]
                public string time_stamp{get;set;}
                
    }
}
