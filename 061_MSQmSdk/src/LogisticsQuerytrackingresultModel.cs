/*
 * Holds a tracking query reply: an array of tracking events with dates as raw strings, an official
 * website string, an error description and a success flag.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class LogisticsQuerytrackingresultModel: ErrorMsgBase
	{
			
	    public class Details
	    {
	    	public string event_desc {get;set;}
	    	public string signed_name {get;set;}
	    	public string status {get;set;}
	    	public string address {get;set;}
	    	public string event_date {get;set;}
	    }
	
		public Details[] details { get; set; }
		public string official_website { get; set; }
		public string error_desc { get; set; }
		public bool result_success { get; set; }
	}
}
