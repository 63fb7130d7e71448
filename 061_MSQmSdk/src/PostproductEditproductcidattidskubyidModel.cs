/*
 * Describes the result of editing a product's category, attributes and SKUs by id: success,
 * modify_count, product_id, a long error_code and message, and error_details grouping long product
 * ids by string error code.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPosteditproductcidattidskubyidResponse.
	/// </summary>
	public class PostproductEditproductcidattidskubyidModel : ErrorMsgBase
	{				
		public Result result{ get; set; }
	public class Result
	{

		 public Error_Details[] error_details{ get; set; }

		 public long modify_count{ get; set; }

		 public long product_id{ get; set; }

		 public bool success{ get; set; }

		 public long error_code{ get; set; }

		 public string error_message{ get; set; }

	}
	public class Error_Details
	{

		 public string error_code{ get; set; }

		 public Product_Ids[] product_ids{ get; set; }

	}
	public class Product_Ids
	{

		 /// <summary>
		 /// Each Product_Ids entry holds one long id, so several affected products appear as
		 /// several entries in the array.
		 /// </summary>
		 public long number{ get; set; }

	}
	}
}
