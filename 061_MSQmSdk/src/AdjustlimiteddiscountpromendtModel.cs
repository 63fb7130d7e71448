namespace MS.Qm.Sdk
{
    /// <summary>
    /// Result of adjusting a limited-discount promotion. The nested result carries its own error
    /// code apart from the base error fields.
    /// </summary>
    public  class AdjustlimiteddiscountpromendtModel : ErrorMsgBase
    {
       	/// <summary>
		///promotion_result
		/// </summary>
		public Promotion_Result promotion_result { get; set; }

        

		
		/// <summary>
		/// error_code reads 0 when absent, and result reads false.
		/// </summary>
		public class Promotion_Result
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
