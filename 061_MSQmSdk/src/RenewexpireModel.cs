/*
 * Maps the result of renewing expired products: modify count, product id, success flag, error
 * fields and error details.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.redefining.renewexpire
    /// 
    /// </summary>
    public class RenewexpireModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public RenewexpireModel.Result result { get; set; }

        /// <summary>
        /// 返回结果
        /// </summary>
        public class Result
        {
            /// <summary>
            /// Wrapper and items are both named error_details.
            /// </summary>
            [XmlArray("error_details")]
            [XmlArrayItem("error_details")]
            public Error_Details[] error_details { get; set; }

            [XmlElement("modify_count")]
            public long modify_count { get; set; }

            [XmlElement("is_success")]
            public bool is_success { get; set; }

            [XmlElement("product_id")]
            public long product_id { get; set; }

            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }
        }

        public class Error_Details
        {
            /// <summary>
            /// Each detail is one raw json string; this model does not parse it further.
            /// </summary>
            [XmlElement("json")]
            public string json { get; set; }
        }

    }
}
