/*
 * Holds a paged logistics-order query reply in a flatter shape than the batch variant: result
 * holds the paging numbers and the detail array directly, and each detail holds its fee list and
 * service list as plain arrays rather than wrapper objects.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class QuerylogisticsorderdetailModel: ErrorMsgBase
	{
	
	    /// <summary>
	    /// Unlike the batch variant's Result, this one has no error fields.
	    /// </summary>
	    public class Result
	    {
	    	public long current_page {get;set;}
	    	public Result_List[] result_list {get;set;}
	    	public bool success {get;set;}
	    	public long total_page {get;set;}
	    }
	    public class Result_List
	    {
	    	public string channel_code {get;set;}
	    	public string gmt_create {get;set;}
	    	public string international_logistics_num {get;set;}
	    	public string international_logistics_type {get;set;}
	    	public long logistics_order_id {get;set;}
	    	public Logistics_Fee logistics_fee {get;set;}
	    	public Money[] logistics_fee_list {get;set;}
	    	public Logistics_Service_Dto[] logistics_service_list {get;set;}
	    	public string logistics_status {get;set;}
	    	public string out_order_code {get;set;}
	    	public long trade_order_id {get;set;}
	    }
	    public class Logistics_Fee
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public string currency_code {get;set;}
	    }
	    public class Logistics_Service_Dto
	    {
	    	public string code {get;set;}
	    	public string resource_code {get;set;}
	    }
	    /// <summary>
	    /// As in the batch model, Money.cent is a string while Logistics_Fee.cent is a long.
	    /// </summary>
	    public class Money
	    {
	    	public string amount {get;set;}
	    	public string cent {get;set;}
	    	public string currency_code {get;set;}
	    }
	
		public Result result { get; set; }
		public string request_id { get; set; }
	}
}
