/*
 * Order query criteria and the order records that come back, with their nested currency, buyer,
 * address, line items, shipping packages and status enums, plus a buyer-review request and a
 * member level. OrderInfo is the root: it nests one AddressInfo, BuyerInfo and CurrencyInfo and
 * holds lists of OrderDetailInfo and OrderLogisticInfo. OrderDetailInfo reuses
 * ProductAttributeInfo from the product models, and the logistics models share AddressInfo.
 * Statuses on records are nullable enums, so an absent status is null rather than the enum's first
 * member.
 */
using System;
using System.Collections.Generic;

namespace MS.Sdk
{
    /// <summary>
    /// 订单查询条件
    /// </summary>
    public class SimpleOrderQuery
    {
        /// <summary>
        /// Nullable, so the query can leave the status unset instead of falling back to
        /// PLACE_ORDER_SUCCESS.
        /// </summary>
        public OrderStatusEnum? OrderStatus { get; set; }

        public IList<string> OrderNos { get; set; }

        /// <summary>
        /// A DateTimeRange built with the parameterless constructor and never assigned keeps
        /// DateTime.MinValue at both ends.
        /// </summary>
        public DateTimeRange TimeRange { get; set; }

        /// <summary>
        /// 是否带回订单明细
        /// </summary>
        public bool Getdtl { get; set; }

        /// <summary>
        /// Both ints default to 0; this type does not fix whether paging starts at 0 or 1, and it
        /// does not check that PageSize is positive.
        /// </summary>
        public int PageIndex { get; set; }

        public int PageSize { get; set; }
    }

    /// <summary>
    /// 订单（时间为北京时间）
    /// </summary>
    public class OrderInfo
    {
        public string OrderId { get; set; }

        public OrderStatusEnum? OrderStatus { get; set; }

        public string BizType { get; set; }

        /// <summary>
        /// The Gmt times are nullable, so each can be null when no value is supplied.
        /// TimeoutLeftTime, just below them, is a plain long in milliseconds: for example
        /// 86,400,000 / 1,000 / 3,600 gives 24 hours.
        /// </summary>
        public DateTime? GmtCreate { get; set; }

        public DateTime? GmtModified { get; set; }

        public DateTime? GmtPayTime { get; set; }

        public DateTime? GmtSendGoodsTime { get; set; }

        public DateTime? GmtTradeEnd { get; set; }

        /// <summary>
        /// 超时剩余时间（毫秒）
        /// </summary>
        public long TimeoutLeftTime { get; set; }

        public string SellerOperatorLoginId { get; set; }

        public string SellerSignerFullname { get; set; }

        public CurrencyInfo Currency { get; set; }

        /// <summary>
        /// The amounts are non-nullable decimals, so a missing figure reads as 0 and cannot be told
        /// apart from a real zero.
        /// </summary>
        public decimal OrderAmount { get; set; }

        public decimal InitOrderAmount { get; set; }

        public decimal PayAmount { get; set; }

        public decimal LogisticsAmount { get; set; }

        public decimal LoanAmount { get; set; }

        public bool HasRequestLoan { get; set; }

        public string PaymentType { get; set; }

        public FundStatusEnum? FundStatus { get; set; }

        public LoanStatusEnum? LoanStatus { get; set; }

        public IssueStatusEnum? IssueStatus { get; set; }

        public FrozenStatusEnum? FrozenStatus { get; set; }

        public LogisticsStatusEnum? LogisticsStatus { get; set; }

        public AddressInfo AddressInfo { get; set; }

        public BuyerInfo BuyerInfo { get; set; }

        public List<OrderDetailInfo> OrderDetails { get; set; }

        public List<OrderLogisticInfo> LogisticInfoList { get; set; }
    }

    public class CurrencyInfo
    {
        public string CurrencyCode { get; set; }
    }

    public class BuyerInfo
    {
        public string LoginId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Country { get; set; }

        public string Level { get; set; }
    }

    /// <summary>
    /// 地址：订单收货地址，线上发货的收件、发件、揽收、退货地址
    /// </summary>
    public class AddressInfo
    {
        public string AddressId { get; set; }

        public string ContactPerson { get; set; }

        public string Country { get; set; }

        public string CountryCode { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string County { get; set; }

        public string Street { get; set; }

        public string DetailAddress { get; set; }

        public string Address2 { get; set; }

        public string Zip { get; set; }

        public string PostCode { get; set; }

        public string MobileNo { get; set; }

        public string PhoneCountry { get; set; }

        public string PhoneArea { get; set; }

        public string PhoneNumber { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        public string Trademanage { get; set; }
    }

    /// <summary>
    /// 订单明细（子订单）
    /// </summary>
    public class OrderDetailInfo
    {
        public string OrderDtlId { get; set; }

        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public string ProductImgUrl { get; set; }

        public string ProductSnapUrl { get; set; }

        public string ProductUnit { get; set; }

        /// <summary>
        /// The unit price is nullable but InitOrderAmount is not, so only the price can be absent.
        /// </summary>
        public decimal? ProductUnitPrice { get; set; }

        public int ProductCount { get; set; }

        public decimal InitOrderAmount { get; set; }

        public decimal EscrowFeeRate { get; set; }

        public int FreightCommitDay { get; set; }

        public string SkuCode { get; set; }

        /// <summary>
        /// A string here, whereas ProductInfo.DeliveryTime is an int.
        /// </summary>
        public string DeliveryTime { get; set; }

        public int LotNum { get; set; }

        public string Memo { get; set; }

        /// <summary>
        /// Each line item carries its own issue status in addition to the one on OrderInfo.
        /// </summary>
        public IssueStatusEnum? IssueStatus { get; set; }

        public string LogisticsType { get; set; }

        public string LogisticsServiceName { get; set; }

        public string SellerSignerFirstName { get; set; }

        public string SellerSignerLastName { get; set; }

        public string SendGoodsOperatorType { get; set; }

        public List<ProductAttributeInfo> ProductAttributes { get; set; }
    }

    /// <summary>
    /// 订单的发货包裹
    /// </summary>
    public class OrderLogisticInfo
    {
        public string LogisticsNo { get; set; }

        public string LogisticsTypeCode { get; set; }

        public string LogisticsServiceName { get; set; }

        public string ReceiveStatus { get; set; }

        public DateTime? GmtSend { get; set; }

        public DateTime? GmtReceived { get; set; }
    }

    /// <summary>
    /// 买家评价
    /// </summary>
    public class EvaluationRequestData
    {
        /// <summary>
        /// No check limits OrderNo, Level or Content; this type accepts a Level outside 1 to 5.
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 1差评，2中评，3.4.5好评
        /// </summary>
        public int Level { get; set; }

        public string Content { get; set; }
    }

    public class MemberLevelInfo
    {
        /// <summary>
        /// A string, as is BuyerInfo.Level.
        /// </summary>
        public string Level { get; set; }
    }

    /// <summary>
    /// Members take the values 0 to 11 in the order they are declared, so reordering them changes
    /// the integer value of every member that moves.
    /// </summary>
    public enum OrderStatusEnum
    {
        PLACE_ORDER_SUCCESS,
        IN_CANCEL,
        WAIT_SELLER_SEND_GOODS,
        SELLER_PART_SEND_GOODS,
        WAIT_BUYER_ACCEPT_GOODS,
        FUND_PROCESSING,
        IN_ISSUE,
        RISK_CONTROL,
        FINISH,
        WAIT_BUYER_PAY,
        IN_PAYMENT_MODIFY,
        WAIT_PAYMENT_CONFIRM
    }

    public enum FundStatusEnum
    {
        AGREEMENT,
        PROCESSING,
        COMPLETE
    }

    public enum LoanStatusEnum
    {
        LOAN_NOT_REQUEST,
        LOAN_PROCESSING,
        LOAN_SUCCESS
    }

    public enum IssueStatusEnum
    {
        ISSUE_UNHANDLED,
        ISSUE_SELLER_HANDLING,
        ISSUE_BUYER_HANDLING,
        ISSUE_TIMEOUT_CLOSE
    }

    public enum FrozenStatusEnum
    {
        /// <summary>
        /// FROZEN_NULL is member 0, a real value that is not the same as a null FrozenStatus on
        /// OrderInfo.
        /// </summary>
        FROZEN_NULL,
        FROZEN_FROZEN,
        FROZEN_UNFROZEN
    }

    public enum LogisticsStatusEnum
    {
        WAIT,
        WAIT_COMPLETE,
        PARTIAL_COMPLETE,
        PROCESSING,
        COMPLETE,
        CANCEL
    }
}
