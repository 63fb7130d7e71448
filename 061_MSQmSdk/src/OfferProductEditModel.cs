/*
 * Holds the product_id returned by a product edit call inside result.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPosteditproductResponse.
	/// </summary>
	public class OfferProductEditModel : ErrorMsgBase
	{				
		public Result result{ get; set; }
	public class Result
	{
		 public long product_id{ get; set; }

	}
	}
}
