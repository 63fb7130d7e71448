/*
 * Maps a list of problem products for a merchant, nested under a response wrapper, then result,
 * then list. Result carries error fields, a success flag, the total size and the list; each entry
 * gives a product id, name, score and offline marker as returned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.merchant.redefining.querydsrddisputeproductlist
    /// 
    /// </summary>
    public class Querydsrddisputeproduct : ErrorMsgBase
    {
        /// <summary>
        /// Result sits one level deeper under this wrapper, so both levels can be null.
        /// </summary>
        [XmlElement("aliexpress_merchant_redefining_querydsrddisputeproductlist_response")]
        public Querydsrddisputeproduct.Aliexpress_Merchant_Redefining_Querydsrddisputeproductlist_Response aliexpress_merchant_redefining_querydsrddisputeproductlist_response { get; set; }

        /// <summary>
        /// Top response with error
        /// </summary>
        public class Aliexpress_Merchant_Redefining_Querydsrddisputeproductlist_Response
        {
            [XmlElement("result")]
            public Querydsrddisputeproduct.Result result { get; set; }
        }

        public class Result
        {
            /// <summary>
            /// error_code is a string here.
            /// </summary>
            [XmlElement("error_code")]
            public string error_code { get; set; }

            [XmlElement("error_msg")]
            public string error_msg { get; set; }

            [XmlElement("list")]
            public Querydsrddisputeproduct.List list { get; set; }

            [XmlElement("is_success")]
            public bool is_success { get; set; }

            /// <summary>
            /// An int, unlike the long counters elsewhere; a value beyond Int32 range fails to
            /// read.
            /// </summary>
            [XmlElement("total_size")]
            public int total_size { get; set; }
        }

        /// <summary>
        /// dsrd问题产品
        /// </summary>
        public class List
        {
            /// <summary>
            /// Entries are ae_dispute_product_dto items inside a wrapper of the same name, itself
            /// inside list.
            /// </summary>
            [XmlArray("ae_dispute_product_dto")]
            [XmlArrayItem("ae_dispute_product_dto")]
            public Querydsrddisputeproduct.Ae_Dispute_Product_Dto[] ae_dispute_product_dto { get; set; }
        }

        /// <summary>
        /// 问题产品
        /// </summary>
        public class Ae_Dispute_Product_Dto
        {
            /// <summary>
            /// is_offline and score stay as strings; parse them before comparing.
            /// </summary>
            [XmlElement("is_offline")]
            public string is_offline { get; set; }

            [XmlElement("score")]
            public string score { get; set; }

            [XmlElement("product_name")]
            public string product_name { get; set; }

            [XmlElement("product_id")]
            public long product_id { get; set; }
        }
    }
}
