/*
 * Maps one product record from a batch offer query reply onto nested Newtonsoft.Json classes. The
 * JSON is unwrapped in three steps: the outer model, then aliexpress_offer_product_query_response,
 * then result, which holds the product's fields. Lists in the reply arrive as objects that wrap a
 * single array, so each list has a holder class, for example
 * result.aeop_ae_product_s_k_us.aeop_ae_product_sku. The nested classes are data holders with no
 * logic and no shared state, and the outer class also carries the members of ErrorMsgBase.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
                public class BatchOfferProductQueryModel: ErrorMsgBase
        {
                                    /// <summary>
                                    /// Entry point to the payload: if the reply lacks this key the
                                    /// property stays null, and every deeper access must check for
                                    /// that first.
                                    /// </summary>
                                    [JsonProperty("aliexpress_offer_product_query_response")]
                public Aliexpress_Offer_Product_Query_Response aliexpress_offer_product_query_response{get;set;}
        /// <summary>
        /// Holder needed only because the reply nests result inside a named response object; it
        /// adds no data of its own.
        /// </summary>
        public class Aliexpress_Offer_Product_Query_Response
                {
                                    [JsonProperty("result")]
                public Result result{get;set;}
                
        }
        /// <summary>
        /// Flat product record. It is nested in BatchOfferProductQueryModel, so its name does not
        /// clash with the Result types of the other models in this namespace. Keys missing from the
        /// JSON leave numbers at 0, flags at false and objects or strings at null, so a 0 here
        /// cannot be told apart from an absent value.
        /// </summary>
        public class Result
                {
                                    [JsonProperty("add_unit")]
                public long add_unit{get;set;}
                                    /// <summary>
                                    /// Kept as a string here, while the EU responsible-person list
                                    /// model types the same key as long, so moving values between
                                    /// the two needs a conversion.
                                    /// </summary>
                                    [JsonProperty("msr_eu_id")]
                public string msr_eu_id{get;set;}
                                    /// <summary>
                                    /// Weights and prices in this class are strings, so the text is
                                    /// kept exactly as the service sent it and any numeric parsing,
                                    /// with its culture and rounding choices, is left to the
                                    /// caller.
                                    /// </summary>
                                    [JsonProperty("add_weight")]
                public string add_weight{get;set;}
                                    /// <summary>
                                    /// Videos sit two wrappers deep: aeop_a_e_multimedia, then
                                    /// aeop_a_e_videos, then the aeop_ae_video array.
                                    /// </summary>
                                    [JsonProperty("aeop_a_e_multimedia")]
                public Aeop_A_E_Multimedia aeop_a_e_multimedia{get;set;}
                                    /// <summary>
                                    /// Attribute list wrapper; the attributes themselves are in
                                    /// aeop_ae_product_propertys.aeop_ae_product_property.
                                    /// </summary>
                                    [JsonProperty("aeop_ae_product_propertys")]
                public Aeop_Ae_Product_Propertys aeop_ae_product_propertys{get;set;}
                                    /// <summary>
                                    /// SKU wrapper; each SKU, with its own price, stock and
                                    /// property combination, is an element of
                                    /// aeop_ae_product_s_k_us.aeop_ae_product_sku.
                                    /// </summary>
                                    [JsonProperty("aeop_ae_product_s_k_us")]
                public Aeop_Ae_Product_S_K_Us aeop_ae_product_s_k_us{get;set;}
                                    [JsonProperty("base_unit")]
                public long base_unit{get;set;}
                                    [JsonProperty("bulk_discount")]
                public long bulk_discount{get;set;}
                                    [JsonProperty("bulk_order")]
                public long bulk_order{get;set;}
                                    [JsonProperty("category_id")]
                public long category_id{get;set;}
                                    [JsonProperty("currency_code")]
                public string currency_code{get;set;}
                                    [JsonProperty("delivery_time")]
                public long delivery_time{get;set;}
                                    [JsonProperty("freight_template_id")]
                public long freight_template_id{get;set;}
                                    [JsonProperty("gross_weight")]
                public string gross_weight{get;set;}
                                    [JsonProperty("group_id")]
                public long group_id{get;set;}
                                    /// <summary>
                                    /// Unlike group_id, which is a single number, this holds an
                                    /// array under the key number, reached as group_ids.number.
                                    /// </summary>
                                    [JsonProperty("group_ids")]
                public Group_Ids group_ids{get;set;}
                                    /// <summary>
                                    /// One string, not an array; if it lists several images,
                                    /// splitting it is up to the caller.
                                    /// </summary>
                                    [JsonProperty("image_u_r_ls")]
                public string image_u_r_ls{get;set;}
                                    [JsonProperty("is_pack_sell")]
                public bool is_pack_sell{get;set;}
                                    [JsonProperty("keyword")]
                public string keyword{get;set;}
                                    [JsonProperty("lot_num")]
                public long lot_num{get;set;}
                                    [JsonProperty("package_height")]
                public long package_height{get;set;}
                                    [JsonProperty("package_length")]
                public long package_length{get;set;}
                                    [JsonProperty("package_width")]
                public long package_width{get;set;}
                                    [JsonProperty("product_id")]
                public long product_id{get;set;}
                                    [JsonProperty("product_price")]
                public string product_price{get;set;}
                                    [JsonProperty("product_status_type")]
                public string product_status_type{get;set;}
                                    [JsonProperty("product_unit")]
                public long product_unit{get;set;}
                                    [JsonProperty("promise_template_id")]
                public long promise_template_id{get;set;}
                                    [JsonProperty("reduce_strategy")]
                public string reduce_strategy{get;set;}
                                    [JsonProperty("sizechart_id")]
                public long sizechart_id{get;set;}
                                    [JsonProperty("ws_display")]
                public string ws_display{get;set;}
                                    /// <summary>
                                    /// Date-like values in this class, such as this one, gmt_create
                                    /// and gmt_modified, stay strings; no parsing or time zone
                                    /// handling happens here.
                                    /// </summary>
                                    [JsonProperty("ws_offline_date")]
                public string ws_offline_date{get;set;}
                                    [JsonProperty("ws_valid_num")]
                public long ws_valid_num{get;set;}
                                    /// <summary>
                                    /// A single object with a data string and a type string; the
                                    /// model does not interpret configuration_data, so its format
                                    /// is handled by whoever reads it.
                                    /// </summary>
                                    [JsonProperty("aeop_national_quote_configuration")]
                public Aeop_National_Quote_Configuration aeop_national_quote_configuration{get;set;}
                                    [JsonProperty("package_type")]
                public bool package_type{get;set;}
                                    [JsonProperty("gmt_modified")]
                public string gmt_modified{get;set;}
                                    [JsonProperty("gmt_create")]
                public string gmt_create{get;set;}
                                    /// <summary>
                                    /// Per-locale titles: each Subject pairs a value with its
                                    /// locale, reached via subject_list.subject.
                                    /// </summary>
                                    [JsonProperty("subject_list")]
                public Subject_List subject_list{get;set;}
                                    [JsonProperty("locale")]
                public string locale{get;set;}
                                    /// <summary>
                                    /// Per-locale descriptions, each Detail_Source holding a web
                                    /// and a mobile variant for one locale.
                                    /// </summary>
                                    [JsonProperty("detail_source_list")]
                public Detail_Source_List detail_source_list{get;set;}
                                    /// <summary>
                                    /// Marketing images, each with a url and a numeric image_type,
                                    /// reached via market_images.market_image.
                                    /// </summary>
                                    [JsonProperty("market_images")]
                public Market_Images market_images{get;set;}
                
        }
        /// <summary>
        /// Holder between the product and its videos; its only member is the videos wrapper.
        /// </summary>
        public class Aeop_A_E_Multimedia
                {
                                    [JsonProperty("aeop_a_e_videos")]
                public Aeop_A_E_Videos aeop_a_e_videos{get;set;}
                
        }
        /// <summary>
        /// 商品视频信息
        /// </summary>
        public class Aeop_A_E_Videos
                {
                                    /// <summary>
                                    /// Array of video entries; null when the key is absent, and an
                                    /// empty array when the reply sends an empty list.
                                    /// </summary>
                                    [JsonProperty("aeop_ae_video")]
                public Aeop_Ae_Video[] aeop_ae_video{get;set;}
                
        }
        /// <summary>
        /// AeopAEVideo对象
        /// </summary>
        public class Aeop_Ae_Video
                {
                                    [JsonProperty("media_id")]
                public long media_id{get;set;}
                                    [JsonProperty("media_type")]
                public string media_type{get;set;}
                                    [JsonProperty("poster_url")]
                public string poster_url{get;set;}
                
        }
        /// <summary>
        /// Wrapper for the product's attributes; it mirrors a JSON object whose only key holds the
        /// array.
        /// </summary>
        public class Aeop_Ae_Product_Propertys
                {
                                    [JsonProperty("aeop_ae_product_property")]
                public Aeop_Ae_Product_Property[] aeop_ae_product_property{get;set;}
                
        }
        /// <summary>
        /// 属性
        /// </summary>
        public class Aeop_Ae_Product_Property
                {
                                    /// <summary>
                                    /// Each attribute pairs a numeric name id with a numeric value
                                    /// id and keeps the name, value, start, end and unit as text,
                                    /// so a missing id reads as 0 while a missing text reads as
                                    /// null.
                                    /// </summary>
                                    [JsonProperty("attr_name")]
                public string attr_name{get;set;}
                                    [JsonProperty("attr_name_id")]
                public long attr_name_id{get;set;}
                                    [JsonProperty("attr_value")]
                public string attr_value{get;set;}
                                    [JsonProperty("attr_value_end")]
                public string attr_value_end{get;set;}
                                    [JsonProperty("attr_value_start")]
                public string attr_value_start{get;set;}
                                    [JsonProperty("attr_value_unit")]
                public string attr_value_unit{get;set;}
                                    [JsonProperty("attr_value_id")]
                public long attr_value_id{get;set;}
                
        }
        /// <summary>
        /// If the reply omits the outer key this object is null; if it omits the inner key the SKU
        /// array is null.
        /// </summary>
        public class Aeop_Ae_Product_S_K_Us
                {
                                    [JsonProperty("aeop_ae_product_sku")]
                public Aeop_Ae_Product_Sku[] aeop_ae_product_sku{get;set;}
                
        }
        /// <summary>
        /// 属性组合
        /// </summary>
        public class Aeop_Ae_Product_Sku
                {
                                    /// <summary>
                                    /// The SKU's property combination, one more wrapper down:
                                    /// aeop_s_k_u_property_list.aeop_sku_property.
                                    /// </summary>
                                    [JsonProperty("aeop_s_k_u_property_list")]
                public Aeop_S_K_U_Property_List aeop_s_k_u_property_list{get;set;}
                                    [JsonProperty("currency_code")]
                public string currency_code{get;set;}
                                    /// <summary>
                                    /// The SKU id is a string here, although most other ids in this
                                    /// model are long.
                                    /// </summary>
                                    [JsonProperty("id")]
                public string id{get;set;}
                                    /// <summary>
                                    /// ipm_sku_stock is a count (long) while sku_stock below is a
                                    /// bool, so the two keys carry different kinds of value.
                                    /// </summary>
                                    [JsonProperty("ipm_sku_stock")]
                public long ipm_sku_stock{get;set;}
                                    [JsonProperty("sku_code")]
                public string sku_code{get;set;}
                                    /// <summary>
                                    /// Price kept as text, alongside currency_code and
                                    /// sku_discount_price; no numeric conversion is done.
                                    /// </summary>
                                    [JsonProperty("sku_price")]
                public string sku_price{get;set;}
                                    [JsonProperty("sku_stock")]
                public bool sku_stock{get;set;}
                                    [JsonProperty("barcode")]
                public string barcode{get;set;}
                                    /// <summary>
                                    /// Per-country discount prices for this SKU: each entry pairs a
                                    /// discount_price string with a shipto_country string.
                                    /// </summary>
                                    [JsonProperty("aeop_s_k_u_national_discount_price_list")]
                public Aeop_S_K_U_National_Discount_Price_List aeop_s_k_u_national_discount_price_list{get;set;}
                                    [JsonProperty("sku_discount_price")]
                public string sku_discount_price{get;set;}
                
        }
        /// <summary>
        /// Wrapper for one SKU's property values; its single array holds the properties that make
        /// up the combination.
        /// </summary>
        public class Aeop_S_K_U_Property_List
                {
                                    [JsonProperty("aeop_sku_property")]
                public Aeop_Sku_Property[] aeop_sku_property{get;set;}
                
        }
        /// <summary>
        /// 单个组合的SKU属性
        /// </summary>
        public class Aeop_Sku_Property
                {
                                    /// <summary>
                                    /// Each property links sku_property_id to property_value_id;
                                    /// the text name and sku_image stay null when the reply omits
                                    /// them.
                                    /// </summary>
                                    [JsonProperty("property_value_definition_name")]
                public string property_value_definition_name{get;set;}
                                    [JsonProperty("sku_image")]
                public string sku_image{get;set;}
                                    [JsonProperty("sku_property_id")]
                public long sku_property_id{get;set;}
                                    [JsonProperty("property_value_id")]
                public long property_value_id{get;set;}
                
        }
        /// <summary>
        /// Wrapper for the per-country discount entries of one SKU.
        /// </summary>
        public class Aeop_S_K_U_National_Discount_Price_List
                {
                                    [JsonProperty("aeop_sku_national_discount_price")]
                public Aeop_Sku_National_Discount_Price[] aeop_sku_national_discount_price{get;set;}
                
        }
        /// <summary>
        /// AeopSkuNationalDiscountPrice对象
        /// </summary>
        public class Aeop_Sku_National_Discount_Price
                {
                                    /// <summary>
                                    /// Both fields are strings, so the price text and the country
                                    /// value are passed through as sent.
                                    /// </summary>
                                    [JsonProperty("discount_price")]
                public string discount_price{get;set;}
                                    [JsonProperty("shipto_country")]
                public string shipto_country{get;set;}
                
        }
        /// <summary>
        /// Wraps an array of group ids under the JSON key number, which is why the property is
        /// named number.
        /// </summary>
        public class Group_Ids
                {
                                    [JsonProperty("number")]
                public long[] number{get;set;}
                
        }
        /// <summary>
        /// Two strings only; nothing here checks that configuration_type matches the shape of
        /// configuration_data.
        /// </summary>
        public class Aeop_National_Quote_Configuration
                {
                                    [JsonProperty("configuration_data")]
                public string configuration_data{get;set;}
                                    [JsonProperty("configuration_type")]
                public string configuration_type{get;set;}
                
        }
        /// <summary>
        /// Wrapper whose array holds the localized titles.
        /// </summary>
        public class Subject_List
                {
                                    [JsonProperty("subject")]
                public Subject[] subject{get;set;}
                
        }
        /// <summary>
        /// SubjectDTO对象
        /// </summary>
        public class Subject
                {
                                    /// <summary>
                                    /// value is the text and locale tells which locale it is for;
                                    /// both are plain strings.
                                    /// </summary>
                                    [JsonProperty("value")]
                public string value{get;set;}
                                    [JsonProperty("locale")]
                public string locale{get;set;}
                
        }
        /// <summary>
        /// Wrapper whose array holds the localized description entries.
        /// </summary>
        public class Detail_Source_List
                {
                                    [JsonProperty("detail_source")]
                public Detail_Source[] detail_source{get;set;}
                
        }
        /// <summary>
        /// 商品属性
        /// </summary>
        public class Detail_Source
                {
                                    /// <summary>
                                    /// locale selects the entry; web_detail and mobile_detail are
                                    /// kept as raw strings, and whatever content they hold is not
                                    /// parsed here.
                                    /// </summary>
                                    [JsonProperty("locale")]
                public string locale{get;set;}
                                    [JsonProperty("web_detail")]
                public string web_detail{get;set;}
                                    [JsonProperty("mobile_detail")]
                public string mobile_detail{get;set;}
                
        }
        /// <summary>
        /// Wrapper for the marketing image array.
        /// </summary>
        public class Market_Images
                {
                                    [JsonProperty("market_image")]
                public Market_Image[] market_image{get;set;}
                
        }
        /// <summary>
        /// 图片URL
        /// </summary>
        public class Market_Image
                {
                                    /// <summary>
                                    /// url is text; image_type is a number whose meaning the model
                                    /// does not define, and it reads 0 when absent.
                                    /// </summary>
                                    [JsonProperty("url")]
                public string url{get;set;}
                                    [JsonProperty("image_type")]
                public long image_type{get;set;}
                
        }
        
    }
}
