/*
 * Maps the result of assigning a size chart to a product: the product id, size chart id, a success
 * flag and error fields.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.setsizechart
    /// 
    /// </summary>
    public class SetsizechartModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public SetsizechartModel.Result result { get; set; }

        public class Result
        {
            /// <summary>
            /// Ids read as 0 when absent, so check is_success before relying on them.
            /// </summary>
            [XmlElement("product_id")]
            public long product_id { get; set; }

            [XmlElement("sizechart_id")]
            public long sizechart_id { get; set; }

            [XmlElement("is_success")]
            public bool is_success { get; set; }

            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }
        }
    }
}
