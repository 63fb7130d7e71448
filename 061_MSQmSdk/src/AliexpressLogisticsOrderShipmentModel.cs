/*
 * Maps the shipment declaration reply into one Result that holds the trade order id, success and
 * error values, and a wrapped list of sub trade order entries. Each entry adds its own error
 * values, send type and ioss text, plus a wrapped list of Aeop_Shipment_Dto records carrying a
 * logistics number, service name and tracking site. The classes resemble those of the
 * modify-shipment model but are separate types.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.aliexpress.logistics.order.shipment response.
    /// 
    /// 
    /// </summary>
    public class AliexpressLogisticsOrderShipmentModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public  Result  result { get; set; }
        
        
        public class Result
        {
            
            [XmlElement("error_code")]    
            public string error_code { get; set; }
            
            [XmlElement("error_msg")]    
            public string error_msg { get; set; }
            
            /// <summary>
            /// Read from one sub_trade_order_list wrapper whose children are named
            /// aeop_seller_shipment_sub_trade_order_dto. An empty wrapper yields an empty array,
            /// while an absent one leaves the property null.
            /// </summary>
            [XmlArray("sub_trade_order_list")]
            [XmlArrayItem("aeop_seller_shipment_sub_trade_order_dto")]
            
            public Aeop_Seller_Shipment_Sub_Trade_Order_Dto[] sub_trade_order_list { get; set; }
            
            [XmlElement("success")]
            public bool success { get; set; }
            
            [XmlElement("trade_order_id")]
            public long trade_order_id { get; set; }
            
        }

        public class Aeop_Seller_Shipment_Sub_Trade_Order_Dto
        {
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            /// <summary>
            /// Kept as plain text, with no format check on read.
            /// </summary>
            [XmlElement("ioss")]
            public string ioss { get; set; }
            
            [XmlElement("send_type")]
            public string send_type { get; set; }
            
            /// <summary>
            /// Items must be named aeop_shipment_dto inside the shipment_list wrapper.
            /// </summary>
            [XmlArray("shipment_list")]
            [XmlArrayItem("aeop_shipment_dto")]
            public Aeop_Shipment_Dto[] shipment_list { get; set; }
            
            [XmlElement("")]
            public int sub_trade_order_index { get; set; }
            
        }
        
        
        public class Aeop_Shipment_Dto
        {
            
            [XmlElement("error_code")]
            public string error_code { get; set; }
            
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
            
            [XmlElement("logistics_no")]
            public string logistics_no { get; set; }
            
            [XmlElement("service_name")]
            public string service_name { get; set; }
            
            [XmlElement("tracking_web_site")]
            public string tracking_web_site { get; set; }
            
        }
    }
}
