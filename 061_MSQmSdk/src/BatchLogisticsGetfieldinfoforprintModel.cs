/*
 * Maps the batch reply for print field info: an outer response with a request id, and one Result
 * holding success and print_presorting flags, the trade order id, presorting and zoning codes, and
 * error values.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.batch.logistics.getfieldinfoforprint response.
    /// 
    /// 
    /// </summary>
    public class BatchLogisticsGetfieldinfoforprintModel : ErrorMsgBase
    {
        [XmlElement("aliexpress_logistics_redefining_getfieldinfoforprint_response")]
        public Aliexpress_Logistics_Redefining_Getfieldinfoforprint_Response aliexpress_logistics_redefining_getfieldinfoforprint_response { get; set; }

        public class Aliexpress_Logistics_Redefining_Getfieldinfoforprint_Response
        {

            [XmlElement("result")]
            public Result result { get; set; }

            [XmlElement("request_id")]
            public string request_id { get; set; }

        }

        public class Result
        {

            [XmlElement("print_presorting")]
            public bool print_presorting { get; set; }

            [XmlElement("success")]
            public bool success { get; set; }

            /// <summary>
            /// A long; an absent element gives 0.
            /// </summary>
            [XmlElement("trade_order_id")]
            public long trade_order_id { get; set; }

            [XmlElement("presorting_code")]
            public string presorting_code { get; set; }

            [XmlElement("error_desc")]
            public string error_desc { get; set; }

            /// <summary>
            /// Here the error code is text, while several other models in this set read it as a
            /// number; nothing converts between them.
            /// </summary>
            [XmlElement("error_code")]
            public string error_code { get; set; }

            [XmlElement("zoning_code")]
            public string zoning_code { get; set; }

        }
    }
}
