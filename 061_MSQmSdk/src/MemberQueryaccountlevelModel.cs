/*
 * Holds an account level lookup reply as one nested result with error code, error message, level
 * string and success flag.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class MemberQueryaccountlevelModel: ErrorMsgBase
	{
	
	    public class Result
	    {
	    	public string error_code {get;set;}
	    	public string error_msg {get;set;}
	    	public string level {get;set;}
	    	public bool is_success {get;set;}
	    }
		public Result result { get; set; }
	}
}
