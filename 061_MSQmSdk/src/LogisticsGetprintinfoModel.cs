/*
 * Holds a print info reply whose content is one string under result, kept exactly as sent.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class LogisticsGetprintinfoModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public string result{get;set;}
                
    }
}
