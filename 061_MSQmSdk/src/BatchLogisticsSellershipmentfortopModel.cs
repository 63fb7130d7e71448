/*
 * Holds the outcome of a seller shipment call: an error code, an error description, a success flag
 * that reads false when unset, and a request id.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class BatchLogisticsSellershipmentfortopModel: ErrorMsgBase
	{
			
	    public class Aliexpress_Logistics_Sellershipmentfortop_Response
	    {
	    	public string result_error_code {get;set;}
	    	public string result_error_desc {get;set;}
	    	public bool result_success {get;set;}
	    	public string request_id {get;set;}
	    }
	
		public Aliexpress_Logistics_Sellershipmentfortop_Response aliexpress_logistics_sellershipmentfortop_response { get; set; }
	}
}
