/*
 * Maps the warehouse order detail query reply: one Return_Result carries page counters, a success
 * flag and an array of Result_List entries. Each entry gives order ids, type, status, a tracking
 * number, a single fee, a wrapped fee list and a wrapped service list. Logistics_Fee and Money
 * have identical fields but are distinct types, so code handling both must deal with each type.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.aliexpress.logistics.warehouse.querydetail response.
    /// 
    /// 
    /// </summary>
    public class AliexpressLogisticsWarehouseQuerydetailModel : ErrorMsgBase
    {
        [XmlElement("return_result")]
        public  Return_Result  return_result { get; set; }
        
        
        public class Return_Result
        {
            
            /// <summary>
            /// With no XmlArrayItem given, entries inside the result_list wrapper are matched by
            /// the type name, so each item element is expected to be named Result_List.
            /// </summary>
            [XmlArray("result_list")]
            
            public Result_List[] result_list { get; set; }
            
            /// <summary>
            /// Both page counters read as 0 when their elements are absent.
            /// </summary>
            [XmlElement("total_page")]
            public int total_page { get; set; }
            
            [XmlElement("success")]
            public bool success { get; set; }
            
            [XmlElement("current_page")]
            public int current_page { get; set; }
            
        }

        public class Result_List
        {
            
            [XmlElement("logistics_order_id")]
            public long logistics_order_id { get; set; }
            
            [XmlElement("trade_order_id")]
            public long trade_order_id { get; set; }
            
            [XmlElement("international_logistics_type")]
            
            public string international_logistics_type { get; set; }
            
            [XmlElement("out_order_code")]
            
            public string out_order_code { get; set; }
            
            [XmlElement("logistics_fee")]
            public Logistics_Fee logistics_fee { get; set; }
            
            [XmlArray("logistics_service_list")]
            [XmlArrayItem("logistics_service_dto")]
            
            public Logistics_Service_List[] logistics_service_list { get; set; }
            
            [XmlElement("logistics_status")]
            
            public string logistics_status { get; set; }
            
            [XmlElement("international_logistics_num")]
            
            public string international_logistics_num { get; set; }
            
            /// <summary>
            /// Items are money elements inside the logistics_fee_list wrapper, each read into the
            /// Money type rather than Logistics_Fee.
            /// </summary>
            [XmlArray("logistics_fee_list")]
            [XmlArrayItem("money")]
            
            public Money[] logistics_fee_list { get; set; }
            
        }
        
        
        public class Logistics_Fee
        {
            
            /// <summary>
            /// This fee arrives only as the int cent plus a currency code; there is no separate
            /// amount text, unlike the fee class of the online logistics info model.
            /// </summary>
            [XmlElement("cent")]
            public int cent { get; set; }
            
            [XmlElement("currency_code")]
            
            public string currency_code { get; set; }
            
        }
        
        
        public class Logistics_Service_List
        {
            
            [XmlElement("code")]
            
            public string code { get; set; }
            
            [XmlElement("name")]
            
            public string name { get; set; }
            
            [XmlElement("resource_code")]
            
            public string resource_code { get; set; }
            
        }
        
        
        public class Money
        {
            
            [XmlElement("cent")]
            public int cent { get; set; }
            
            [XmlElement("currency_code")]
            
            public string currency_code { get; set; }
            
        }
    }
}
