/*
 * Maps the result of taking products offline: modify count, product id, success flag, error fields
 * and a list of error details, each naming an error code and the product ids it applies to.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.offlineaeproductbuid
    /// 
    /// </summary>
    public class PostproductOfflineaeproductbuidModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public PostproductOfflineaeproductbuidModel.OutProductResult result { get; set; }

        public class OutProductResult
	    {
            /// <summary>
            /// Wrapper and item share the name error_details, so the XML nests error_details inside
            /// error_details.
            /// </summary>
            [XmlArray("error_details")]
            [XmlArrayItem("error_details")]
            public PostproductOfflineaeproductbuidModel.Error_Details[] error_details { get; set; }

            [XmlElement("modify_count")]
            public long modify_count { get; set; }

            [XmlElement("product_id")]
            public long product_id { get; set; }

            [XmlElement("success")]
            public bool success { get; set; }

            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }
        }

        public class Error_Details
        {
            [XmlElement("error_code")]
            public string error_code { get; set; }

            /// <summary>
            /// Ids are strings here, read from repeated number items, while product_id above is a
            /// long.
            /// </summary>
            [XmlArray("product_ids")]
            [XmlArrayItem("number")]
            public string[] product_ids { get; set; }
        }
    }
}
