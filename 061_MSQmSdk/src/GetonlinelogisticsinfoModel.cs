/*
 * Holds a paged list of online logistics records, with request id, error code, error description
 * and a success flag at the top level.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class GetonlinelogisticsinfoModel: ErrorMsgBase
	{
			
	    /// <summary>
	    /// Result_List describes a single record; the list itself is the result_list array property
	    /// of the outer model. order_id and online_logistics_id are longs defaulting to 0.
	    /// </summary>
	    public class Result_List
	    {
	    	public string channel_code {get;set;}
	    	public string international_logistics_type {get;set;}
	    	public string internationallogistics_id {get;set;}
	    	public Logistics_Fee logistics_fee {get;set;}
	    	public string logistics_status {get;set;}
	    	public string lp_number {get;set;}
	    	public long online_logistics_id {get;set;}
	    	public long order_id {get;set;}
	    	public string china_logistics_type {get;set;}
	    }
	    public class Logistics_Fee
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public string currency_code {get;set;}
	    }
	
		public long current_page { get; set; }
		public Result_List[] result_list { get; set; }
		public long total_page { get; set; }
		public string request_id { get; set; }
		public string error_code { get; set; }
		public string error_desc { get; set; }
		public bool is_success { get; set; }
	}
}
