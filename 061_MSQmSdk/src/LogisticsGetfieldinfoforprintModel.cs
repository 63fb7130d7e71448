/*
 * Holds the print field info for one trade order, nested under result, with its own success flag,
 * error code and error description.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class LogisticsGetfieldinfoforprintModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
        public class Result
                {
                                    [JsonProperty("presorting_code")]
                public string presorting_code{get;set;}
                                    [JsonProperty("error_desc")]
                public string error_desc{get;set;}
                                    [JsonProperty("error_code")]
                public string error_code{get;set;}
                                    [JsonProperty("trade_order_id")]
                public long trade_order_id{get;set;}
                                    [JsonProperty("zoning_code")]
                public string zoning_code{get;set;}
                                    /// <summary>
                                    /// presorting_code and zoning_code are strings; trade_order_id
                                    /// is the only number besides the flags.
                                    /// </summary>
                                    [JsonProperty("print_presorting")]
                public bool print_presorting{get;set;}
                                    /// <summary>
                                    /// This success belongs to the result object and is separate
                                    /// from any status carried by ErrorMsgBase.
                                    /// </summary>
                                    [JsonProperty("success")]
                public bool success{get;set;}
                
        }
        
    }
}
