/*
 * Maps one page of an offer bundle search: paging counters, error fields and a list of bundles,
 * each with a main item, ordered sub-items and a list of item ids. Paging values come back as
 * given; nothing here checks that current_page stays within total_page. Main-item SKU rows have no
 * label field while sub-item rows do, so the two SKU types are not interchangeable.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.offer.querybundle
    /// 
    /// </summary>
    public class OfferQuerybundleModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public OfferQuerybundleModel.Result result { get; set; }

        public class Result
        {
            /// <summary>
            /// A missing counter reads as 0, so a response without paging data looks like page 0 of
            /// 0 pages with 0 records.
            /// </summary>
            [XmlElement("current_page")]
            public long current_page { get; set; }

            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            /// <summary>
            /// Bundles arrive as repeated offer_bundle_query_response items inside
            /// offer_bundle_list; none leaves the array null.
            /// </summary>
            [XmlArray("offer_bundle_list")]
            [XmlArrayItem("offer_bundle_query_response")]
            public OfferQuerybundleModel.Offer_Bundle_List[] offer_bundle_list { get; set; }

            [XmlElement("total_page")]
            public long total_page { get; set; }

            [XmlElement("total_record")]
            public long total_record { get; set; }
        }

        public class Offer_Bundle_List
        {
            [XmlElement("bundle_id")]
            public long bundle_id { get; set; }

            [XmlElement("main_item")]
            public OfferQuerybundleModel.Main_Item main_item { get; set; }

            [XmlElement("order")]
            public long order { get; set; }

            [XmlArray("sub_item_list")]
            [XmlArrayItem("offer_bundle_item")]
            public OfferQuerybundleModel.Sub_Item_List[] sub_item_list { get; set; }

            /// <summary>
            /// A List of strings read from repeated number items, so these ids stay as text while
            /// the other ids in this model are longs.
            /// </summary>
            [XmlArray("tbd_or_trash_item_ids")]
            [XmlArrayItem("number")]
            public List<string> tbd_or_trash_item_ids { get; set; }
        }

        public class Main_Item
        {
            [XmlArray("image_list")]
            [XmlArrayItem("images")]
            public string[] image_list { get; set; }

            [XmlElement("item_id")]
            public long item_id { get; set; }

            [XmlArray("sku_list")]
            [XmlArrayItem("offer_item_sku_list")]
            public OfferQuerybundleModel.Sku_List[] sku_list { get; set; }

            [XmlElement("subject")]
            public string subject { get; set; }
        }

        /// <summary>
        /// Has no label field, so a label element in a main-item SKU row is not kept.
        /// </summary>
        public class Sku_List
        {
            [XmlElement("bundle_price")]
            public string bundle_price { get; set; }

            [XmlElement("currency")]
            public string currency { get; set; }

            [XmlElement("original_price")]
            public string original_price { get; set; }

            [XmlElement("sku_id")]
            public long sku_id { get; set; }
        }

        public class Sub_Item_List
        {
            [XmlArray("image_list")]
            [XmlArrayItem("images")]
            public string[] image_list { get; set; }

            [XmlElement("item_id")]
            public long item_id { get; set; }

            /// <summary>
            /// Sub-items carry their own order value, separate from the bundle order above.
            /// </summary>
            [XmlElement("order")]
            public long order { get; set; }

            [XmlArray("sku_list")]
            [XmlArrayItem("offer_item_sku_list")]
            public OfferQuerybundleModel.Sku_List1[] sku_list { get; set; }

            [XmlElement("subject")]
            public string subject { get; set; }
        }

        /// <summary>
        /// Carries label in addition to the Sku_List fields.
        /// </summary>
        public class Sku_List1
        {
            [XmlElement("bundle_price")]
            public string bundle_price { get; set; }

            [XmlElement("currency")]
            public string currency { get; set; }

            [XmlElement("label")]
            public string label { get; set; }

            [XmlElement("original_price")]
            public string original_price { get; set; }

            [XmlElement("sku_id")]
            public long sku_id { get; set; }
        }
    }
}
