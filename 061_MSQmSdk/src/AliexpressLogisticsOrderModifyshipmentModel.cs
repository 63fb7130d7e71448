/*
 * Maps the modify-shipment reply. Top-level fields give the trade order id, the previous logistics
 * number and service name, and error and success values. Each sub trade order entry carries its
 * own error values and send type, plus a wrapped list of Aeop_Shipment_Dto records, so an error
 * can be reported per sub order and per shipment.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.aliexpress.logistics.order.modifyshipment response.
    /// 
    /// 
    /// </summary>
    public class AliexpressLogisticsOrderModifyshipmentModel : ErrorMsgBase
    {
        /// <summary>
        /// No wrapper is used here: every sub_trade_order_list element sitting directly under the
        /// root adds one entry. This differs from shipment_list below, which reads its items from
        /// inside a single wrapper.
        /// </summary>
        [XmlElement("sub_trade_order_list")]
        public Aeop_Seller_Shipment_Sub_Trade_Order_Dto[] sub_trade_order_list { get; set; }
        
        [XmlElement("old_logistics_no")]
        public string old_logistics_no { get; set; }
        
        [XmlElement("old_serivce_name")]
        public string old_serivce_name { get; set; }
        
        [XmlElement("trade_order_id")]
        public long trade_order_id { get; set; }
        
        /// <summary>
        /// Error values appear at three levels (root, sub order and shipment), and each level is
        /// read independently of the others.
        /// </summary>
        [XmlElement("code_of_error")]
        public string code_of_error { get; set; }
        
        [XmlElement("error_msg")]
        public string error_msg { get; set; }
        
        [XmlElement("is_success")]
        public bool is_success { get; set; }

        public class Aeop_Seller_Shipment_Sub_Trade_Order_Dto
        {
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
            [XmlElement("send_type")]
            public string send_type { get; set; }
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            [XmlElement("")]
            public int sub_trade_order_index { get; set; }
            
            [XmlArray("shipment_list")]
            [XmlArrayItem("aeop_shipment_dto")]
            public Aeop_Shipment_Dto[] shipment_list { get; set; }
            
        }
        
        
        public class Aeop_Shipment_Dto
        {
            
            [XmlElement("logistics_no")]
            public string logistics_no { get; set; }
            
            [XmlElement("tracking_web_site")]
            public string tracking_web_site { get; set; }
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            [XmlElement("service_name")]
            public string service_name { get; set; }
            
        }
    }
}
