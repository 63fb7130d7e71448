/*
 * Holds a print infos reply: the payload as one string under result and a separate result_success
 * flag.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class LogisticsGetprintinfosModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public string result{get;set;}
                                    [JsonProperty("result_success")]
                public bool result_success{get;set;}
                
    }
}
