/*
 * Holds the deserialized answer to a query for a category's EU responsible persons: a support flag
 * plus an array of id-and-name entries, on top of the members of ErrorMsgBase.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
               public class AliexpressCategoryEuResponsiblePersonsListModel: ErrorMsgBase
        {
                                    [JsonProperty("support")]
                public bool support{get;set;}
                                    [JsonProperty("eu_contact_module_list")]
                public Eu_Contact_Module_List[] eu_contact_module_list{get;set;}
        /// <summary>
        /// One element of eu_contact_module_list; each item pairs a numeric msr_eu_id with a name
        /// string.
        /// </summary>
        public class Eu_Contact_Module_List
                {
                                    [JsonProperty("msr_eu_id")]
                public long msr_eu_id{get;set;}
                                    [JsonProperty("name")]
                public string name{get;set;}
                
        }
        
    }
}
