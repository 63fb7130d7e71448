using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPostaeproductResponse.
	/// </summary>
	public class OfferProductPostModel : ErrorMsgBase
	{				
				/// <summary>
		///AliexpressProductdraftPostReturn
		/// </summary>
				
		public Result result{ get; set; }
				/// <summary>
		///request_id
		/// </summary>
				
		public string request_id{ get; set; }
	
	public class Result
	{
		 /// <summary>
		 /// Id of the created product.
		 /// </summary>
		 public long product_id{ get; set; }

	}
	}
}
