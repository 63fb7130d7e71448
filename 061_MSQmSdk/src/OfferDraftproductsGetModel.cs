/*
 * Describes one page of draft products: Result gives current_page, total_page and product_count,
 * plus an array of display rows, each with its product id, subject, min and max price, images,
 * currency, freight template, coupon dates and timestamps.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsFindaeproductlistbyqureyResponse.
	/// </summary>
	public class OfferDraftproductsGetModel : ErrorMsgBase
	{				
		public Result result{ get; set; }
	public class Result
	{

		/// <summary>
		///aeop_a_e_product_display_d_t_o_list
		/// </summary>
		 public Aeop_A_E_Product_Display_D_T_O_List[] aeop_a_e_product_display_d_t_o_list{ get; set; }

		/// <summary>
		///current_page
		/// </summary>
		 public long current_page{ get; set; }

		/// <summary>
		///product_count
		/// </summary>
		 public long product_count{ get; set; }

		/// <summary>
		///total_page
		/// </summary>
		 public long total_page{ get; set; }
		
		}
		public class Aeop_A_E_Product_Display_D_T_O_List
		{
		 public string coupon_end_date{ get; set; }

		 public string coupon_start_date{ get; set; }

		 public string currency_code{ get; set; }

		 public long freight_template_id{ get; set; }

		 public string gmt_create{ get; set; }

		 public string gmt_modified{ get; set; }

		 public string image_u_r_ls{ get; set; }

		 public string owner_member_id{ get; set; }

		 public long owner_member_seq{ get; set; }

		 public long product_id{ get; set; }

		 /// <summary>
		 /// Min and max prices are strings, kept exactly as sent; a product with a single SKU price
		 /// may have equal values.
		 /// </summary>
		 public string product_max_price{ get; set; }

		 public string product_min_price{ get; set; }

		 public string src{ get; set; }

		 public string subject{ get; set; }
		 /// <summary>
		 /// src_detail_url binds to its own key and is null when the response leaves it out.
		 /// </summary>
		 public string src_detail_url{ get; set; }

	}
	}
}
