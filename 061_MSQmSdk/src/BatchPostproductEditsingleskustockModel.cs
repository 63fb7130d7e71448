/*
 * Maps the response of the single-SKU stock edit call onto objects, with result nested one level
 * deeper than usual: root, then a response element, then result. Result reports the modify count,
 * product id, success flag and error code and message, and error_details leads to per-code lists
 * of product ids.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.redefining.editsingleskustock
    /// 
    /// </summary>
    public class BatchPostproductEditsingleskustockModel:ErrorMsgBase
    {
        /// <summary>
        /// Result is reached only through this wrapper element, so code reading it must null-check
        /// both levels.
        /// </summary>
        [XmlElement("aliexpress_postproduct_redefining_editsingleskustock_response")]
        public BatchPostproductEditsingleskustockModel.Aliexpress_Postproduct_Redefining_Editsingleskustock_Response aliexpress_postproduct_redefining_editsingleskustock_response { get; set; }

        /// <summary>
        /// Top response with error
        /// </summary>
        public class Aliexpress_Postproduct_Redefining_Editsingleskustock_Response
        {
            [XmlElement("result")]
            public BatchPostproductEditsingleskustockModel.Result result { get; set; }
        }

        public class Result
        {
            [XmlElement("error_details")]
            public BatchPostproductEditsingleskustockModel.Error_Details error_details { get; set; }

            /// <summary>
            /// Value-type fields read as 0 or false when their element is absent, so a missing
            /// modify_count looks the same as an explicit 0.
            /// </summary>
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
            /// <summary>
            /// Expects same-named nesting: an error_detail wrapper holding repeated error_detail
            /// items, all under error_details.
            /// </summary>
            [XmlArray("error_detail")]
            [XmlArrayItem("error_detail")]
            public BatchPostproductEditsingleskustockModel.Error_Detail[] error_detail { get; set; }
        }

        public class Error_Detail
        {
            [XmlElement("error_code")]
            public string error_code { get; set; }

            [XmlElement("product_ids")]
            public BatchPostproductEditsingleskustockModel.Product_Ids product_ids { get; set; }
        }

        public class Product_Ids
        {
            /// <summary>
            /// Ids sit in a number wrapper holding repeated number items, each parsed as a long.
            /// </summary>
            [XmlArray("number")]
            [XmlArrayItem("number")]
            public long[] number { get; set; }
        }
    }
}
