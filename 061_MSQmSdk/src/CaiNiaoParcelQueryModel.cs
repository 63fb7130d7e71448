/*
 * Maps the handover parcel query reply: one Result with success and error values, and a Data
 * record giving the handover warehouse code and name, the pickup type, and two flags about the
 * parcel's handover state.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.cainiao.global.handover.parcel.query response.
    /// 
    /// 
    /// </summary>
    public class CaiNiaoParcelQueryModel : ErrorMsgBase
    {
        [XmlElement("cainiao_global_handover_parcel_query_response")]
        public  Cainiao_Global_Handover_Parcel_Query_Response  cainiao_global_handover_parcel_query_response { get; set; }
        
        
        public class Cainiao_Global_Handover_Parcel_Query_Response
        {
            
            [XmlElement("result")]
            public Result result { get; set; }
            
        }

        public class Result
        {
            
            [XmlElement("success")]
            public bool success { get; set; }
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            [XmlElement("data")]
            public Data data { get; set; }
            
        }

        public class Data
        {
            
            [XmlElement("handover_warehouse_code")]
            public string handover_warehouse_code { get; set; }
            
            [XmlElement("handover_warehouse_name")]
            public string handover_warehouse_name { get; set; }
            
            /// <summary>
            /// has_been_handover and can_create_handover are separate bools; an absent element
            /// reads as false, the same as an explicit false.
            /// </summary>
            [XmlElement("has_been_handover")]
            public bool has_been_handover { get; set; }
            
            /// <summary>
            /// The pickup type is kept as text, and no allowed values are checked on read.
            /// </summary>
            [XmlElement("pickup_type")]
            public string pickup_type { get; set; }
            
            [XmlElement("can_create_handover")]
            public bool can_create_handover { get; set; }
            
        }
    }
}
