/*
 * Maps the handover PDF reply into one Result with success and error values and a data string.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.cainiao.global.handover.pdf.get response.
    /// 
    /// 
    /// </summary>
    public class CainiaoHandoverPdfGetModel : ErrorMsgBase
    {
        [XmlElement("cainiao_global_handover_pdf_get_response")]
        public  Cainiao_Global_Handover_Pdf_Get_Response  cainiao_global_handover_pdf_get_response { get; set; }
        
        
        public class Cainiao_Global_Handover_Pdf_Get_Response
        {
            
            [XmlElement("result")]
            public Result result { get; set; }
            
        }

        public class Result
        {
            
            /// <summary>
            /// Reads false when the element is absent.
            /// </summary>
            [XmlElement("success")]
            public bool success { get; set; }
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            /// <summary>
            /// The data element is kept as one string; no decoding or conversion to bytes happens
            /// here.
            /// </summary>
            [XmlElement("data")]
            public string data { get; set; }
            
        }
    }
}
