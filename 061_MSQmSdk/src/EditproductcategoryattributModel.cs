/*
 * Describes the result of a category/attribute edit: the edited product_id, modify_count, success,
 * an error code and message, and error_details that group affected product ids under each
 * error_code.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPosteditproductcategoryattributResponse.
	/// </summary>
	public class EditproductcategoryattributModel : ErrorMsgBase
	{				
		public Result result{ get; set; }
	public class Result
	{

		/// <summary>
		///error_details
		/// </summary>
		 public Error_Details[] error_details{ get; set; }

		/// <summary>
		///modify_count
		/// </summary>
		 public long modify_count{ get; set; }

		/// <summary>
		///更新成功的productId
		/// </summary>
		 public long product_id{ get; set; }

		/// <summary>
		///一键铺货是否成功
		/// </summary>
		 public bool success{ get; set; }
		 
		 /// <summary>
		 /// A long value type, so an absent key deserializes to 0 and cannot be told apart from an
		 /// explicit zero code.
		 /// </summary>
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
		 /// Declared long, so Newtonsoft.Json needs an integer or a numeric string here; any other
		 /// token makes deserialization throw.
		 /// </summary>
		 public long number{ get; set; }

	}
	}
}
