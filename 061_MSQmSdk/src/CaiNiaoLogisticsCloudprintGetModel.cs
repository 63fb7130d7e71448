/*
 * Maps the cloud print reply: one Result with success and error values, and a Data record holding
 * the print data and its md5 text.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.cainiao.global.logistics.cloudprint.get response.
    /// 
    /// 
    /// </summary>
    public class CaiNiaoLogisticsCloudprintGetModel : ErrorMsgBase
    {
        /// <summary>
        ///获取物流单信息响应
        /// </summary>
        [XmlElement("cainiao_global_handover_cloudprint_get_response")]
        public  Cainiao_Global_Handover_Cloudprint_Get_Response  cainiao_global_handover_cloudprint_get_response { get; set; }
        
        
        public class Cainiao_Global_Handover_Cloudprint_Get_Response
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
            
            /// <summary>
            /// Null when the reply has no data element.
            /// </summary>
            [XmlElement("data")]
            public Data data { get; set; }
            
        }

        public class Data
        {
            
            /// <summary>
            /// Both print_data and print_data_md5 are stored as the text received; nothing in this
            /// class computes or compares the digest, so any check of one against the other is left
            /// to the code using them.
            /// </summary>
            [XmlElement("print_data")]
            public string print_data { get; set; }
            
            [XmlElement("print_data_md5")]
            public string print_data_md5 { get; set; }
            
        }
    }
}
