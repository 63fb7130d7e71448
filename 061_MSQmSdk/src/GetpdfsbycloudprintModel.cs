/*
 * Deserializes a cloud-print reply: result carries an overall success flag with an error code and
 * message, plus an array of per-order entries. Each entry holds print data items whose template
 * URLs come as an array of single-string objects, and request_id sits beside result on the outer
 * model.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
                public class GetpdfsbycloudprintModel: ErrorMsgBase
        {
                                    [JsonProperty("result")]
                public Result result{get;set;}
                                    [JsonProperty("request_id")]
                public string request_id{get;set;}
        /// <summary>
        /// success, error_code and error_message describe the whole call; the per-order entries
        /// carry no status of their own in this model.
        /// </summary>
        public class Result
                {
                                    [JsonProperty("aeop_cloud_print_data_response_list")]
                public Aeop_Cloud_Print_Data_Response_List[] aeop_cloud_print_data_response_list{get;set;}
                                    [JsonProperty("error_code")]
                public string error_code{get;set;}
                                    [JsonProperty("error_message")]
                public string error_message{get;set;}
                                    [JsonProperty("success")]
                public bool success{get;set;}
                
        }
        /// <summary>
        /// Ties the logistics number, order code and warehouse order id of one entry to its print
        /// data list.
        /// </summary>
        public class Aeop_Cloud_Print_Data_Response_List
                {
                                    [JsonProperty("cloud_print_data_list")]
                public Cloud_Print_Data_List[] cloud_print_data_list{get;set;}
                                    [JsonProperty("international_logistics_num")]
                public string international_logistics_num{get;set;}
                                    [JsonProperty("order_code")]
                public string order_code{get;set;}
                                    [JsonProperty("wl_warehouse_order_id")]
                public long wl_warehouse_order_id{get;set;}
                
        }
        public class Cloud_Print_Data_List
                {
                                    [JsonProperty("print_data")]
                public string print_data{get;set;}
                                    [JsonProperty("template_url_list")]
                public Template_Url_List[] template_url_list{get;set;}
                
        }
        /// <summary>
        /// The JSON key is string, a C# keyword, so the property is named _string and JsonProperty
        /// maps it back.
        /// </summary>
        public class Template_Url_List
                {
                                    [JsonProperty("string")]
                public string _string{get;set;}
                
        }
        
    }
}
