/*
 * Deserializes a category forecast reply in which the suggestions sit one level down, under
 * result, as a plain string array; a missing result object leaves result null.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class AliexpressPostproductRedefiningCategoryForecastModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
        public class Result
                {
                                    [JsonProperty("category_suitability_list")]
                public string[] category_suitability_list{get;set;}
                
        }
        
    }
}
