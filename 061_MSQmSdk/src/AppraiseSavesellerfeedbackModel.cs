namespace MS.Qm.Sdk
{
    /// <summary>
    /// Seller feedback result. is_success reads false and sub_error_code reads 0 when their keys
    /// are absent.
    /// </summary>
    public  class AppraiseSavesellerfeedbackModel : ErrorMsgBase
    {
		/// <summary>
		///error_message
		/// </summary>
		public string error_message { get; set; }
		/// <summary>
		///sub_error_code
		/// </summary>
		public long sub_error_code { get; set; }
		/// <summary>
		///is_success
		/// </summary>
		public bool is_success { get; set; }

        	
    }
}
