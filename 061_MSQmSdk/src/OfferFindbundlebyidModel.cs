/*
 * Maps one offer bundle fetched by id: a main item plus a list of sub-items, each with images and
 * priced SKU rows. Result holds the bundle id, an order value and the error fields. Main_Item and
 * Sub_Item_List share a layout, except that only sub-items carry an order. Sku_List and Sku_List1
 * match field for field but are separate types, so code handling both must treat them separately
 * or copy between them.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.offer.findbundlebyid
    /// 
    /// </summary>
    public class OfferFindbundlebyidModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public OfferFindbundlebyidModel.Result result { get; set; }

        public class Result
	    {
            [XmlElement("bundle_id")]
            public long bundle_id { get; set; }

            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            /// <summary>
            /// Null when main_item is absent, so check it before reading its item id or SKUs.
            /// </summary>
            [XmlElement("main_item")]
            public OfferFindbundlebyidModel.Main_Item main_item { get; set; }

            [XmlElement("order")]
            public long order { get; set; }

            /// <summary>
            /// Expects a sub_item_list wrapper holding repeated offer_bundle_item elements; an
            /// absent wrapper leaves the array null rather than empty.
            /// </summary>
            [XmlArray("sub_item_list")]
            [XmlArrayItem("offer_bundle_item")]
            public OfferFindbundlebyidModel.Sub_Item_List[] sub_item_list { get; set; }
        }

        public class Main_Item
        {
            /// <summary>
            /// Image entries arrive as repeated images elements inside image_list, each read as one
            /// string.
            /// </summary>
            [XmlArray("image_list")]
            [XmlArrayItem("images")]
            public string[] image_list { get; set; }

            [XmlElement("item_id")]
            public long item_id { get; set; }

            [XmlArray("sku_list")]
            [XmlArrayItem("offer_item_sku_list")]
            public OfferFindbundlebyidModel.Sku_List[] sku_list { get; set; }

            [XmlElement("subject")]
            public string subject { get; set; }
        }

        public class Sku_List
        {
            /// <summary>
            /// Prices are kept as strings, so any arithmetic needs explicit parsing with a chosen
            /// culture.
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

            [XmlElement("order")]
            public long order { get; set; }

            [XmlArray("sku_list")]
            [XmlArrayItem("offer_item_sku_list")]
            public OfferFindbundlebyidModel.Sku_List1[] sku_list { get; set; }

            [XmlElement("subject")]
            public string subject { get; set; }
        }

        /// <summary>
        /// Same fields as Sku_List; SKU rows under sub-items deserialize into this type instead.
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
