/*
 * Wraps a product-status lookup: result holds the product_id, its status string, and error_code,
 * error_message and time_stamp for the call.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///Openservice.findaeProductStatusbyidModel.
	/// </summary>
	public class FindaeProductStatusbyidModel : ErrorMsgBase
	{				
				/// <summary>
		///AliexpressPostproductRedefiningFindaeproductstatusbyidResult
		/// </summary>
				
				public AliexpressPostproductRedefiningFindaeproductstatusbyidResult result{ get; set; }

public class AliexpressPostproductRedefiningFindaeproductstatusbyidResult 
{

		 public string error_message{ get; set; }

		 public string time_stamp{ get; set; }

		 public long product_id{ get; set; }

		 /// <summary>
		 /// Defaults to 0 when absent; status stays null in that case, since strings have no
		 /// value-type default.
		 /// </summary>
		 public long error_code{ get; set; }

		 public string status{ get; set; }

	}
	}
}
