/*
 * Maps the handover update reply: one Result with success and error values, and a Data record
 * holding a single boolean result.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.cainiao.global.handover.update response.
    /// 
    /// 
    /// </summary>
    public class CaiNiaoHandoverUpdateModel : ErrorMsgBase
    {
        [XmlElement("cainiao_global_handover_update_response")]
        public  Cainiao_Global_Handover_Update_Response  cainiao_global_handover_update_response { get; set; }
        
        
        public class Cainiao_Global_Handover_Update_Response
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
            
            [XmlElement("success")]
            public bool success { get; set; }
            
        }

        public class Data
        {
            
            /// <summary>
            /// Result.success and this Data.result are two separate flags read from different
            /// elements, and either can be false while the other is true.
            /// </summary>
            [XmlElement("result")]
            public bool result { get; set; }
            
        }
    }
}
