/*
 * Maps the handover content query reply. The root wraps one response holding a Result with success
 * and error values and a Data record. Data describes one handover order: status codes and names,
 * pickup and appointment types, weights, fees, and two holders for parcel orders and slave big
 * bags. Each holder keeps its repeated child elements as an array without a further wrapper.
 * Weights, fees and their units are all strings, so no numeric parsing happens on read.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.cainiao.global.handover.content.query response.
    /// 
    /// 
    /// </summary>
    public class CaiNiaoHandoverContentQueryModel : ErrorMsgBase
    {
        /// <summary>
        ///交接内容单查询返回结果
        /// </summary>
        [XmlElement("cainiao_global_handover_content_query_response")]
        public  Cainiao_Global_Handover_Content_Query_Response  cainiao_global_handover_content_query_response { get; set; }
        
        
        public class Cainiao_Global_Handover_Content_Query_Response
        {
            
            [XmlElement("result")]
            public Result result { get; set; }
            
        }
        
        
        /// <summary>
        /// Holder for the parcel_order_list element; it only gives the repeated
        /// open_parcel_order_dto children a place to collect.
        /// </summary>
        public class Parcel_Order_List
        {
            
            /// <summary>
            /// Every open_parcel_order_dto child of parcel_order_list adds one entry, in document
            /// order.
            /// </summary>
            [XmlElement("open_parcel_order_dto")]
            public Open_Parcel_Order_Dto[] open_parcel_order_dto { get; set; }
            
        }

        public class Result
        {
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            [XmlElement("data")]
            public Data data { get; set; }
            
            [XmlElement("success")]
            public bool success { get; set; }
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
        }

        public class Data
        {
            
            [XmlElement("parcel_order_list")]
            public Parcel_Order_List parcel_order_list { get; set; }
            
            /// <summary>
            /// Points to a holder whose repeated open_slave_bag_d_t_o children are the slave bag
            /// records.
            /// </summary>
            [XmlElement("slave_bigbag_list")]
            public Slave_Bigbag_List slave_bigbag_list { get; set; }
            
            /// <summary>
            /// Fees and weights arrive as text, with their currency and unit in separate fields,
            /// such as fee_currency beside actual_fee and weight_unit beside actual_weight; the
            /// pairs are not combined here.
            /// </summary>
            [XmlElement("actual_fee")]
            public string actual_fee { get; set; }
            
            [XmlElement("fee_unit")]
            public string fee_unit { get; set; }
            
            [XmlElement("status_name")]
            public string status_name { get; set; }
            
            [XmlElement("pickup_type_name")]
            public string pickup_type_name { get; set; }
            
            [XmlElement("fee_currency")]
            public string fee_currency { get; set; }
            
            [XmlElement("bigbag_type")]
            public string bigbag_type { get; set; }
            
            [XmlElement("appointment_type_name")]
            public string appointment_type_name { get; set; }
            
            /// <summary>
            /// Both status and handover_order_status are carried, each with its own name field, and
            /// they are read independently.
            /// </summary>
            [XmlElement("handover_order_status")]
            public string handover_order_status { get; set; }
            
            [XmlElement("order_code")]
            public string order_code { get; set; }
            
            [XmlElement("actual_weight")]
            public string actual_weight { get; set; }
            
            [XmlElement("estimate_weight")]
            public string estimate_weight { get; set; }
            
            [XmlElement("weight_unit")]
            public string weight_unit { get; set; }
            
            [XmlElement("appointment_type")]
            public string appointment_type { get; set; }
            
            [XmlElement("pickup_type")]
            public string pickup_type { get; set; }
            
            [XmlElement("tracking_number")]
            public string tracking_number { get; set; }
            
            [XmlElement("estimate_fee")]
            public string estimate_fee { get; set; }
            
            [XmlElement("handover_order_status_name")]
            public string handover_order_status_name { get; set; }
            
            [XmlElement("status")]
            public string status { get; set; }
            
        }

        /// <summary>
        /// One parcel entry of the handover order, holding its order code, status code and name,
        /// and an exception code.
        /// </summary>
        public class Open_Parcel_Order_Dto
        {
            
            [XmlElement("order_code")]
            public string order_code { get; set; }
            
            [XmlElement("status_name")]
            public string status_name { get; set; }
            
            [XmlElement("exception_code")]
            public string exception_code { get; set; }
            
            [XmlElement("status")]
            public string status { get; set; }
            
        }

        public class Slave_Bigbag_List
        {
            
            /// <summary>
            /// Repeated open_slave_bag_d_t_o elements directly inside slave_bigbag_list each add
            /// one entry, in document order.
            /// </summary>
            [XmlElement("open_slave_bag_d_t_o")]
            public open_slave_bag_d_t_o[] open_slave_bag_d_t_o { get; set; }
            
        }

        /// <summary>
        /// The element name comes from the property's attribute, so this lowercase class name plays
        /// no part in the mapping.
        /// </summary>
        public class open_slave_bag_d_t_o
        {
            
            [XmlElement("order_code")]
            public string order_code { get; set; }
            
            [XmlElement("gmt_create")]
            public string gmt_create { get; set; }
            
            [XmlElement("op_remark")]
            public string op_remark { get; set; }
            
            /// <summary>
            /// The only numeric field in the slave bag record: a long, so non-numeric text fails
            /// the read and an absent element gives 0.
            /// </summary>
            [XmlElement("order_content_id")]
            public long order_content_id { get; set; }
            
            [XmlElement("status_name")]
            public string status_name { get; set; }
            
            [XmlElement("tracking_number")]
            public string tracking_number { get; set; }
            
            [XmlElement("status")]
            public string status { get; set; }
            
        }
    }
}
