/*
 * Holds a paged logistics-order query reply: the outer property wraps a response, whose result
 * carries paging numbers, a success flag, error fields and a wrapped array of order details. Each
 * detail links a logistics order to a trade order and reaches its fees and services through
 * further wrapper classes, so reading a fee amount takes several null-checked hops.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class BatchQuerylogisticsorderdetailModel: ErrorMsgBase
	{
			
	    public class Aliexpress_Logistics_Querylogisticsorderdetail_Response
	    {
	    	public Result result {get;set;}
	    	public string request_id {get;set;}
	    }
	    /// <summary>
	    /// current_page and total_page are stored as received; nothing here checks that
	    /// current_page stays within total_page.
	    /// </summary>
	    public class Result
	    {
	    	public long current_page {get;set;}
	    	public Result_List result_list {get;set;}
	    	public bool success {get;set;}
	    	public long total_page {get;set;}
	    	public string error_code {get;set;}
	    	public string error_desc {get;set;}
	    }
	    public class Result_List
	    {
	    	public Aeop_Logistics_Order_Detail_Dto[] aeop_logistics_order_detail_dto {get;set;}
	    }
	    public class Aeop_Logistics_Order_Detail_Dto
	    {
	    	public string channel_code {get;set;}
	    	public string gmt_create {get;set;}
	    	public string international_logistics_num {get;set;}
	    	public string international_logistics_type {get;set;}
	    	public long logistics_order_id {get;set;}
	    	public Logistics_Fee logistics_fee {get;set;}
	    	public logistics_Fee_List logistics_fee_list {get;set;}
	    	public Logistics_Service_List logistics_service_list {get;set;}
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
	    public class logistics_Fee_List
	    {
	    	public Money[] money {get;set;}
	    }
	    public class Logistics_Service_List
	    {
	    	public Logistics_Service_Dto[] logistics_service_dto {get;set;}
	    }
	    public class Logistics_Service_Dto
	    {
	    	public string code {get;set;}
	    	public string resource_code {get;set;}
	    }
	    /// <summary>
	    /// Money keeps cent as a string, while Logistics_Fee keeps it as a long, so code comparing
	    /// the two has to convert one side.
	    /// </summary>
	    public class Money
	    {
	    	public string amount {get;set;}
	    	public string cent {get;set;}
	    	public string currency_code {get;set;}
	    }

		public Aliexpress_Logistics_Querylogisticsorderdetail_Response aliexpress_logistics_querylogisticsorderdetail_response { get; set; }
	}
}
