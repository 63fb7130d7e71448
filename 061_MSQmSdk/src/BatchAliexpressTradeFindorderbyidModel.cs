/*
 * Holds the reply to an order lookup as a tree of plain auto-property classes. The outer model
 * exposes one response object, its target carries the order, and the other nested classes describe
 * parts of that order. Nothing here computes, converts or validates; values are only stored. Lists
 * are wrapped, each in a class whose single property is the array, so reaching the child orders
 * takes target.child_order_list.aeop_tp_child_order_dto. Every property of class or array type
 * starts as null, so each hop in such a path needs a null check.
 */
using System;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Apart from the response property declared after all the nested types, the class contains
    /// only type declarations, so an instance carries just that one payload plus whatever
    /// ErrorMsgBase adds.
    /// </summary>
    [Serializable]
    public class BatchAliexpressTradeFindorderbyidModel: ErrorMsgBase
	{
			
	    /// <summary>
	    /// pay_amount_by_settlement_cur and settlement_currency also exist on Target; the two
	    /// copies are separate properties and nothing here keeps them in step. result_success is a
	    /// non-nullable bool, so an unset value reads as false.
	    /// </summary>
	    public class Aliexpress_Trade_New_Redefining_Findorderbyid_Response
	    {
	    	public string pay_amount_by_settlement_cur {get;set;}
	    	public Target target {get;set;}
	    	public bool result_success {get;set;}
	    	public string settlement_currency {get;set;}
	    }
	    /// <summary>
	    /// Bool and long members such as id, is_phone and cod default to false or 0 when never
	    /// assigned, so a zero id cannot be told apart from a missing one. Timestamps like
	    /// gmt_create and gmt_pay_success stay raw strings with no parsing here.
	    /// </summary>
	    public class Target
	    {
	    	/// <summary>
	    	/// The property and its type share the name escrow_fee; the type is the lower-case
	    	/// class declared near the end of this model.
	    	/// </summary>
	    	public escrow_fee escrow_fee {get;set;}
	    	public Buyer_Info buyer_info {get;set;}
	    	public string buyer_signer_fullname {get;set;}
	    	public string buyerloginid {get;set;}
	    	/// <summary>
	    	/// Order lines appear twice: this list carries product id, name, quantity, SKU and unit
	    	/// price, while child_order_list carries fuller per-line records; nothing here links an
	    	/// entry of one to an entry of the other.
	    	/// </summary>
	    	public Child_Order_Ext_Info_List child_order_ext_info_list {get;set;}
	    	public Child_Order_List child_order_list {get;set;}
	    	public string frozen_status {get;set;}
	    	public string fund_status {get;set;}
	    	public string gmt_create {get;set;}
	    	public string gmt_modified {get;set;}
	    	public string gmt_pay_success {get;set;}
	    	public string gmt_trade_end {get;set;}
	    	public long id {get;set;}
	    	/// <summary>
	    	/// Init_Oder_Amount is a different type from Init_Order_Amt on child orders even though
	    	/// their members match, so values cannot be assigned across without copying.
	    	/// </summary>
	    	public Init_Oder_Amount init_oder_amount {get;set;}
	    	public Issue_Info issue_info {get;set;}
	    	public string issue_status {get;set;}
	    	public Loan_Info loan_info {get;set;}
	    	public string loan_status {get;set;}
	    	public string logisitcs_escrow_fee_rate {get;set;}
	    	public Logistic_Info_List logistic_info_list {get;set;}
	    	public Logistics_Amount logistics_amount {get;set;}
	    	public string logistics_status {get;set;}
	    	public string memo {get;set;}
	    	public Opr_Log_Dto_List opr_log_dto_list {get;set;}
	    	/// <summary>
	    	/// These three properties share the Order_Amount type, so one can be assigned to
	    	/// another directly, which is not true of the other money holders.
	    	/// </summary>
	    	public Order_Amount order_amount {get;set;}
	    	public Order_Amount new_order_amount {get;set;}
	    	public Order_Amount seller_order_amount {get;set;}
	    	public string order_end_reason {get;set;}
	    	public Order_Msg_List order_msg_list {get;set;}
	    	public string order_status {get;set;}
	    	public string over_time_left {get;set;}
	    	public string pay_amount_by_settlement_cur {get;set;}
	    	public string payment_type {get;set;}
	    	public bool is_phone {get;set;}
	    	public Receipt_Address receipt_address {get;set;}
	    	public Refund_Info refund_info {get;set;}
	    	public string seller_operator_aliidloginid {get;set;}
	    	public string seller_operator_login_id {get;set;}
	    	public string seller_signer_fullname {get;set;}
	    	public string settlement_currency {get;set;}
	    	public string cancel_request_reason {get;set;}
	    	public bool cod {get;set;}
	    }
	    public class Buyer_Info
	    {
	    	public string country {get;set;}
	    	public string first_name {get;set;}
	    	public string last_name {get;set;}
	    	public string login_id {get;set;}
	    }
	    public class Child_Order_Ext_Info_List
	    {
	    	/// <summary>
	    	/// Each wrapper class like this one holds only an array; the array is null until set,
	    	/// and an empty array and a missing one are different states.
	    	/// </summary>
	    	public Aeop_Tp_Order_Product_Info_Dto[] aeop_tp_order_product_info_dto {get;set;}
	    }
	    public class Aeop_Tp_Order_Product_Info_Dto
	    {
	    	public long product_id {get;set;}
	    	public string product_name {get;set;}
	    	public long quantity {get;set;}
	    	public string sku {get;set;}
	    	public Unit_Price unit_price {get;set;}
	    }
	    /// <summary>
	    /// Money holders in this model share one member set: amount as a string, cent and
	    /// cent_factor as longs, a nested currency object and a flat currency_code. No code derives
	    /// one member from another, so they can disagree if filled inconsistently, and no
	    /// floating-point arithmetic happens here.
	    /// </summary>
	    public class Unit_Price
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    /// <summary>
	    /// Currency and the numbered Currency1 to Currency9 have identical members but are distinct
	    /// types, so an instance of one cannot be assigned where another is expected without
	    /// copying each field.
	    /// </summary>
	    public class Currency
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Child_Order_List
	    {
	    	public Aeop_Tp_Child_Order_Dto[] aeop_tp_child_order_dto {get;set;}
	    }
	    /// <summary>
	    /// One order line. Counts and ids such as lot_num, product_count, product_id and
	    /// goods_prepare_time are longs defaulting to 0; fee rates and already_taxed are strings
	    /// stored as given.
	    /// </summary>
	    public class Aeop_Tp_Child_Order_Dto
	    {
	    	public string buyer_memo {get;set;}
	    	public string afflicate_fee_rate {get;set;}
	    	public Child_Issue_Info child_issue_info {get;set;}
	    	/// <summary>
	    	/// child_order_id is a string here while the operation log's child_order_id is a long,
	    	/// so matching log entries to order lines needs a conversion.
	    	/// </summary>
	    	public string child_order_id {get;set;}
	    	public string already_taxed {get;set;}
	    	public string escrow_fee_rate {get;set;}
	    	public string frozen_status {get;set;}
	    	public string fund_status {get;set;}
	    	public long id {get;set;}
	    	public Init_Order_Amt init_order_amt {get;set;}
	    	public string issue_status {get;set;}
	    	public string logistics_type {get;set;}
	    	public long lot_num {get;set;}
	    	public long order_sort_id {get;set;}
	    	public string order_status {get;set;}
	    	public string product_attributes {get;set;}
	    	public long product_count {get;set;}
	    	public long product_id {get;set;}
	    	public string product_name {get;set;}
	    	public Product_Price product_price {get;set;}
	    	/// <summary>
	    	/// postage_cost reuses the Product_Price type, so it carries the same amount, cent,
	    	/// cent_factor and currency members as product_price.
	    	/// </summary>
	    	public Product_Price postage_cost {get;set;}
	    	public string product_standard {get;set;}
	    	public string product_unit {get;set;}
	    	public string send_goods_operator {get;set;}
	    	public string sku_code {get;set;}
	    	/// <summary>
	    	/// SnapshotId and snapshot_id are two independent properties; setting one leaves the
	    	/// other untouched, and nothing reconciles them.
	    	/// </summary>
	    	public string SnapshotId {get;set;}
	    	public string snapshot_id {get;set;}
	    	public string product_snap_url {get;set;}
	    	public string snapshot_small_photo_path {get;set;}
	    	public string logistics_warehouse_type {get;set;}
	    	public long goods_prepare_time {get;set;}
	    	public string logistics_service_name {get;set;}
	    	public string product_img_url {get;set;}
	    	public Tags tags {get;set;}
	    }
	    public class Tags
	    {
	    	/// <summary>
	    	/// The leading underscore keeps this name distinct from the C# keyword string; the
	    	/// property is a plain string array that is null until set.
	    	/// </summary>
	    	public string[] _string {get;set;}
	    }
	    public class Child_Issue_Info
	    {
	    	public string issue_model {get;set;}
	    	public string issue_status {get;set;}
	    	public string issue_time {get;set;}
	    }
	    public class Init_Order_Amt
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency1 currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    public class Currency1
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Product_Price
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency2 currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    public class Currency2
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Currency3
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Init_Oder_Amount
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency4 currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    public class Currency4
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Issue_Info
	    {
	    	public string issue_model {get;set;}
	    	public string issue_status {get;set;}
	    	public string issue_time {get;set;}
	    }
	    public class Loan_Info
	    {
	    	public Loan_Amount loan_amount {get;set;}
	    	public string loan_time {get;set;}
	    }
	    public class Loan_Amount
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency5 currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    public class Currency5
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Logistic_Info_List
	    {
	    	public Aeop_Tp_Logistic_Info_Dto[] aeop_tp_logistic_info_dto {get;set;}
	    }
	    public class Aeop_Tp_Logistic_Info_Dto
	    {
	    	public string gmt_received {get;set;}
	    	public string gmt_send {get;set;}
	    	/// <summary>
	    	/// have_tracking_info is non-nullable, so an unset value reads as false; ship_order_id
	    	/// likewise reads as 0.
	    	/// </summary>
	    	public bool have_tracking_info {get;set;}
	    	public string logistics_no {get;set;}
	    	public string logistics_service_name {get;set;}
	    	public string logistics_type_code {get;set;}
	    	public string receive_status {get;set;}
	    	public string recv_status_desc {get;set;}
	    	public long ship_order_id {get;set;}
	    }
	    public class Logistics_Amount
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency6 currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    public class Currency6
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Opr_Log_Dto_List
	    {
	    	public Aeop_Tp_Operation_Log_Dto[] aeop_tp_operation_log_dto {get;set;}
	    }
	    public class Aeop_Tp_Operation_Log_Dto
	    {
	    	public string action_type {get;set;}
	    	public long child_order_id {get;set;}
	    	public string gmt_create {get;set;}
	    	public string gmt_modified {get;set;}
	    	public long id {get;set;}
	    	public string memo {get;set;}
	    	/// <summary>
	    	/// The leading underscore keeps this name distinct from the C# keyword operator.
	    	/// </summary>
	    	public string _operator {get;set;}
	    	public long order_id {get;set;}
	    }
	    /// <summary>
	    /// Same members as the other money holders, declared in a different order; member order has
	    /// no effect on how the properties are read or set.
	    /// </summary>
	    public class Order_Amount
	    {
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency7 currency {get;set;}
	    	public string currency_code {get;set;}
	    	public string amount {get;set;}
	    }
	    public class Currency7
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Order_Msg_List
	    {
	    	public Aeop_Tp_Order_Msg_Dto[] aeop_tp_order_msg_dto {get;set;}
	    }
	    /// <summary>
	    /// The sequence fields and ids are longs defaulting to 0, so a message without them shows 0
	    /// rather than null; names and login ids are strings that stay null.
	    /// </summary>
	    public class Aeop_Tp_Order_Msg_Dto
	    {
	    	public long business_order_id {get;set;}
	    	public string content {get;set;}
	    	public string gmt_create {get;set;}
	    	public string gmt_modified {get;set;}
	    	public long id {get;set;}
	    	public string poster {get;set;}
	    	public long receiver_admin_seq {get;set;}
	    	public string receiver_first_name {get;set;}
	    	public string receiver_last_name {get;set;}
	    	public string receiver_login_id {get;set;}
	    	public long receiver_seq {get;set;}
	    	public long sender_admin_seq {get;set;}
	    	public string sender_first_name {get;set;}
	    	public string sender_last_name {get;set;}
	    	public string sender_login_id {get;set;}
	    	public long sender_seq {get;set;}
	    	public string status {get;set;}
	    }
	    /// <summary>
	    /// Every member is a string, so absent address parts remain null and no format is checked
	    /// for zip or phone values.
	    /// </summary>
	    public class Receipt_Address
	    {
	    	public string address {get;set;}
	    	public string address2 {get;set;}
	    	public string city {get;set;}
	    	public string contact_person {get;set;}
	    	public string country {get;set;}
	    	public string detail_address {get;set;}
	    	public string fax_area {get;set;}
	    	public string fax_country {get;set;}
	    	public string fax_number {get;set;}
	    	public string mobile_no {get;set;}
	    	public string phone_area {get;set;}
	    	public string phone_country {get;set;}
	    	public string phone_number {get;set;}
	    	public string province {get;set;}
	    	public string zip {get;set;}
	    }
	    /// <summary>
	    /// Cash and coupon refund amounts use separate types with matching members; refund status,
	    /// reason, time and type are raw strings.
	    /// </summary>
	    public class Refund_Info
	    {
	    	public Refund_Cash_Amt refund_cash_amt {get;set;}
	    	public Refund_Coupon_Amt refund_coupon_amt {get;set;}
	    	public string refund_reason {get;set;}
	    	public string refund_status {get;set;}
	    	public string refund_time {get;set;}
	    	public string refund_type {get;set;}
	    }
	    public class Refund_Cash_Amt
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency8 currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    /// <summary>
	    /// escrow_fee and Refund_Cash_Amt both type their currency as Currency8, so those two
	    /// currency objects are interchangeable with each other but not with the other numbered
	    /// ones.
	    /// </summary>
	    public class escrow_fee
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency8 currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    public class Currency8
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }
	    public class Refund_Coupon_Amt
	    {
	    	public string amount {get;set;}
	    	public long cent {get;set;}
	    	public long cent_factor {get;set;}
	    	public Currency9 currency {get;set;}
	    	public string currency_code {get;set;}
	    }
	    public class Currency9
	    {
	    	public string currency_code {get;set;}
	    	public long default_fraction_digits {get;set;}
	    	public string display_name {get;set;}
	    	public long numeric_code {get;set;}
	    	public string symbol {get;set;}
	    }

		/// <summary>
		/// The only data property of the outer model; it is null until assigned, so every read of
		/// target and below starts with a check here.
		/// </summary>
		public Aliexpress_Trade_New_Redefining_Findorderbyid_Response aliexpress_trade_new_redefining_findorderbyid_response { get; set; }
	}
}
