/*
 * Maps the create-order reply into one nested Result holding the success flag, an error code and
 * text, the international tracking number, and the trade, outer and warehouse order ids.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.aliexpress.logistics.order.createorder response.
    /// 
    /// 
    /// </summary>
    public class AliexpressLogisticsOrderCreateorderModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public Result result { get; set; }

        public class Result
        {
            
            /// <summary>
            /// A non-nullable int, so when the element is absent the value reads as 0, which cannot
            /// be told apart from a reply that actually sends 0.
            /// </summary>
            [XmlElement("error_code")]
            public int error_code { get; set; }
            
            [XmlElement("error_desc")]
            public string error_desc { get; set; }
            
            [XmlElement("intl_tracking_no")]
            public string intl_tracking_no { get; set; }
            
            [XmlElement("out_order_id")]
            public long out_order_id { get; set; }
            
            [XmlElement("success")]
            public bool success { get; set; }
            
            [XmlElement("trade_order_from")]
            public string trade_order_from { get; set; }
            
            [XmlElement("trade_order_id")]
            public long trade_order_id { get; set; }
            
            [XmlElement("warehouse_order_id")]
            public long warehouse_order_id { get; set; }
            
        }
    }
}
