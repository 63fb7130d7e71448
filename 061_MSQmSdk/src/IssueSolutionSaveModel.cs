/*
 * Holds the reply to saving an issue solution as a single flag, false when the key is absent.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class IssueSolutionSaveModel: ErrorMsgBase
        {
                                    [JsonProperty("result_object")]
                public bool result_object{get;set;}
                
    }
}
