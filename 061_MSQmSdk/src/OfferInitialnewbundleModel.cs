/*
 * Maps the data returned when starting a new offer bundle: a main item and sub-items, each with
 * images and SKU price rows, plus error fields and a time stamp. No bundle id is mapped in this
 * result. Main and sub items differ only in the sub-item order field. The two SKU types carry the
 * same fields under different type names.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.offer.initialnewbundle
    /// 
    /// </summary>
    public class OfferInitialnewbundleModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public OfferInitialnewbundleModel.Result result { get; set; }

        public class Result
        {
            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            /// <summary>
            /// Null when main_item is absent, so check it before reading its item id or SKUs.
            /// </summary>
            [XmlElement("main_item")]
            public OfferInitialnewbundleModel.Main_Item main_item { get; set; }

            /// <summary>
            /// Expects an offer_bundle_item element per sub-item inside sub_item_list; no wrapper
            /// leaves this null.
            /// </summary>
            [XmlArray("sub_item_list")]
            [XmlArrayItem("offer_bundle_item")]
            public OfferInitialnewbundleModel.Sub_Item_List[] sub_item_list { get; set; }

            [XmlElement("time_stamp")]
            public string time_stamp { get; set; }
        }

        public class Main_Item
        {
            /// <summary>
            /// Each image is one images element inside image_list.
            /// </summary>
            [XmlArray("image_list")]
            [XmlArrayItem("images")]
            public string[] image_list { get; set; }

            [XmlElement("item_id")]
            public long item_id { get; set; }

            [XmlArray("sku_list")]
            [XmlArrayItem("offer_item_sku_list")]
            public OfferInitialnewbundleModel.Sku_List[] sku_list { get; set; }

            [XmlElement("subject")]
            public string subject { get; set; }
        }

        public class Sku_List
        {
            /// <summary>
            /// bundle_price and original_price stay as text; parse both the same way before
            /// comparing them.
            /// </summary>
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

        public class Sub_Item_List
        {
            [XmlArray("image_list")]
            [XmlArrayItem("images")]
            public string[] image_list { get; set; }

            [XmlElement("item_id")]
            public long item_id { get; set; }

            /// <summary>
            /// Only sub-items map an order value; it reads 0 when absent.
            /// </summary>
            [XmlElement("order")]
            public long order { get; set; }

            [XmlArray("sku_list")]
            [XmlArrayItem("offer_item_sku_list")]
            public OfferInitialnewbundleModel.Sku_List1[] sku_list { get; set; }

            [XmlElement("subject")]
            public string subject { get; set; }
        }

        /// <summary>
        /// Same fields as Sku_List, used for SKU rows under sub-items.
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
