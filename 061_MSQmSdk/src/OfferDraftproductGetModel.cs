/*
 * Describes one draft product in full: Result holds the product's pricing, packaging, category,
 * template ids, keywords, detail text and timestamps, plus nested multimedia videos, attribute
 * properties, SKUs with their property lists and per-country discount prices, and a national quote
 * configuration. Every nested type is scoped to this model.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPosteditaeproductResponse.
	/// </summary>
	public class OfferDraftproductGetModel : ErrorMsgBase
	{				
		public Result result{ get; set; }
	public class Result
	{

		 public long add_unit{ get; set; }

		 /// <summary>
		 /// Weights and prices such as add_weight, gross_weight and product_price are strings, so
		 /// they keep the response text as-is with no numeric conversion here.
		 /// </summary>
		 public string add_weight{ get; set; }

		 public Aeop_A_E_Multimedia aeop_a_e_multimedia{ get; set; }

		 public Aeop_Ae_Product_Propertys[] aeop_ae_product_propertys{ get; set; }

		 public Aeop_Ae_Product_S_K_Us[] aeop_ae_product_s_k_us{ get; set; }

		 public long base_unit{ get; set; }

		 public long bulk_discount{ get; set; }

		 public long bulk_order{ get; set; }

		 public long category_id{ get; set; }

		 public string coupon_end_date{ get; set; }

		 public string coupon_start_date{ get; set; }

		 public string currency_code{ get; set; }

		 public long delivery_time{ get; set; }

		 public string detail{ get; set; }

		 public long freight_template_id{ get; set; }

		 public string gross_weight{ get; set; }

		 /// <summary>
		 /// image_u_r_ls is a single string, not an array; any splitting into separate images
		 /// happens outside this type.
		 /// </summary>
		 public string image_u_r_ls{ get; set; }

		 public bool is_image_dynamic{ get; set; }

		 public bool is_pack_sell{ get; set; }

		 public string keyword{ get; set; }

		 public long lot_num{ get; set; }

		 public string mobile_detail{ get; set; }

		 /// <summary>
		 /// owner_member_id is a string while owner_member_seq is a long; they bind to separate
		 /// keys and are not derived from each other.
		 /// </summary>
		 public string owner_member_id{ get; set; }

		 public long owner_member_seq{ get; set; }

		 /// <summary>
		 /// Package dimensions are longs, so an absent key yields 0 rather than null; callers
		 /// cannot tell a missing size from a zero size.
		 /// </summary>
		 public long package_height{ get; set; }

		 public long package_length{ get; set; }

		 public long package_width{ get; set; }

		 public long product_id{ get; set; }

		 public string product_more_keywords1{ get; set; }

		 public string product_more_keywords2{ get; set; }

		 public string product_price{ get; set; }

		 public string product_status_type{ get; set; }

		 public long product_unit{ get; set; }

		 public long promise_template_id{ get; set; }

		 public string reduce_strategy{ get; set; }

		 public long sizechart_id{ get; set; }

		 public string src{ get; set; }

		 public string subject{ get; set; }

		 public string summary{ get; set; }

		 public long ws_valid_num{ get; set; }
        /// <summary>
        /// Holds a single configuration object whose configuration_data is kept as a raw string,
        /// typed by configuration_type.
        /// </summary>
        public Aeop_National_Quote_Configuration aeop_national_quote_configuration { get; set; }

		 /// <summary>
		 /// package_type is a bool here, so the JSON token must be true or false (or a value
		 /// Newtonsoft.Json can convert to one).
		 /// </summary>
		 public bool package_type{ get; set; }

		 public string gmt_modified{ get; set; }

		 public string gmt_create{ get; set; }
        public string src_detail_url { get; set; }
	}
	public class Aeop_A_E_Multimedia
	{
		public Aeop_A_E_Videos[] aeop_a_e_videos { get; set; }
	}
	public class Aeop_A_E_Videos
	{

		 public long ali_member_id{ get; set; }

		 public long media_id{ get; set; }

		 public string media_status{ get; set; }

		 public string media_type{ get; set; }

		 public string poster_url{ get; set; }

	}
	public class Aeop_Ae_Product_Propertys
	{

		 public string attr_name{ get; set; }

		 public long attr_name_id{ get; set; }

		 public string attr_value{ get; set; }

		 public string attr_value_end{ get; set; }

		 public string attr_value_start{ get; set; }

		 public string attr_value_unit{ get; set; }

		 public long attr_value_id{ get; set; }

	}
	public class Aeop_Ae_Product_S_K_Us
	{

		 public Aeop_S_K_U_Property_List[] aeop_s_k_u_property_list{ get; set; }

		 public string currency_code{ get; set; }

		 /// <summary>
		 /// The SKU id is a string, unlike product_id, so it is matched as text.
		 /// </summary>
		 public string id{ get; set; }

		 public long ipm_sku_stock{ get; set; }

		 public string sku_code{ get; set; }

		 public string sku_price{ get; set; }

		 /// <summary>
		 /// sku_stock is a bool while ipm_sku_stock holds the numeric stock count; they are
		 /// separate keys.
		 /// </summary>
		 public bool sku_stock{ get; set; }

		 public string barcode{ get; set; }

		 /// <summary>
		 /// One entry per shipto_country, with discount_price kept as a string.
		 /// </summary>
		 public Aeop_S_K_U_National_Discount_Price_List[] aeop_s_k_u_national_discount_price_list{ get; set; }

		 public string sku_discount_price{ get; set; }

	}
	public class Aeop_S_K_U_Property_List
	{

		 public string property_value_definition_name{ get; set; }

		 public string sku_image{ get; set; }

		 public long sku_property_id{ get; set; }

		 public long property_value_id{ get; set; }

	}
	public class Aeop_S_K_U_National_Discount_Price_List
	{
		public string discount_price { get; set; }
		public string shipto_country { get; set; }
	}
	public class Aeop_National_Quote_Configuration
	{
		public string configuration_data { get; set; }
		public string configuration_type { get; set; }
	}
		
	}
}
