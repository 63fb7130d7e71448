using System;
using System.Collections.Generic;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Response of a paged order-list query. The outer class has its own error fields, and the page
    /// result carries a separate error_code and success.
    /// </summary>
    public  class TradeFindorderlistquerybyidModel : ErrorMsgBase
    {
		/// <summary>
		///result
		/// </summary>
		public Result result { get; set; }
		/// <summary>
		///Post获取数据唯一标识
		/// </summary>
		public string request_id { get; set; }


		/// <summary>
		/// Paging data. current_page, page_size, total_item and total_page read 0 when absent, so
		/// check success before trusting them.
		/// </summary>
		public class Result
		{
			/// <summary>
			///current_page
			/// </summary>
			public long current_page { get; set; }
			/// <summary>
			///error_code
			/// </summary>
			public string error_code { get; set; }
			/// <summary>
			///error_message
			/// </summary>
			public string error_message { get; set; }
			/// <summary>
			///page_size
			/// </summary>
			public long page_size { get; set; }
			/// <summary>
			///success
			/// </summary>
			public bool success { get; set; }
			/// <summary>
			///order_list
			/// </summary>
			public Target_List[] order_list { get; set; }
			/// <summary>
			///time_stamp
			/// </summary>
			public string time_stamp { get; set; }
			/// <summary>
			///total_item
			/// </summary>
			public long total_item { get; set; }
			/// <summary>
			///total_page
			/// </summary>
			public long total_page { get; set; }
		}
		/// <summary>
		/// Order summary in the list. Some properties are in PascalCase, but binding ignores case,
		/// so leftSendGoodMin matches leftsendgoodmin.
		/// </summary>
		public class Target_List
		{
			/// <summary>
			///biz_type
			/// </summary>
			public string biz_type { get; set; }
			/// <summary>
			///buyer_login_id
			/// </summary>
			public string buyer_login_id { get; set; }
			/// <summary>
			///buyer_signer_fullname
			/// </summary>
			public string buyer_signer_fullname { get; set; }
			/// <summary>
			///end_reason
			/// </summary>
			public string end_reason { get; set; }
			/// <summary>
			///escrow_fee
			/// </summary>
			public Escrow_Fee escrow_fee { get; set; }
			/// <summary>
			///frozen_status
			/// </summary>
			public string frozen_status { get; set; }
			/// <summary>
			///fund_status
			/// </summary>
			public string fund_status { get; set; }
			/// <summary>
			///gmt_create
			/// </summary>
			public string gmt_create { get; set; }
			/// <summary>
			///gmt_pay_time
			/// </summary>
			public string gmt_pay_time { get; set; }
			/// <summary>
			///gmt_send_goods_time
			/// </summary>
			public string gmt_send_goods_time { get; set; }
			/// <summary>
			///gmt_update
			/// </summary>
			public string gmt_update { get; set; }
			/// <summary>
			///has_request_loan
			/// </summary>
			public bool has_request_loan { get; set; }
			/// <summary>
			///issue_status
			/// </summary>
			public string issue_status { get; set; }
			/// <summary>
			///leftSendGoodMin
			/// </summary>
			public long leftSendGoodMin { get; set; }
			/// <summary>
			///leftSendGoodHour
			/// </summary>
			public long leftSendGoodHour { get; set; }
			/// <summary>
			///leftSendGoodDay
			/// </summary>
			public long leftSendGoodDay { get; set; }
			/// <summary>
			///gmtSendGoodsTime
			/// </summary>
			public DateTime gmtSendGoodsTime { get; set; }
			/// <summary>
			///EscrowFeeRate
			/// </summary>
			public long EscrowFeeRate { get; set; }
			/// <summary>
			///logisitcs_escrow_fee_rate
			/// </summary>
			public string logisitcs_escrow_fee_rate { get; set; }
			/// <summary>
			///LogisticsStatus
			/// </summary>
			public string LogisticsStatus { get; set; }
			/// <summary>
			///OrderDetailUrl
			/// </summary>
			public string OrderDetailUrl { get; set; }
			/// <summary>
			///order_id
			/// </summary>
			public long order_id { get; set; }
			/// <summary>
			///order_status
			/// </summary>
			public string order_status { get; set; }
			/// <summary>
			///pay_amount
			/// </summary>
			public Pay_Amount pay_amount { get; set; }
			/// <summary>
			///loan_amount
			/// </summary>
			public Loan_Amount loan_amount { get; set; }
			/// <summary>
			///payment_type
			/// </summary>
			public string payment_type { get; set; }
			/// <summary>
			///phone
			/// </summary>
			public bool phone { get; set; }
			/// <summary>
			///product_list
			/// </summary>
			public Product_List[] product_list { get; set; }
			/// <summary>
			///seller_login_id
			/// </summary>
			public string seller_login_id { get; set; }
			/// <summary>
			///seller_operator_login_id
			/// </summary>
			public string seller_operator_login_id { get; set; }
			/// <summary>
			///seller_signer_fullname
			/// </summary>
			public string seller_signer_fullname { get; set; }
			/// <summary>
			///timeout_left_time
			/// </summary>
			public long timeout_left_time { get; set; }

            /// <summary>
            /// seller_aliid
            /// </summary>
            public long seller_aliid { get; set; }

		    /// <summary>
		    /// seller_operator_aliid
		    /// </summary>
		    public long seller_operator_aliid { get; set; }
		}
		/// <summary>
		/// Amount carried as text plus a currency code, with no cent fields, unlike the detail
		/// model.
		/// </summary>
		public class Escrow_Fee
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		/// <summary>
		/// Separate from the Loan_Amount in the detail model. It has only amount and currency_code.
		/// </summary>
		public class Loan_Amount
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		public class Pay_Amount
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		/// <summary>
		/// Product line in a listed order. The mixed-case names bind by case-insensitive key.
		/// </summary>
		public class Product_List
		{
			/// <summary>
			///afflicate_fee_rate
			/// </summary>
			public string afflicate_fee_rate { get; set; }
			/// <summary>
			///can_submit_issue
			/// </summary>
			public bool can_submit_issue { get; set; }
			/// <summary>
			///BuyerSignerFirstName
			/// </summary>
			public string BuyerSignerFirstName { get; set; }
			/// <summary>
			///BuyerSignerLastName
			/// </summary>
			public string BuyerSignerLastName { get; set; }
			/// <summary>
			///FundStatus
			/// </summary>
			public string FundStatus { get; set; }
			/// <summary>
			///ProductStandard
			/// </summary>
			public string ProductStandard { get; set; }
			/// <summary>
			///SellerSignerFirstName
			/// </summary>
			public string SellerSignerFirstName { get; set; }
			/// <summary>
			///SellerSignerLastName
			/// </summary>
			public string SellerSignerLastName { get; set; }
			/// <summary>
			///IssueMode
			/// </summary>
			public string IssueMode { get; set; }
			/// <summary>
			///child_id
			/// </summary>
			public long child_id { get; set; }
			/// <summary>
			///delivery_time
			/// </summary>
			public string delivery_time { get; set; }
			/// <summary>
			///escrow_fee_rate
			/// </summary>
			public string escrow_fee_rate { get; set; }
			/// <summary>
			///freight_commit_day
			/// </summary>
			public string freight_commit_day { get; set; }
			/// <summary>
			///goods_prepare_time
			/// </summary>
			public long goods_prepare_time { get; set; }
			/// <summary>
			///issue_status
			/// </summary>
			public string issue_status { get; set; }
			/// <summary>
			///logistics_amount
			/// </summary>
			public Logistics_Amount logistics_amount { get; set; }
			/// <summary>
			///logistics_service_name
			/// </summary>
			public string logistics_service_name { get; set; }
			/// <summary>
			///logistics_type
			/// </summary>
			public string logistics_type { get; set; }
			/// <summary>
			///memo
			/// </summary>
			public string memo { get; set; }
			/// <summary>
			///money_back3x
			/// </summary>
			public bool money_back3x { get; set; }
			/// <summary>
			///order_id
			/// </summary>
			public long order_id { get; set; }
			/// <summary>
			///product_count
			/// </summary>
			public long product_count { get; set; }
			/// <summary>
			///product_id
			/// </summary>
			public long product_id { get; set; }
			/// <summary>
			///product_img_url
			/// </summary>
			public string product_img_url { get; set; }
			/// <summary>
			///product_name
			/// </summary>
			public string product_name { get; set; }
			/// <summary>
			///product_snap_url
			/// </summary>
			public string product_snap_url { get; set; }
			/// <summary>
			///product_unit
			/// </summary>
			public string product_unit { get; set; }
			/// <summary>
			///product_unit_price
			/// </summary>
			public Product_Unit_Price product_unit_price { get; set; }
			/// <summary>
			///send_goods_operator
			/// </summary>
			public string send_goods_operator { get; set; }
			/// <summary>
			///send_goods_time
			/// </summary>
			public string send_goods_time { get; set; }
			/// <summary>
			///show_status
			/// </summary>
			public string show_status { get; set; }
			/// <summary>
			///sku_code
			/// </summary>
			public string sku_code { get; set; }
			/// <summary>
			///son_order_status
			/// </summary>
			public string son_order_status { get; set; }
			/// <summary>
			///total_product_amount
			/// </summary>
			public Total_Product_Amount total_product_amount { get; set; }
			/// <summary>
			///tags
			/// </summary>
			public List<string> tags { get; set; }
		}
		/// <summary>
		/// Text-only amount, separate from the detail model's Logistics_Amount.
		/// </summary>
		public class Logistics_Amount
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		public class Product_Unit_Price
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		public class Total_Product_Amount
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}

    }
}
