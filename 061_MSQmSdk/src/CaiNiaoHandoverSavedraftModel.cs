/*
 * Maps the handover save-draft reply: one Result with success and error values, and a Data record
 * carrying the handover order and content ids.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.cainiao.global.handover.savedraft response.
    /// 
    /// 
    /// </summary>
    public class CaiNiaoHandoverSavedraftModel : ErrorMsgBase
    {
        [XmlElement("cainiao_global_handover_savedraft_response")]
        public  Cainiao_Global_Handover_Savedraft_Response  cainiao_global_handover_savedraft_response { get; set; }
        
        
        public class Cainiao_Global_Handover_Savedraft_Response
        {
            
            [XmlElement("result")]
            public Result result { get; set; }
            
        }

        public class Result
        {
            
            [XmlElement("data")]
            public Data data { get; set; }
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
            /// <summary>
            /// Reads false when the element is absent.
            /// </summary>
            [XmlElement("success")]
            public bool success { get; set; }
            
        }

        public class Data
        {
            
            /// <summary>
            /// Both ids are int, so an id above 2,147,483,647 fails to deserialize, while the sub
            /// bag id in the sub bag add model uses long.
            /// </summary>
            [XmlElement("handover_order_id")]
            public int handover_order_id { get; set; }
            
            [XmlElement("handover_content_id")]
            public int handover_content_id { get; set; }
            
        }
    }
}
