using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsGroupCreateproductgroupResponse.
	/// </summary>
	public class CreateproductgroupModel : ErrorMsgBase
	{				
		/// <summary>
		/// Result carries success, error_code, error_message, time_stamp and target for a
		/// product-group creation call; error_code reads 0 when the key is absent.
		/// </summary>
		public Result result{ get; set; }
	public class Result
	{

		 public string error_message{ get; set; }

		 public string time_stamp{ get; set; }
        public string target { get; set; }

		 public long error_code{ get; set; }

		 public bool success{ get; set; }

	}
	}
}
