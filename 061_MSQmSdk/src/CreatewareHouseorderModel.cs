/*
 * Holds the reply to a warehouse order creation: a nested result with ids, tracking number and a
 * long error_code, plus an outer success flag separate from result.success.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class CreatewareHouseorderModel: ErrorMsgBase
	{
	
	    public class Result
	    {
	    	public long error_code {get;set;}
	    	public string error_desc {get;set;}
	    	public string intl_tracking_no {get;set;}
	    	public long out_order_id {get;set;}
	    	public bool success {get;set;}
	    	public string trade_order_from {get;set;}
	    	public long trade_order_id {get;set;}
	    	public long warehouse_order_id {get;set;}
	    }
		public Result result { get; set; }
		public bool result_success { get; set; }
	}
}
