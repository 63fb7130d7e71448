/*
 * Holds the restock reply for a limited discount product under promotion_result: a result flag, a
 * numeric error code and an error message.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class MarketingRestocklimiteddiscountproductbyidModel: ErrorMsgBase
        {
                                    [JsonProperty("promotion_result")]
                public Promotion_Result promotion_result{get;set;}
        public class Promotion_Result
                {
                                    [JsonProperty("result")]
                public bool result{get;set;}
                                    /// <summary>
                                    /// error_code is long here, unlike the string error codes in
                                    /// several other models, so it reads 0 when missing.
                                    /// </summary>
                                    [JsonProperty("error_code")]
                public long error_code{get;set;}
                                    [JsonProperty("error_msg")]
                public string error_msg{get;set;}
                
        }
        
    }
}
