/*
 * Maps the result of posting a product: the new product id, a success flag and error fields, with
 * request_id read beside result at the root.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.postaeproduct
    /// 
    /// </summary>
    public class PostproductPostaeproductModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public PostproductPostaeproductModel.Result result { get; set; }


        [XmlElement("request_id")]
        public string request_id { get; set; }


        /// <summary>
        /// API结果
        /// </summary>
        public class Result
        {
            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            [XmlElement("is_success")]
            public bool is_success { get; set; }

            /// <summary>
            /// Reads 0 when the element is absent, so check is_success before using it.
            /// </summary>
            [XmlElement("product_id")]
            public long product_id { get; set; }
        }
    }
}
