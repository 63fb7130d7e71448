/*
 * Deserializes the detail of one after-sales issue, found under result_object, with request_id
 * beside it. The issue record links to its order and parent order. It carries three solution
 * arrays, for buyer, seller and platform, whose item classes declare the same keys, plus a process
 * history whose steps can each hold attachments. Every class is a plain Newtonsoft.Json target
 * with no logic; keys missing from the reply leave numbers at 0, flags at false and strings or
 * arrays at null. The outer class also carries the members of ErrorMsgBase.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
                public class IssueDetailGetbyidModel: ErrorMsgBase
        {
                                    /// <summary>
                                    /// Null when the reply has no result_object, so callers should
                                    /// check it before reading any issue field.
                                    /// </summary>
                                    [JsonProperty("result_object")]
                public Result_Object result_object{get;set;}
                                    [JsonProperty("request_id")]
                public string request_id{get;set;}
        /// <summary>
        /// Issue record. Ids are long and money values are strings, so amounts keep the exact text
        /// sent and need parsing before any arithmetic.
        /// </summary>
        public class Result_Object
                {
                                    /// <summary>
                                    /// Plain flag; false both when the service sends false and when
                                    /// the key is missing.
                                    /// </summary>
                                    [JsonProperty("after_sale_warranty")]
                public bool after_sale_warranty{get;set;}
                                    [JsonProperty("buyer_login_id")]
                public string buyer_login_id{get;set;}
                                    [JsonProperty("buyer_return_logistics_company")]
                public string buyer_return_logistics_company{get;set;}
                                    [JsonProperty("buyer_return_logistics_lp_no")]
                public string buyer_return_logistics_lp_no{get;set;}
                                    [JsonProperty("buyer_return_no")]
                public string buyer_return_no{get;set;}
                                    /// <summary>
                                    /// Solutions on the buyer side. The elements of
                                    /// seller_solution_list and platform_solution_list share these
                                    /// keys but are separate types, so an element cannot be
                                    /// assigned across the three lists without copying.
                                    /// </summary>
                                    [JsonProperty("buyer_solution_list")]
                public Buyer_Solution_List[] buyer_solution_list{get;set;}
                                    /// <summary>
                                    /// Creation time kept as a string, like every time field in
                                    /// this model.
                                    /// </summary>
                                    [JsonProperty("gmt_create")]
                public string gmt_create{get;set;}
                                    [JsonProperty("id")]
                public long id{get;set;}
                                    /// <summary>
                                    /// Reason as text, with its numeric id in issue_reason_id.
                                    /// </summary>
                                    [JsonProperty("issue_reason")]
                public string issue_reason{get;set;}
                                    [JsonProperty("issue_reason_id")]
                public long issue_reason_id{get;set;}
                                    /// <summary>
                                    /// Status is a string; the model does not limit it to a fixed
                                    /// set of values.
                                    /// </summary>
                                    [JsonProperty("issue_status")]
                public string issue_status{get;set;}
                                    /// <summary>
                                    /// order_id and parent_order_id are both long; a missing key
                                    /// reads as 0, which cannot be told from an actual 0.
                                    /// </summary>
                                    [JsonProperty("order_id")]
                public long order_id{get;set;}
                                    [JsonProperty("parent_order_id")]
                public long parent_order_id{get;set;}
                                    /// <summary>
                                    /// History of the issue. Each step may hold an attachments
                                    /// array, and both levels repeat issue_id so a step or file can
                                    /// be matched back to this record.
                                    /// </summary>
                                    [JsonProperty("process_dto_list")]
                public Process_Dto_List[] process_dto_list{get;set;}
                                    [JsonProperty("product_name")]
                public string product_name{get;set;}
                                    /// <summary>
                                    /// Price and its currency are kept as two separate strings.
                                    /// </summary>
                                    [JsonProperty("product_price")]
                public string product_price{get;set;}
                                    [JsonProperty("product_price_currency")]
                public string product_price_currency{get;set;}
                                    /// <summary>
                                    /// Refund ceiling in two forms, each with its own currency
                                    /// string: refund_money_max with refund_money_max_currency, and
                                    /// the local pair with refund_money_max_local_currency; no
                                    /// conversion between them happens here.
                                    /// </summary>
                                    [JsonProperty("refund_money_max")]
                public string refund_money_max{get;set;}
                                    [JsonProperty("refund_money_max_currency")]
                public string refund_money_max_currency{get;set;}
                                    [JsonProperty("refund_money_max_local")]
                public string refund_money_max_local{get;set;}
                                    [JsonProperty("refund_money_max_local_currency")]
                public string refund_money_max_local_currency{get;set;}
                                    [JsonProperty("platform_solution_list")]
                public Platform_Solution_List[] platform_solution_list{get;set;}
                                    [JsonProperty("seller_solution_list")]
                public Seller_Solution_List[] seller_solution_list{get;set;}
                
        }
        /// <summary>
        /// A seller-side solution. Its members match Platform_Solution_List and Buyer_Solution_List
        /// key for key, so a change to one usually needs the same change in the other two to keep
        /// them aligned.
        /// </summary>
        public class Seller_Solution_List
                {
                                    /// <summary>
                                    /// Acceptance times for buyer and seller are strings; the model
                                    /// does not parse or compare them.
                                    /// </summary>
                                    [JsonProperty("buyer_accept_time")]
                public string buyer_accept_time{get;set;}
                                    [JsonProperty("content")]
                public string content{get;set;}
                                    /// <summary>
                                    /// is_default is a flag the model does not act on; false when
                                    /// absent.
                                    /// </summary>
                                    [JsonProperty("is_default")]
                public bool is_default{get;set;}
                                    [JsonProperty("gmt_create")]
                public string gmt_create{get;set;}
                                    [JsonProperty("gmt_modified")]
                public string gmt_modified{get;set;}
                                    [JsonProperty("id")]
                public long id{get;set;}
                                    /// <summary>
                                    /// Declared as long, as in the other two solution types, so a
                                    /// large id comes back whole.
                                    /// </summary>
                                    [JsonProperty("issue_id")]
                public long issue_id{get;set;}
                                    /// <summary>
                                    /// Numeric float, unlike refund_money and the other amounts,
                                    /// which stay as text; its currency and logistics_fee_bear_role
                                    /// are separate strings.
                                    /// </summary>
                                    [JsonProperty("logistics_fee_amount")]
                public float logistics_fee_amount{get;set;}
                                    [JsonProperty("logistics_fee_amount_currency")]
                public string logistics_fee_amount_currency{get;set;}
                                    [JsonProperty("logistics_fee_bear_role")]
                public string logistics_fee_bear_role{get;set;}
                                    /// <summary>
                                    /// Order id per solution, long like the order ids on the issue
                                    /// record.
                                    /// </summary>
                                    [JsonProperty("order_id")]
                public long order_id{get;set;}
                                    [JsonProperty("reached_time")]
                public string reached_time{get;set;}
                                    [JsonProperty("reached_type")]
                public string reached_type{get;set;}
                                    /// <summary>
                                    /// refund_money and refund_money_post each come with their own
                                    /// currency field; the model does not combine them.
                                    /// </summary>
                                    [JsonProperty("refund_money")]
                public string refund_money{get;set;}
                                    [JsonProperty("refund_money_currency")]
                public string refund_money_currency{get;set;}
                                    [JsonProperty("refund_money_post")]
                public string refund_money_post{get;set;}
                                    [JsonProperty("refund_money_post_currency")]
                public string refund_money_post_currency{get;set;}
                                    [JsonProperty("seller_accept_time")]
                public string seller_accept_time{get;set;}
                                    /// <summary>
                                    /// solution_owner, solution_type and status are free strings,
                                    /// with no enum behind them in this code.
                                    /// </summary>
                                    [JsonProperty("solution_owner")]
                public string solution_owner{get;set;}
                                    [JsonProperty("solution_type")]
                public string solution_type{get;set;}
                                    [JsonProperty("status")]
                public string status{get;set;}
                                    /// <summary>
                                    /// Numeric version of the solution record, 0 when absent;
                                    /// nothing here compares versions.
                                    /// </summary>
                                    [JsonProperty("version")]
                public long version{get;set;}
                
        }
        /// <summary>
        /// A platform-side solution, with the same keys as the seller and buyer variants and in the
        /// same order as the seller one.
        /// </summary>
        public class Platform_Solution_List
                {
                                    [JsonProperty("buyer_accept_time")]
                public string buyer_accept_time{get;set;}
                                    [JsonProperty("content")]
                public string content{get;set;}
                                    [JsonProperty("is_default")]
                public bool is_default{get;set;}
                                    [JsonProperty("gmt_create")]
                public string gmt_create{get;set;}
                                    [JsonProperty("gmt_modified")]
                public string gmt_modified{get;set;}
                                    [JsonProperty("id")]
                public long id{get;set;}
                                    [JsonProperty("issue_id")]
                public long issue_id{get;set;}
                                    /// <summary>
                                    /// Same float amount as in the seller variant; keep the three
                                    /// types in step if this type changes.
                                    /// </summary>
                                    [JsonProperty("logistics_fee_amount")]
                public float logistics_fee_amount{get;set;}
                                    [JsonProperty("logistics_fee_amount_currency")]
                public string logistics_fee_amount_currency{get;set;}
                                    [JsonProperty("logistics_fee_bear_role")]
                public string logistics_fee_bear_role{get;set;}
                                    [JsonProperty("order_id")]
                public long order_id{get;set;}
                                    [JsonProperty("reached_time")]
                public string reached_time{get;set;}
                                    [JsonProperty("reached_type")]
                public string reached_type{get;set;}
                                    [JsonProperty("refund_money")]
                public string refund_money{get;set;}
                                    [JsonProperty("refund_money_currency")]
                public string refund_money_currency{get;set;}
                                    [JsonProperty("refund_money_post")]
                public string refund_money_post{get;set;}
                                    [JsonProperty("refund_money_post_currency")]
                public string refund_money_post_currency{get;set;}
                                    [JsonProperty("seller_accept_time")]
                public string seller_accept_time{get;set;}
                                    [JsonProperty("solution_owner")]
                public string solution_owner{get;set;}
                                    [JsonProperty("solution_type")]
                public string solution_type{get;set;}
                                    [JsonProperty("status")]
                public string status{get;set;}
                                    [JsonProperty("version")]
                public long version{get;set;}
                
        }
        /// <summary>
        /// A buyer-side solution with the same keys as the other two. is_default comes after id
        /// rather than after content, which has no effect on the mapping because keys are matched
        /// by name.
        /// </summary>
        public class Buyer_Solution_List
                {
                                    [JsonProperty("buyer_accept_time")]
                public string buyer_accept_time{get;set;}
                                    [JsonProperty("content")]
                public string content{get;set;}
                                    [JsonProperty("gmt_create")]
                public string gmt_create{get;set;}
                                    [JsonProperty("gmt_modified")]
                public string gmt_modified{get;set;}
                                    [JsonProperty("id")]
                public long id{get;set;}
                                    [JsonProperty("is_default")]
                public bool is_default{get;set;}
                                    [JsonProperty("issue_id")]
                public long issue_id{get;set;}
                                    [JsonProperty("logistics_fee_amount")]
                public float logistics_fee_amount{get;set;}
                                    [JsonProperty("logistics_fee_amount_currency")]
                public string logistics_fee_amount_currency{get;set;}
                                    [JsonProperty("logistics_fee_bear_role")]
                public string logistics_fee_bear_role{get;set;}
                                    [JsonProperty("order_id")]
                public long order_id{get;set;}
                                    [JsonProperty("reached_time")]
                public string reached_time{get;set;}
                                    [JsonProperty("reached_type")]
                public string reached_type{get;set;}
                                    [JsonProperty("refund_money")]
                public string refund_money{get;set;}
                                    [JsonProperty("refund_money_currency")]
                public string refund_money_currency{get;set;}
                                    [JsonProperty("refund_money_post")]
                public string refund_money_post{get;set;}
                                    [JsonProperty("refund_money_post_currency")]
                public string refund_money_post_currency{get;set;}
                                    [JsonProperty("seller_accept_time")]
                public string seller_accept_time{get;set;}
                                    [JsonProperty("solution_owner")]
                public string solution_owner{get;set;}
                                    [JsonProperty("solution_type")]
                public string solution_type{get;set;}
                                    [JsonProperty("status")]
                public string status{get;set;}
                                    [JsonProperty("version")]
                public long version{get;set;}
                
        }
        /// <summary>
        /// One step in the issue history: action_type and submit_member_type are strings, content
        /// is the text, and the attachments array is null when the reply omits it.
        /// </summary>
        public class Process_Dto_List
                {
                                    [JsonProperty("action_type")]
                public string action_type{get;set;}
                                    [JsonProperty("attachments")]
                public Attachments[] attachments{get;set;}
                                    [JsonProperty("content")]
                public string content{get;set;}
                                    [JsonProperty("gmt_create")]
                public string gmt_create{get;set;}
                                    /// <summary>
                                    /// Two separate flags, has_buyer_video and has_seller_video,
                                    /// rather than one value; both default to false when missing.
                                    /// </summary>
                                    [JsonProperty("has_buyer_video")]
                public bool has_buyer_video{get;set;}
                                    [JsonProperty("has_seller_video")]
                public bool has_seller_video{get;set;}
                                    [JsonProperty("id")]
                public long id{get;set;}
                                    [JsonProperty("issue_id")]
                public long issue_id{get;set;}
                                    /// <summary>
                                    /// Flag per step; false when the key is missing, so absence and
                                    /// an explicit false look the same.
                                    /// </summary>
                                    [JsonProperty("receive_goods")]
                public bool receive_goods{get;set;}
                                    [JsonProperty("submit_member_type")]
                public string submit_member_type{get;set;}
                
        }
        /// <summary>
        /// One attached file; issue_id and issue_process_id are numeric links, while file_path and
        /// owner are kept as text.
        /// </summary>
        public class Attachments
                {
                                    [JsonProperty("file_path")]
                public string file_path{get;set;}
                                    [JsonProperty("gmt_create")]
                public string gmt_create{get;set;}
                                    [JsonProperty("issue_id")]
                public long issue_id{get;set;}
                                    [JsonProperty("issue_process_id")]
                public long issue_process_id{get;set;}
                                    [JsonProperty("owner")]
                public string owner{get;set;}
                
        }
        
    }
}
