/*
 * Holds an insurance estimate reply whose single result property carries result text, a success
 * flag, a retry flag and error objects.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class LogisticsValueaddedInsuranceEstimateModel: ErrorMsgBase
	{
			
	    /// <summary>
	    /// retry appears both here and on Error_Info; the two are independent properties and
	    /// nothing keeps them equal.
	    /// </summary>
	    public class Result
	    {
	    	public string result {get;set;}
	    	public Error_Info_Details error_info_details {get;set;}
	    	public Error_Info error_info {get;set;}
	    	public bool retry {get;set;}
	    	public bool is_success {get;set;}
	    }
	    public class Error_Info_Details
	    {
	    	public string[] json {get;set;}
	    }
	    public class Error_Info
	    {
	    	public bool retry {get;set;}
	    	public string internal_error_msg {get;set;}
	    	public string internal_error_code {get;set;}
	    	public string error_msg {get;set;}
	    	public string error_code {get;set;}
	    }
	
		public Result result { get; set; }
	}
}
