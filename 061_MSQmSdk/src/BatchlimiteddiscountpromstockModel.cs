namespace MS.Qm.Sdk
{
    /// <summary>
    /// Result of a batch discount stock change. The same shape is nested under result.
    /// </summary>
    public  class BatchlimiteddiscountpromstockModel : ErrorMsgBase
    {
     
		/// <summary>
		///result
		/// </summary>
		public Result result { get; set; }

		
		/// <summary>
		/// result reads false when missing. Check error_msg for the reason.
		/// </summary>
		public class Result
		{
			/// <summary>
			///result
			/// </summary>
			public bool result { get; set; }
			/// <summary>
			///error_code
			/// </summary>
			public long error_code { get; set; }
			/// <summary>
			///error_msg
			/// </summary>
			public string error_msg { get; set; }
		}
    }
}
