/*
 * Maps the full detail of one product fetched by id: listing text, pricing, packaging, units,
 * templates, group links, SKUs, non-SKU attributes, videos and a national quote configuration.
 * ProductResult is the single object under result and every nested type hangs off it: SKUs hold
 * their own property lists, and multimedia holds the video list. Many numeric-looking values such
 * as weights, prices and dates are kept as strings, while ids and sizes are longs. A request_id
 * sits beside result at the root.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.findaeproductbyid
    /// 
    /// </summary>
    public class PostproductFindaeproductbyidModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public PostproductFindaeproductbyidModel.ProductResult result { get; set; }

        /// <summary>
        /// Read from a sibling of result, not from inside it.
        /// </summary>
        [XmlElement("request_id")]
        public string request_id { get; set; }

        public class ProductResult
	    {
            [XmlElement("add_unit")]
            public long add_unit { get; set; }

            /// <summary>
            /// Weights and prices in this class are strings; parse them before any arithmetic.
            /// </summary>
            [XmlElement("add_weight")]
            public string add_weight { get; set; }

            /// <summary>
            /// Null when the product has no multimedia element, so check it before reading the
            /// video list.
            /// </summary>
            [XmlElement("aeop_a_e_multimedia")]
            public PostproductFindaeproductbyidModel.Aeop_A_E_Multimedia aeop_a_e_multimedia { get; set; }

            /// <summary>
            /// Each entry is a repeated aeop_ae_product_propertys element inside a wrapper of the
            /// same name.
            /// </summary>
            [XmlArray("aeop_ae_product_propertys")]
            [XmlArrayItem("aeop_ae_product_propertys")]
            public PostproductFindaeproductbyidModel.Aeop_Ae_Product_Propertys[] aeop_ae_product_propertys { get; set; }

            /// <summary>
            /// SKU entries use the same wrapper and item name; an absent wrapper leaves this null.
            /// </summary>
            [XmlArray("aeop_ae_product_s_k_us")]
            [XmlArrayItem("aeop_ae_product_s_k_us")]
            public PostproductFindaeproductbyidModel.Aeop_Ae_Product_S_K_Us[] aeop_ae_product_s_k_us { get; set; }

            /// <summary>
            /// A single object, not a list; it is null when the element is absent.
            /// </summary>
            [XmlElement("aeop_national_quote_configuration")]
            public PostproductFindaeproductbyidModel.Aeop_National_Quote_Configuration aeop_national_quote_configuration { get; set; }

            [XmlElement("base_unit")]
            public long base_unit { get; set; }

            [XmlElement("bulk_discount")]
            public long bulk_discount { get; set; }

            [XmlElement("bulk_order")]
            public long bulk_order { get; set; }

            [XmlElement("category_id")]
            public long category_id { get; set; }

            /// <summary>
            /// Dates stay as text in whatever format the response uses; no parsing happens here.
            /// </summary>
            [XmlElement("coupon_end_date")]
            public string coupon_end_date { get; set; }

            [XmlElement("coupon_start_date")]
            public string coupon_start_date { get; set; }

            [XmlElement("currency_code")]
            public string currency_code { get; set; }

            [XmlElement("delivery_time")]
            public long delivery_time { get; set; }

            [XmlElement("detail")]
            public string detail { get; set; }

            [XmlElement("freight_template_id")]
            public long freight_template_id { get; set; }

            [XmlElement("gross_weight")]
            public string gross_weight { get; set; }

            /// <summary>
            /// Both a single group_id and a group_ids list are mapped; they are read independently
            /// and nothing here keeps them in step.
            /// </summary>
            [XmlElement("group_id")]
            public long group_id { get; set; }

            [XmlArray("group_ids")]
            [XmlArrayItem("group_id")]
            public long[] group_ids { get; set; }

            /// <summary>
            /// Held as one string; this class does no splitting.
            /// </summary>
            [XmlElement("image_u_r_ls")]
            public string image_u_r_ls { get; set; }

            [XmlElement("is_image_dynamic")]
            public bool is_image_dynamic { get; set; }

            [XmlElement("is_pack_sell")]
            public bool is_pack_sell { get; set; }

            [XmlElement("keyword")]
            public string keyword { get; set; }

            [XmlElement("lot_num")]
            public long lot_num { get; set; }

            [XmlElement("mobile_detail")]
            public string mobile_detail { get; set; }

            [XmlElement("owner_member_id")]
            public string owner_member_id { get; set; }

            [XmlElement("owner_member_seq")]
            public long owner_member_seq { get; set; }

            [XmlElement("package_height")]
            public long package_height { get; set; }

            [XmlElement("package_length")]
            public long package_length { get; set; }

            /// <summary>
            /// A bool, so under XmlSerializer the element text must be a valid xsd boolean such as
            /// true, false, 1 or 0, or reading fails.
            /// </summary>
            [XmlElement("package_type")]
            public bool package_type { get; set; }

            [XmlElement("package_width")]
            public long package_width { get; set; }

            /// <summary>
            /// Reads 0 when absent, so an unread product and an id of 0 look the same.
            /// </summary>
            [XmlElement("product_id")]
            public long product_id { get; set; }

            [XmlElement("product_more_keywords1")]
            public string product_more_keywords1 { get; set; }

            [XmlElement("product_more_keywords2")]
            public string product_more_keywords2 { get; set; }

            [XmlElement("product_price")]
            public string product_price { get; set; }

            [XmlElement("product_status_type")]
            public string product_status_type { get; set; }

            [XmlElement("product_unit")]
            public long product_unit { get; set; }

            [XmlElement("promise_template_id")]
            public long promise_template_id { get; set; }

            [XmlElement("reduce_strategy")]
            public string reduce_strategy { get; set; }

            [XmlElement("sizechart_id")]
            public long sizechart_id { get; set; }

            [XmlElement("subject")]
            public string subject { get; set; }

            [XmlElement("summary")]
            public string summary { get; set; }

            [XmlElement("src")]
            public string src { get; set; }

            /// <summary>
            /// success and is_success are each read from their own element; one missing element
            /// reads as false even when the other is true.
            /// </summary>
            [XmlElement("success")]
            public bool success { get; set; }

            [XmlElement("ws_display")]
            public string ws_display { get; set; }

            [XmlElement("ws_offline_date")]
            public string ws_offline_date { get; set; }

            [XmlElement("ws_valid_num")]
            public long ws_valid_num { get; set; }

            /// <summary>
            /// Error fields sit inside ProductResult rather than at the root.
            /// </summary>
            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            [XmlElement("is_success")]
            public bool is_success { get; set; }

            [XmlElement("gmt_modified")]
            public string gmt_modified { get; set; }

            [XmlElement("gmt_create")]
            public string gmt_create { get; set; }
        }

        /// <summary>
        /// 视频列表
        /// </summary>
        public class Aeop_A_E_Multimedia
        {
            /// <summary>
            /// Videos come as repeated aeop_a_e_videos elements inside a wrapper of the same name.
            /// </summary>
            [XmlArray("aeop_a_e_videos")]
            [XmlArrayItem("aeop_a_e_videos")]
            public PostproductFindaeproductbyidModel.Aeop_A_E_Videos[] aeop_a_e_videos { get; set; }
        }

        /// <summary>
        /// 视频
        /// </summary>
        public class Aeop_A_E_Videos
        {
            /// <summary>
            /// ali_member_id and media_id are longs and read as 0 when absent; poster_url stays a
            /// string.
            /// </summary>
            [XmlElement("ali_member_id")]
            public long ali_member_id { get; set; }

            [XmlElement("media_id")]
            public long media_id { get; set; }

            [XmlElement("media_status")]
            public string media_status { get; set; }

            [XmlElement("media_type")]
            public string media_type { get; set; }

            [XmlElement("poster_url")]
            public string poster_url { get; set; }
        }

        /// <summary>
        /// 非sku属性列表
        /// </summary>
        public class Aeop_Ae_Product_Propertys
        {
            /// <summary>
            /// Both id and text forms of the attribute name and value are mapped; an id missing
            /// from the element reads as 0 while a missing text reads as null.
            /// </summary>
            [XmlElement("attr_name_id")]
            public long attr_name_id { get; set; }

            [XmlElement("attr_value_id")]
            public long attr_value_id { get; set; }

            [XmlElement("attr_name")]
            public string attr_name { get; set; }

            [XmlElement("attr_value")]
            public string attr_value { get; set; }

            [XmlElement("attr_value_end")]
            public string attr_value_end { get; set; }

            [XmlElement("attr_value_start")]
            public string attr_value_start { get; set; }

            [XmlElement("attr_value_unit")]
            public string attr_value_unit { get; set; }
        }

        /// <summary>
        /// sku列表
        /// </summary>
        public class Aeop_Ae_Product_S_K_Us
        {
            /// <summary>
            /// Typed as object[], so items are not mapped to a model type and their runtime type
            /// depends on the serializer used; inspect each item before use.
            /// </summary>
            [XmlArray("aeop_s_k_u_national_discount_price_list")]
            [XmlArrayItem("aeop_s_k_u_national_discount_price_list")]
            public object[] aeop_s_k_u_national_discount_price_list { get; set; }

            [XmlArray("aeop_s_k_u_property_list")]
            [XmlArrayItem("aeop_s_k_u_property_list")]
            public PostproductFindaeproductbyidModel.Aeop_S_K_U_Property_List[] aeop_s_k_u_property_list { get; set; }

            [XmlElement("barcode")]
            public string barcode { get; set; }

            [XmlElement("sku_discount_price")]
            public string sku_discount_price { get; set; }

            [XmlElement("currency_code")]
            public string currency_code { get; set; }

            /// <summary>
            /// The SKU id is a string here, while the property ids in Aeop_S_K_U_Property_List are
            /// longs.
            /// </summary>
            [XmlElement("id")]
            public string id { get; set; }

            [XmlElement("ipm_sku_stock")]
            public long ipm_sku_stock { get; set; }

            [XmlElement("sku_code")]
            public string sku_code { get; set; }

            [XmlElement("sku_price")]
            public string sku_price { get; set; }

            /// <summary>
            /// A flag, separate from the long ipm_sku_stock above.
            /// </summary>
            [XmlElement("sku_stock")]
            public bool sku_stock { get; set; }
        }

        /// <summary>
        /// sku属性
        /// </summary>
        public class Aeop_S_K_U_Property_List
        {
            [XmlElement("property_value_definition_name")]
            public string property_value_definition_name { get; set; }

            [XmlElement("property_value_id")]
            public long property_value_id { get; set; }

            [XmlElement("sku_image")]
            public string sku_image { get; set; }

            [XmlElement("sku_property_id")]
            public long sku_property_id { get; set; }

            /// <summary>
            /// Image URLs come as repeated url elements inside image_list, alongside the single
            /// sku_image string.
            /// </summary>
            [XmlArray("image_url_list")]
            [XmlArrayItem("url")]
            public string[] image_url_list { get; set; }
        }

        /// <summary>
        /// 国家折扣
        /// </summary>
        public class Aeop_National_Quote_Configuration
        {
            /// <summary>
            /// Kept as one raw string and not parsed by this class.
            /// </summary>
            [XmlElement("configuration_data")]
            public string configuration_data { get; set; }

            [XmlElement("configuration_type")]
            public string configuration_type { get; set; }
        }

    }
}
