/*
 * Maps the batch seller shipment modification reply into one flat response object with an error
 * code and description, a success flag and a request id, all as direct children.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.batch.logistics.sellermodifiedshipmentfortop response.
    /// 
    /// 
    /// </summary>
    public class BatchLogisticsSellermodifiedshipmentfortopModel : ErrorMsgBase
    {
        [XmlElement("aliexpress_logistics_sellermodifiedshipmentfortop_response")]
        public Aliexpress_Logistics_Sellermodifiedshipmentfortop_Response aliexpress_logistics_sellermodifiedshipmentfortop_response { get; set; }

        public class Aliexpress_Logistics_Sellermodifiedshipmentfortop_Response
        {

            [XmlElement("result_error_code")]
            public string result_error_code { get; set; }

            [XmlElement("result_error_desc")]
            public string result_error_desc { get; set; }

            /// <summary>
            /// Reads false when the element is absent, the same as an explicit failure.
            /// </summary>
            [XmlElement("result_success")]
            public bool result_success { get; set; }

            [XmlElement("request_id")]
            public string request_id { get; set; }

        }
    }
}
