/*
 * Describes a single-SKU stock edit result with success, modify_count, product_id, an error code
 * and message, and error_details that group long product ids under each string error_code.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPosteditsingleskustockResponse.
	/// </summary>
	public class EditsingleskustockModel : ErrorMsgBase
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
		 /// <summary>
		 /// A string, unlike the long error_code on Result, so the two codes are compared as text
		 /// and as numbers respectively.
		 /// </summary>
		 public string error_code{ get; set; }
		 public Product_Ids[] product_ids{ get; set; }
		}
		public class Product_Ids
		{

		 public long number{ get; set; }

	}
	}
}
