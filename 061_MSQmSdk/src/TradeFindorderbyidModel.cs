using System.Collections.Generic;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Response of an order-by-id lookup. It is filled by JSON deserialization, so each property's
    /// name is its key, matched without regard to case. Settlement fields appear both here and
    /// inside result; the two copies are independent.
    /// </summary>
    public  class TradeFindorderbyidModel : ErrorMsgBase
    {
		/// <summary>
		///pay_amount_by_settlement_cur
		/// </summary>
	    public string pay_amount_by_settlement_cur { get; set; }

		/// <summary>
		///result
		/// </summary>
	    public Target result { get; set; }

		/// <summary>
		///result_success
		/// </summary>
	    public bool result_success { get; set; }

		/// <summary>
		///settlement_currency
		/// </summary>
	    public string settlement_currency { get; set; }

		


		/// <summary>
		/// Order detail. The nested amount, currency and list types belong to this outer class
		/// only. Same-named types in other models are separate and do not convert into each other.
		/// </summary>
		public class Target
		{
			/// <summary>
			///escrow_fee
			/// </summary>
			public escrow_fee escrow_fee { get; set; }
			/// <summary>
			///buyer_info
			/// </summary>
			public Buyer_Info buyer_info { get; set; }
			/// <summary>
			///buyer_signer_fullname
			/// </summary>
			public string buyer_signer_fullname { get; set; }
			/// <summary>
			///oaid
			/// </summary>
			public string oaid { get; set; }
			/// <summary>
			///buyerloginid
			/// </summary>
			public string buyerloginid { get; set; }
			/// <summary>
			///child_order_ext_info_list
			/// </summary>
			public Child_Order_Ext_Info_List[] child_order_ext_info_list { get; set; }
			/// <summary>
			///child_order_list
			/// </summary>
			public Child_Order_List[] child_order_list { get; set; }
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
			///gmt_modified
			/// </summary>
			public string gmt_modified { get; set; }
			/// <summary>
			///gmt_pay_success
			/// </summary>
			public string gmt_pay_success { get; set; }
			/// <summary>
			///gmt_trade_end
			/// </summary>
			public string gmt_trade_end { get; set; }
			/// <summary>
			///id
			/// </summary>
			public long id { get; set; }

			

			/// <summary>
			///init_oder_amount
			/// </summary>
			public Init_Oder_Amount init_oder_amount { get; set; }
			/// <summary>
			///issue_info
			/// </summary>
			public Issue_Info issue_info { get; set; }
			/// <summary>
			///issue_status
			/// </summary>
			public string issue_status { get; set; }
			/// <summary>
			///loan_info
			/// </summary>
			public Loan_Info loan_info { get; set; }
			/// <summary>
			///loan_status
			/// </summary>
			public string loan_status { get; set; }
			/// <summary>
			///logisitcs_escrow_fee_rate
			/// </summary>
			public string logisitcs_escrow_fee_rate { get; set; }
			/// <summary>
			///logistic_info_list
			/// </summary>
			public Logistic_Info_List[] logistic_info_list { get; set; }
			/// <summary>
			///logistics_amount
			/// </summary>
			public Logistics_Amount logistics_amount { get; set; }
			/// <summary>
			///logistics_status
			/// </summary>
			public string logistics_status { get; set; }
			/// <summary>
			///memo
			/// </summary>
			public string memo { get; set; }
			/// <summary>
			///opr_log_dto_list
			/// </summary>
			public Opr_Log_Dto_List[] opr_log_dto_list { get; set; }
			/// <summary>
			///order_amount
			/// </summary>
			public Order_Amount order_amount { get; set; }
			/// <summary>
			///new_order_amount
			/// </summary>
			public Order_Amount new_order_amount { get; set; }
			/// <summary>
			///seller_order_amount
			/// </summary>
			public Order_Amount seller_order_amount { get; set; }
			/// <summary>
			///order_end_reason
			/// </summary>
			public string order_end_reason { get; set; }
			/// <summary>
			///cancel_request_reason
			/// </summary>
			public string cancel_request_reason { get; set; }
			/// <summary>
			///order_msg_list
			/// </summary>
			public Order_Msg_List[] order_msg_list { get; set; }
			/// <summary>
			///order_status
			/// </summary>
			public string order_status { get; set; }
			/// <summary>
			///over_time_left
			/// </summary>
			public string over_time_left { get; set; }
			/// <summary>
			///pay_amount_by_settlement_cur
			/// </summary>
			public string pay_amount_by_settlement_cur { get; set; }
			/// <summary>
			///payment_type
			/// </summary>
			public string payment_type { get; set; }
			/// <summary>
			///phone
			/// </summary>
			public bool is_phone { get; set; }
			/// <summary>
			///receipt_address
			/// </summary>
			public Receipt_Address receipt_address { get; set; }
			/// <summary>
			///refund_info
			/// </summary>
			public Refund_Info refund_info { get; set; }
			/// <summary>
			///seller_operator_aliidloginid
			/// </summary>
			public string seller_operator_aliidloginid { get; set; }
			/// <summary>
			///seller_operator_login_id
			/// </summary>
			public string seller_operator_login_id { get; set; }
			/// <summary>
			///seller_signer_fullname
			/// </summary>
			public string seller_signer_fullname { get; set; }
			/// <summary>
			///settlement_currency
			/// </summary>
			public string settlement_currency { get; set; }

            /// <summary>
            /// 代收款
            /// </summary>
		    public bool cod { get; set; }

		}
		public class Buyer_Info
		{
			/// <summary>
			///country
			/// </summary>
			public string country { get; set; }
			/// <summary>
			///first_name
			/// </summary>
			public string first_name { get; set; }
			/// <summary>
			///last_name
			/// </summary>
			public string last_name { get; set; }
			/// <summary>
			///login_id
			/// </summary>
			public string login_id { get; set; }
		}
		/// <summary>
		/// One line of an order: product, quantity, SKU and unit price.
		/// </summary>
		public class Child_Order_Ext_Info_List
		{
			/// <summary>
			///product_id
			/// </summary>
			public long product_id { get; set; }
			/// <summary>
			///product_name
			/// </summary>
			public string product_name { get; set; }
			/// <summary>
			///quantity
			/// </summary>
			public long quantity { get; set; }
			/// <summary>
			///sku
			/// </summary>
			public string sku { get; set; }
			/// <summary>
			///unit_price
			/// </summary>
			public Unit_Price unit_price { get; set; }
		}
		/// <summary>
		/// Money value. amount is text, while cent and cent_factor are whole numbers. This code
		/// does not convert between them.
		/// </summary>
		public class Unit_Price
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		/// <summary>
		/// Currency details nested inside Unit_Price. Currency1 through Currency9 have the same
		/// fields but are distinct types, so a change to one must be repeated in each where it is
		/// wanted.
		/// </summary>
		public class Currency
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// One child order within the parent order. The long fields read 0 when their keys are
		/// missing.
		/// </summary>
		public class Child_Order_List
		{
			/// <summary>
			///buyer_memo
			/// </summary>
			public string buyer_memo { get; set; }
			/// <summary>
			///already_taxed
			/// </summary>
			public string already_taxed	 { get; set; }
			/// <summary>
			///afflicate_fee_rate
			/// </summary>
			public string afflicate_fee_rate	 { get; set; }
			/// <summary>
			///child_issue_info
			/// </summary>
			public Child_Issue_Info child_issue_info { get; set; }
			/// <summary>
			///child_order_id
			/// </summary>
			public string child_order_id { get; set; }
			/// <summary>
			///escrow_fee_rate
			/// </summary>
			public string escrow_fee_rate { get; set; }
			/// <summary>
			///frozen_status
			/// </summary>
			public string frozen_status { get; set; }
			/// <summary>
			///fund_status
			/// </summary>
			public string fund_status { get; set; }
			/// <summary>
			///id
			/// </summary>
			public long id { get; set; }
			/// <summary>
			///init_order_amt
			/// </summary>
			public Init_Order_Amt init_order_amt { get; set; }
			/// <summary>
			///issue_status
			/// </summary>
			public string issue_status { get; set; }
			/// <summary>
			///logistics_type
			/// </summary>
			public string logistics_type { get; set; }
			/// <summary>
			///lot_num
			/// </summary>
			public long lot_num { get; set; }
			/// <summary>
			///order_sort_id
			/// </summary>
			public long order_sort_id { get; set; }
			/// <summary>
			///order_status
			/// </summary>
			public string order_status { get; set; }
			/// <summary>
			///product_attributes
			/// </summary>
			public string product_attributes { get; set; }
			/// <summary>
			///product_count
			/// </summary>
			public long product_count { get; set; }
			/// <summary>
			///product_id
			/// </summary>
			public long product_id { get; set; }
			/// <summary>
			///product_name
			/// </summary>
			public string product_name { get; set; }
			/// <summary>
			///product_price
			/// </summary>
			public Product_Price product_price { get; set; }
			/// <summary>
			///product_standard
			/// </summary>
			public string product_standard { get; set; }
			/// <summary>
			///product_unit
			/// </summary>
			public string product_unit { get; set; }
           
			/// <summary>
			///send_goods_operator
			/// </summary>
			public string send_goods_operator { get; set; }
			/// <summary>
			///sku_code
			/// </summary>
			public string sku_code { get; set; }

            /// <summary>
            /// This binds the key SnapshotId. Because matching ignores case, it is a different key
            /// from snapshot_id, which binds below. The two can hold different values.
            /// </summary>
            public string SnapshotId { get; set; }

			/// <summary>
			///snapshot_id
			/// </summary>
			public string snapshot_id { get; set; }
			/// <summary>
			///snapshot_small_photo_path
			/// </summary>
			public string snapshot_small_photo_path { get; set; }
			/// <summary>
			///logistics_warehouse_type
			/// </summary>
			public string logistics_warehouse_type { get; set; }
		    /// <summary>
		    /// This has no summary and binds product_snap_url.
		    /// </summary>
		    public string product_snap_url { get; set; }
			/// <summary>
			///tags
			/// </summary>
			public List<string> tags { get; set; }
		}
		public class Child_Issue_Info
		{
			/// <summary>
			///issue_model
			/// </summary>
			public string issue_model { get; set; }
			/// <summary>
			///issue_status
			/// </summary>
			public string issue_status { get; set; }
			/// <summary>
			///issue_time
			/// </summary>
			public string issue_time { get; set; }
		}
		/// <summary>
		/// Initial amount of a child order, with its own currency type, Currency1.
		/// </summary>
		public class Init_Order_Amt
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency1 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		/// <summary>
		/// Same shape as Currency. It is kept as a separate type for Init_Order_Amt.
		/// </summary>
		public class Currency1
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// Price of the child-order product. Its currency uses Currency2.
		/// </summary>
		public class Product_Price
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency2 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		public class Currency2
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// No property in this model uses Currency3.
		/// </summary>
		public class Currency3
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// The spelling Init_Oder_Amount matches the property init_oder_amount on Target.
		/// </summary>
		public class Init_Oder_Amount
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency4 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		public class Currency4
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// Has the same fields as Child_Issue_Info but is a separate type, used at order level.
		/// </summary>
		public class Issue_Info
		{
			/// <summary>
			///issue_model
			/// </summary>
			public string issue_model { get; set; }
			/// <summary>
			///issue_status
			/// </summary>
			public string issue_status { get; set; }
			/// <summary>
			///issue_time
			/// </summary>
			public string issue_time { get; set; }
		}
		public class Loan_Info
		{
			/// <summary>
			///loan_amount
			/// </summary>
			public Loan_Amount loan_amount { get; set; }
			/// <summary>
			///loan_time
			/// </summary>
			public string loan_time { get; set; }
		}
		/// <summary>
		/// Loan amount for this model only. It is unrelated to the Loan_Amount nested in the
		/// order-list model.
		/// </summary>
		public class Loan_Amount
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency5 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		public class Currency5
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// Shipment entry. ship_order_id reads 0 when its key is absent, and have_tracking_info
		/// reads false.
		/// </summary>
		public class Logistic_Info_List
		{
			/// <summary>
			///gmt_received
			/// </summary>
			public string gmt_received { get; set; }
			/// <summary>
			///gmt_send
			/// </summary>
			public string gmt_send { get; set; }
			/// <summary>
			///have_tracking_info
			/// </summary>
			public bool have_tracking_info { get; set; }
			/// <summary>
			///logistics_no
			/// </summary>
			public string logistics_no { get; set; }
			/// <summary>
			///logistics_service_name
			/// </summary>
			public string logistics_service_name { get; set; }
			/// <summary>
			///logistics_type_code
			/// </summary>
			public string logistics_type_code { get; set; }
			/// <summary>
			///receive_status
			/// </summary>
			public string receive_status { get; set; }
			/// <summary>
			///recv_status_desc
			/// </summary>
			public string recv_status_desc { get; set; }
			/// <summary>
			///ship_order_id
			/// </summary>
			public long ship_order_id { get; set; }
		}
		public class Logistics_Amount
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency6 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		public class Currency6
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// Operation log entry. The property _operator carries a leading underscore, so it binds a
		/// key spelled _operator.
		/// </summary>
		public class Opr_Log_Dto_List
		{
			/// <summary>
			///action_type
			/// </summary>
			public string action_type { get; set; }
			/// <summary>
			///child_order_id
			/// </summary>
			public long child_order_id { get; set; }
			/// <summary>
			///gmt_create
			/// </summary>
			public string gmt_create { get; set; }
			/// <summary>
			///gmt_modified
			/// </summary>
			public string gmt_modified { get; set; }
			/// <summary>
			///id
			/// </summary>
			public long id { get; set; }
			/// <summary>
			///memo
			/// </summary>
			public string memo { get; set; }
			/// <summary>
			///operator
			/// </summary>
			public string _operator { get; set; }
			/// <summary>
			///order_id
			/// </summary>
			public long order_id { get; set; }
		}
		/// <summary>
		/// Shared by order_amount, new_order_amount and seller_order_amount. Its currency uses
		/// Currency7.
		/// </summary>
		public class Order_Amount
		{
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency7 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
		}
		public class Currency7
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// Order message. The sequence fields read 0 when absent, which cannot be told apart from a
		/// real zero.
		/// </summary>
		public class Order_Msg_List
		{
			/// <summary>
			///business_order_id
			/// </summary>
			public long business_order_id { get; set; }
			/// <summary>
			///content
			/// </summary>
			public string content { get; set; }
			/// <summary>
			///gmt_create
			/// </summary>
			public string gmt_create { get; set; }
			/// <summary>
			///gmt_modified
			/// </summary>
			public string gmt_modified { get; set; }
			/// <summary>
			///id
			/// </summary>
			public long id { get; set; }
			/// <summary>
			///poster
			/// </summary>
			public string poster { get; set; }
			/// <summary>
			///receiver_admin_seq
			/// </summary>
			public long receiver_admin_seq { get; set; }
			/// <summary>
			///receiver_first_name
			/// </summary>
			public string receiver_first_name { get; set; }
			/// <summary>
			///receiver_last_name
			/// </summary>
			public string receiver_last_name { get; set; }
			/// <summary>
			///receiver_login_id
			/// </summary>
			public string receiver_login_id { get; set; }
			/// <summary>
			///receiver_seq
			/// </summary>
			public long receiver_seq { get; set; }
			/// <summary>
			///sender_admin_seq
			/// </summary>
			public long sender_admin_seq { get; set; }
			/// <summary>
			///sender_first_name
			/// </summary>
			public string sender_first_name { get; set; }
			/// <summary>
			///sender_last_name
			/// </summary>
			public string sender_last_name { get; set; }
			/// <summary>
			///sender_login_id
			/// </summary>
			public string sender_login_id { get; set; }
			/// <summary>
			///sender_seq
			/// </summary>
			public long sender_seq { get; set; }
			/// <summary>
			///status
			/// </summary>
			public string status { get; set; }

		}
		/// <summary>
		/// Shipping address inside the order detail. Phone and fax are split into country, area and
		/// number parts, all kept as text.
		/// </summary>
		public class Receipt_Address
		{
			/// <summary>
			///address
			/// </summary>
			public string address { get; set; }
			/// <summary>
			///address2
			/// </summary>
			public string address2 { get; set; }
			/// <summary>
			///city
			/// </summary>
			public string city { get; set; }
			/// <summary>
			///contact_person
			/// </summary>
			public string contact_person { get; set; }
			/// <summary>
			///country
			/// </summary>
			public string country { get; set; }
			/// <summary>
			///detail_address
			/// </summary>
			public string detail_address { get; set; }
			/// <summary>
			///fax_area
			/// </summary>
			public string fax_area { get; set; }
			/// <summary>
			///fax_country
			/// </summary>
			public string fax_country { get; set; }
			/// <summary>
			///fax_number
			/// </summary>
			public string fax_number { get; set; }
			/// <summary>
			///mobile_no
			/// </summary>
			public string mobile_no { get; set; }
			/// <summary>
			///phone_area
			/// </summary>
			public string phone_area { get; set; }
			/// <summary>
			///phone_country
			/// </summary>
			public string phone_country { get; set; }
			/// <summary>
			///phone_number
			/// </summary>
			public string phone_number { get; set; }
			/// <summary>
			///province
			/// </summary>
			public string province { get; set; }
			/// <summary>
			///zip
			/// </summary>
			public string zip { get; set; }
		}
		/// <summary>
		/// Refund details. The cash and coupon amounts are separate objects, and either may be
		/// null.
		/// </summary>
		public class Refund_Info
		{
			/// <summary>
			///refund_cash_amt
			/// </summary>
			public Refund_Cash_Amt refund_cash_amt { get; set; }
			/// <summary>
			///refund_coupon_amt
			/// </summary>
			public Refund_Coupon_Amt refund_coupon_amt { get; set; }
			/// <summary>
			///refund_reason
			/// </summary>
			public string refund_reason { get; set; }
			/// <summary>
			///refund_status
			/// </summary>
			public string refund_status { get; set; }
			/// <summary>
			///refund_time
			/// </summary>
			public string refund_time { get; set; }
			/// <summary>
			///refund_type
			/// </summary>
			public string refund_type { get; set; }
		}
		public class Refund_Cash_Amt
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency8 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		/// <summary>
		/// The lowercase class name matches the property escrow_fee on Target. The currency type is
		/// shared with Refund_Cash_Amt.
		/// </summary>
		public class escrow_fee
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency8 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }

		}
		/// <summary>
		/// Used by both Refund_Cash_Amt and escrow_fee, so a change here affects both.
		/// </summary>
		public class Currency8
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
		/// <summary>
		/// Coupon refund amount. Its currency uses Currency9.
		/// </summary>
		public class Refund_Coupon_Amt
		{
			/// <summary>
			///amount
			/// </summary>
			public string amount { get; set; }
			/// <summary>
			///cent
			/// </summary>
			public long cent { get; set; }
			/// <summary>
			///cent_factor
			/// </summary>
			public long cent_factor { get; set; }
			/// <summary>
			///currency
			/// </summary>
			public Currency9 currency { get; set; }
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
		}
		public class Currency9
		{
			/// <summary>
			///currency_code
			/// </summary>
			public string currency_code { get; set; }
			/// <summary>
			///default_fraction_digits
			/// </summary>
			public long default_fraction_digits { get; set; }
			/// <summary>
			///display_name
			/// </summary>
			public string display_name { get; set; }
			/// <summary>
			///numeric_code
			/// </summary>
			public long numeric_code { get; set; }
			/// <summary>
			///symbol
			/// </summary>
			public string symbol { get; set; }
		}
    }
}
