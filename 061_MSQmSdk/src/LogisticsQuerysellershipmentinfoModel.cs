/*
 * Holds shipment info for one trade order: an array of sub-order entries, each with its own error
 * fields and an array of shipments, plus error fields and a success flag for the whole reply.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class LogisticsQuerysellershipmentinfoModel: ErrorMsgBase
	{
			
	    public class Sub_Trade_Order_List
	    {
	    	public string error_code {get;set;}
	    	public string send_type {get;set;}
	    	public string error_msg {get;set;}
	    	/// <summary>
	    	/// A long that defaults to 0 when unset.
	    	/// </summary>
	    	public long sub_trade_order_index {get;set;}
	    	public Shipment_List[] shipment_list {get;set;}
	    }
	    public class Shipment_List
	    {
	    	public string logistics_no {get;set;}
	    	public string tracking_web_site {get;set;}
	    	public string error_code {get;set;}
	    	public string error_msg {get;set;}
	    	public string service_name {get;set;}
	    }
	
		public Sub_Trade_Order_List[] sub_trade_order_list { get; set; }
		public long trade_order_id { get; set; }
		public string result_error_code { get; set; }
		public string error_msg { get; set; }
		public bool result_success { get; set; }
	}
}
