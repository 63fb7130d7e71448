/*
 * Maps the result of putting products online; the shape matches the offline model: modify count,
 * product id, success flag, error fields and per-code error details listing product ids.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.onlineaeproductbyid
    /// 
    /// </summary>
    public class PostproductOnlineaeproductbyidModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public PostproductOnlineaeproductbyidModel.Result result { get; set; }

        public class Result
        {
            /// <summary>
            /// Wrapper and items are both named error_details; an absent wrapper leaves this null.
            /// </summary>
            [XmlArray("error_details")]
            [XmlArrayItem("error_details")]
            public PostproductOnlineaeproductbyidModel.Error_Details[] error_details { get; set; }

            /// <summary>
            /// Reads 0 when absent.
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

        /// <summary>
        /// 所上架的产品ID
        /// </summary>
        public class Error_Details
        {
            [XmlElement("error_code")]
            public string error_code { get; set; }
            /// <summary>
            /// Ids come as strings from repeated number items inside product_ids.
            /// </summary>
            [XmlArray("product_ids")]
            [XmlArrayItem("number")]
            public string[] product_ids { get; set; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public class Product_Ids
        {
            /// <summary>
            /// Maps one number element to a long.
            /// </summary>
            [XmlElement("number")]
            public long number { get; set; }
        }
    }
}
