	/*
	 * Describes a multilingual product edit result: success, product_id, int modify_count and
	 * error code and message, plus error_details whose product_ids is a single object holding an
	 * array of long numbers.
	 */
	using Newtonsoft.Json;
	
	namespace MS.Qm.Sdk
	{ 
		/// <summary>
		///ProductsPostproductEditmultilanguageproductResponse.
	    /// </summary>
		public class PostproductEditmultilanguageproductModel : ErrorMsgBase
		{				
		public Result result{ get; set; }
	
	public class Result
	{

		 public Error_Details[] error_details{ get; set; }

		 public int modify_count{ get; set; }

		 public long product_id{ get; set; }

		 public bool success{ get; set; }

		 public int error_code{ get; set; }

		 public string error_message{ get; set; }

}
public class Error_Details 
{

		 public string error_code{ get; set; }

		 /// <summary>
		 /// A single object here, not an array, with its ids collected inside number.
		 /// </summary>
		 public Product_Ids product_ids{ get; set; }

	}
	public class Product_Ids
	{

		 /// <summary>
		 /// A long array, so one error entry can list several product ids, e.g. two failing
		 /// products give two elements.
		 /// </summary>
		 public long[] number{ get; set; }

	}
	}
}
