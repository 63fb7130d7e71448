/*
 * Describes a multi-SKU stock edit result: success and modify_count give the outcome, and
 * error_details groups failures by error_code, each listing the product_ids entries it affected.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPosteditmutilpleskustocksResponse.
	/// </summary>
	public class EditmutilpleskustocksModel : ErrorMsgBase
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
		 /// Declared as a string here; nested types are scoped to their outer model, so the
		 /// same-named Product_Ids in other models is a separate type.
		 /// </summary>
		 public string number{ get; set; }

	}
	}
}
