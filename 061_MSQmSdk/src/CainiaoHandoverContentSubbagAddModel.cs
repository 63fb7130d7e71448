/*
 * Maps the handover sub bag add reply. The root wraps one response whose result gives success and
 * error values and a data record. The data record holds the order code, a holder of sub bag code
 * strings, and a holder of detail records with creation time, id and code. Class names carry a
 * CainiaoHandoverContentSubbagAdd prefix, but the element names in the attributes are what the
 * mapping uses.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.cainiao.global.handover.content.subbag.add response.
    /// 
    /// 
    /// </summary>
    public class CainiaoHandoverContentSubbagAddModel : ErrorMsgBase
    {
        [XmlElement("cainiao_global_handover_content_subbag_add_response")]
        public  Cainiao_Global_Handover_Content_Subbag_Add_Response  cainiao_global_handover_content_subbag_add_response { get; set; }
        
        
        public class Cainiao_Global_Handover_Content_Subbag_Add_Response
        {
            
            [XmlElement("result")]
            public CainiaoHandoverContentSubbagAddResult result { get; set; }
            
        }
        
        
        public class CainiaoHandoverContentSubbagAddResult
        {
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            [XmlElement("data")]
            public CainiaoHandoverContentSubbagAddData data { get; set; }
            
            [XmlElement("success")]
            public bool success { get; set; }
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
        }
        
        
        public class CainiaoHandoverContentSubbagAddData
        {
            
            [XmlElement("order_code")]
            public string order_code { get; set; }
            
            /// <summary>
            /// Null when subbag_code_list is absent from data.
            /// </summary>
            [XmlElement("subbag_code_list")]
            public CainiaoHandoverContentSubbagAddsubbag_code subbag_code_list { get; set; }
            
            [XmlElement("subbag_detail_list")]
            public CainiaoHandoverContentSubbagAddsub_bag_detail subbag_detail_list { get; set; }
            
        }
        
        
        public class CainiaoHandoverContentSubbagAddsubbag_code
        {
            
            /// <summary>
            /// Inside subbag_code_list the XML nests a subBagCode wrapper whose string children
            /// become the array, so two string children give two codes.
            /// </summary>
            [XmlArray("subBagCode")]
            [XmlArrayItem("string")]
            public string[] subBagCode { get; set; }
            
        }
        
        
        public class CainiaoHandoverContentSubbagAddsub_bag_detail
        {
            
            /// <summary>
            /// Repeated sub_bag_detail elements directly under subbag_detail_list each become one
            /// Subbag_Detail_List record.
            /// </summary>
            [XmlElement("sub_bag_detail")]
            public Subbag_Detail_List[] sub_bag_detail { get; set; }
            
        }

        public class Subbag_Detail_List
        {
            
            [XmlElement("gmt_create")]
            public string gmt_create { get; set; }
            
            /// <summary>
            /// The id is a long, while gmt_create beside it stays as text.
            /// </summary>
            [XmlElement("subbag_id")]
            public long subbag_id { get; set; }
            
            [XmlElement("subbag_code")]
            public string subbag_code { get; set; }
            
        }
    }
}
