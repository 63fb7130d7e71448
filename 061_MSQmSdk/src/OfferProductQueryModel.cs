	/*
	 * Describes a full product query result: Result holds the product's fields along with nested
	 * qualification entries, multimedia videos, attribute properties, SKUs with property lists, a
	 * national quote configuration, per-locale subjects and detail sources, and market images.
	 * Localized content appears as arrays of locale-tagged objects rather than single strings.
	 */
	using Newtonsoft.Json;
	
	namespace MS.Qm.Sdk
	{ 
		/// <summary>
		///ProductsPostaeproductResponse.
		/// </summary>
		public class OfferProductQueryModel : ErrorMsgBase
		{				
		public Result result{ get; set; }
		/// <summary>
		/// The class name is lowercase and matches the Result property that holds an array of it;
		/// each entry is a key, type and value string triple.
		/// </summary>
		public class aeop_qualification_struct_list
		{
		
		 public string key{ get; set; }
		
		 public string type{ get; set; }
		
		 public string value{ get; set; }
		
		}
		public class Result
		{
		
		 public aeop_qualification_struct_list[] aeop_qualification_struct_list{ get; set; }
		
		 public long add_unit{ get; set; }
		
		 public string msr_eu_id{ get; set; }
		
		 public string add_weight{ get; set; }
		
		 public Aeop_A_E_Multimedia aeop_a_e_multimedia{ get; set; }
		
		 public Aeop_Ae_Product_Property[] aeop_ae_product_propertys{ get; set; }
		
		 public Aeop_Ae_Product_Sku[] aeop_ae_product_s_k_us{ get; set; }
		
		 public long base_unit{ get; set; }
		
		 public long bulk_discount{ get; set; }
		
		 public long bulk_order{ get; set; }
		
		 public long category_id{ get; set; }
		
		 public string currency_code{ get; set; }
		
		 public long delivery_time{ get; set; }
		
		 public long freight_template_id{ get; set; }
		
		 public string gross_weight{ get; set; }
		
		 public long group_id{ get; set; }
		
		 /// <summary>
		 /// group_ids is an array, while group_id is a single long; they bind to separate keys and
		 /// both may be filled.
		 /// </summary>
		 public long[] group_ids{ get; set; }
		
		 public string image_u_r_ls{ get; set; }
		
		 public bool is_pack_sell{ get; set; }
		
		 public string keyword{ get; set; }
		
		 public long lot_num{ get; set; }
		
		 public long package_height{ get; set; }
		
		 public long package_length{ get; set; }
		
		 public long package_width{ get; set; }
		
		 public long product_id{ get; set; }
		
		 public string product_price{ get; set; }
		
		 public string product_status_type{ get; set; }
		
		 public long product_unit{ get; set; }
		
		 public long promise_template_id{ get; set; }
		
		 public string reduce_strategy{ get; set; }
		
		 public long sizechart_id{ get; set; }
		
		 /// <summary>
		 /// ws_display and ws_offline_date are plain strings; no date parsing happens in this type.
		 /// </summary>
		 public string ws_display{ get; set; }
		
		 public string ws_offline_date{ get; set; }
		
		 public long ws_valid_num{ get; set; }
		
		 /// <summary>
		 /// Holds one configuration whose configuration_data stays a raw string and is read
		 /// according to configuration_type.
		 /// </summary>
		 public Aeop_National_Quote_Configuration aeop_national_quote_configuration{ get; set; }
		
		 public bool package_type{ get; set; }
		
		 public string gmt_modified{ get; set; }
		
		 public string gmt_create{ get; set; }
		
		 /// <summary>
		 /// One Subject per locale; for example, two entries tagged with different locales give the
		 /// product two titles.
		 /// </summary>
		 public Subject[] subject_list{ get; set; }
		
		 /// <summary>
		 /// locale sits beside the per-locale lists and binds to its own key.
		 /// </summary>
		 public string locale{ get; set; }
		
		 /// <summary>
		 /// Each Detail_Source pairs a locale with its web and mobile detail text, so a product can
		 /// carry detail content in several languages.
		 /// </summary>
		 public Detail_Source[] detail_source_list{ get; set; }
		
		 /// <summary>
		 /// Each Market_Image has a url and a numeric image_type, taken as sent.
		 /// </summary>
		 public Market_Image[] market_images{ get; set; }
		
		}
		public class Aeop_A_E_Multimedia
		{
		 /// <summary>
		 /// Videos here carry only media_id, media_type and poster_url, a narrower shape than the
		 /// draft model's video type.
		 /// </summary>
		 public Aeop_Ae_Video[] aeop_a_e_videos{ get; set; }
		}
		public class Aeop_Ae_Video
		{

		 public long media_id{ get; set; }

		 public string media_type{ get; set; }

		 public string poster_url{ get; set; }

		}
		public class Aeop_Ae_Product_Property
		{

		 public string attr_name{ get; set; }

		 public long attr_name_id{ get; set; }

		 public string attr_value{ get; set; }

		 public string attr_value_end{ get; set; }

		 public string attr_value_start{ get; set; }

		 public string attr_value_unit{ get; set; }

		 public long attr_value_id{ get; set; }

		}
		public class Aeop_Ae_Product_Sku
		{

		 public Aeop_Sku_Property[] aeop_s_k_u_property_list{ get; set; }

		 public string currency_code{ get; set; }

		 public string id{ get; set; }

		 public long ipm_sku_stock{ get; set; }

		 public string sku_code{ get; set; }

		 public string sku_price{ get; set; }

		 /// <summary>
		 /// sku_stock is a bool and ipm_sku_stock a long count; they come from separate keys.
		 /// </summary>
		 public bool sku_stock{ get; set; }

		 public string barcode{ get; set; }

		 public string sku_discount_price{ get; set; }

		}
		public class Aeop_Sku_Property
		{

		 public string property_value_definition_name{ get; set; }

		 public string sku_image{ get; set; }

		 public long sku_property_id{ get; set; }

		 public long property_value_id{ get; set; }

		 /// <summary>
		 /// image_url_list lets one SKU property value carry several image URLs, in addition to the
		 /// single sku_image.
		 /// </summary>
		 public string[] image_url_list{ get; set; }

		}
		public class Aeop_Sku_National_Discount_Price
		{
		 public string discount_price{ get; set; }
		 public string shipto_country{ get; set; }

		}
		public class Aeop_National_Quote_Configuration
		{
		
		 public string configuration_data{ get; set; }
		
		 public string configuration_type{ get; set; }
		
		}
		public class Subject
		{
		
		 public string value{ get; set; }
		
		 public string locale{ get; set; }
		
		}
		public class Detail_Source
		{
		
		 public string locale{ get; set; }
		
		 public string web_detail{ get; set; }
		
		 public string mobile_detail{ get; set; }
		
		}
		public class Market_Image
		{
		
		 public string url{ get; set; }
		
		 public long image_type{ get; set; }
		
		}
		
	}
}
