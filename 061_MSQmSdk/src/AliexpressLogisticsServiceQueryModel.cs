/*
 * Maps the logistics service query reply. The root holds one Result_Response with a success flag,
 * an error text and repeated Result entries. Each entry lists its available services and other
 * fees through two wrapped arrays, and keeps names, timeliness, trial results and the recommend
 * index as strings. Within each entry, only is_express_logistics_service is parsed as a typed
 * value, so unexpected text in the other fields still deserializes.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.aliexpress.logistics.service.query response.
    /// 
    /// 
    /// </summary>
    public class AliexpressLogisticsServiceQueryModel : ErrorMsgBase
    {
        [XmlElement("result_response")]
        
        public Result_Response result_response { get; set; }
        
        public class Result_Response
        {
            
            [XmlElement("is_success")]
            
            public bool is_success { get; set; }
            
            [XmlElement("error_desc")]
            
            public string error_desc { get; set; }
            
            /// <summary>
            /// Repeated result_list elements directly under result_response each become one Result,
            /// since no wrapper attribute is used.
            /// </summary>
            [XmlElement("result_list")]
            
            public Result[] result_list { get; set; }
            
        }

        public class Result
        {
            
            /// <summary>
            /// Items come from available_logistic_service_dto children of a single
            /// available_logistic_service_list wrapper.
            /// </summary>
            [XmlArray("available_logistic_service_list")]
            [XmlArrayItem("available_logistic_service_dto")]
            
            public Availablelogisticservicelist[] available_logistic_service_list { get; set; }
            
            /// <summary>
            /// Held as a string, so comparing two indexes as text orders "10" before "9".
            /// </summary>
            [XmlElement("recommend_index")]
            
            public string recommend_index { get; set; }
            
            [XmlElement("is_express_logistics_service")]
            public bool is_express_logistics_service { get; set; }
            
            /// <summary>
            /// Here the wrapper is other_fees and each item element is named other_fee_list, the
            /// reverse of the pattern used by the other arrays in this file.
            /// </summary>
            [XmlArray("other_fees")]
            [XmlArrayItem("other_fee_list")]
            
            public Otherfee[] other_fees { get; set; }
            
            [XmlElement("warehouse_name")]
            
            public string warehouse_name { get; set; }
            
            [XmlElement("discount_trial_result")]
            
            public string discount_trial_result { get; set; }
            
            [XmlElement("trial_result")]
            
            public string trial_result { get; set; }
            
            [XmlElement("delivery_address")]
            
            public string delivery_address { get; set; }
            
            [XmlElement("logistics_timeliness")]
            
            public string logistics_timeliness { get; set; }
            
            [XmlElement("logistics_service_name")]
            
            public string logistics_service_name { get; set; }
            
            [XmlElement("logistics_service_id")]
            
            public string logistics_service_id { get; set; }
            
        }
        
        
        public class Availablelogisticservicelist
        {
            
            [XmlElement("resource_code")]
            
            public string resource_code { get; set; }
            
            [XmlElement("name")]
            
            public string name { get; set; }
            
            [XmlElement("code")]
            
            public string code { get; set; }
            
        }
        
        
        public class Otherfee
        {
            
            [XmlElement("curreny")]
            
            public string curreny { get; set; }
            
            /// <summary>
            /// Amount is text, so no numeric check or rounding happens on read.
            /// </summary>
            [XmlElement("amount")]
            
            public string amount { get; set; }
            
            [XmlElement("name")]
            
            public string name { get; set; }
            
            [XmlElement("code")]
            
            public string code { get; set; }
            
        }
    }
}
