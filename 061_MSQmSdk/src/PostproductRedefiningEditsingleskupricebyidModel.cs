/*
 * Maps the result of editing one SKU price: modify count, product id, success flag, error fields
 * and per-code error details.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.redefining.editsingleskupricebyid
    /// 
    /// </summary>
    public class PostproductRedefiningEditsingleskupricebyidModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public PostproductRedefiningEditsingleskupricebyidModel.Result result { get; set; }

        public class Result
        {
            /// <summary>
            /// The unqualified Error_Details resolves to this class's own nested type; wrapper and
            /// items are both named error_details.
            /// </summary>
            [XmlArray("error_details")]
            [XmlArrayItem("error_details")]
            public Error_Details[] error_details { get; set; }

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
            /// Ids are read as strings from repeated number items.
            /// </summary>
            [XmlArray("product_ids")]
            [XmlArrayItem("number")]
            public string[] product_ids { get; set; }
        }

        public class Product_Ids
        {
            /// <summary>
            /// Maps one number element as a string.
            /// </summary>
            [XmlElement("number")]
            public string number { get; set; }
        }
    }
}
