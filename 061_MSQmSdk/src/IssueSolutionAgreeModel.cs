/*
 * Holds the reply to agreeing to an issue solution: one flag under result_object, false when
 * missing.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class IssueSolutionAgreeModel: ErrorMsgBase
        {
                                    [JsonProperty("result_object")]
                public bool result_object{get;set;}
                
    }
}
