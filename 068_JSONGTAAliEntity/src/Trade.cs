/*
 * Defines the order summary used by trade queries: a TradeOrder with its buyer, money, frozen,
 * fund and issue states and dates, plus arrays of its products and logistics packages, and a
 * separate record for an order awaiting evaluation. Child records carry their order's ID, fixed at
 * construction, rather than a reference to the order object. No constructor sets the arrays, so
 * they stay null until filled.
 */
using System;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 交易订单（供交易查询接口使用的订单概要）
    /// </summary>
    public class TradeOrder
    {
        /// <summary>
        /// Only the shop is fixed at construction; the order ID and every other field are set
        /// afterwards.
        /// </summary>
        public TradeOrder(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }

        public OnlineShop CurrentShop { get; private set; }

        public long OrderId { get; set; }

        public AliOrderState OrderStatus { get; set; }

        /// <summary>
        /// IsFinish is stored apart from OrderStatus; nothing here keeps it in step with
        /// OrderStatus being FINISH.
        /// </summary>
        public bool IsFinish { get; set; }

        public bool? IsPhone { get; set; }

        public string BuyerCountry { get; set; }

        public string BuyerLoginId { get; set; }

        public string BuyerName { get; set; }

        public string Currency { get; set; }

        public FrozenStatus FrozenStatus { get; set; }

        public MoneyState FundStatus { get; set; }

        public IssueStatus IssueStatus { get; set; }

        public DateTime? GmtCreate { get; set; }

        public DateTime? GmtPaySuccessTime { get; set; }

        public DateTime? GmtTradeEnd { get; set; }

        public double LoanAmount { get; set; }

        public string LoanStatus { get; set; }

        public double PayAmount { get; set; }

        public TradeProduct[] TradeProdcuts { get; set; }

        public TradeLogistics[] TradeLogisticss { get; set; }
    }

    /// <summary>
    /// 交易订单中的产品
    /// </summary>
    public class TradeProduct
    {
        /// <summary>
        /// The order ID links the product to its TradeOrder and cannot change after construction.
        /// </summary>
        public TradeProduct(long orderId)
        {
            this.OrderId = orderId;
        }

        public long OrderId { get; private set; }

        public long ChildId { get; set; }

        public long ProductId { get; set; }

        public string ProductName { get; set; }

        public double UnitPrice { get; set; }

        public int LotNum { get; set; }

        public int ProductCount { get; set; }

        public string ProductUnit { get; set; }

        public string SkuCode { get; set; }

        public string LogisticsType { get; set; }

        public IssueStatus IssueStatus { get; set; }

        public string ProductAttributes { get; set; }
    }

    /// <summary>
    /// 交易订单的一个物流包裹
    /// </summary>
    public class TradeLogistics
    {
        /// <summary>
        /// As with TradeProduct, the order ID is fixed here and links the package to its order.
        /// </summary>
        public TradeLogistics(long orderId)
        {
            this.OrderId = orderId;
        }

        public long OrderId { get; private set; }

        public string LogisticsNo { get; set; }

        public string LogisticsType { get; set; }

        public string LogisticsServiceName { get; set; }

        public ReceiveStatus ReceiveStatus { get; set; }

        public LogisticsInfoStatus InlandLogisticsStatus { get; set; }

        public DateTime? GmtSend { get; set; }

        public DateTime? GmtReceived { get; set; }

        public double? Freight { get; set; }

        public string FreightCurrency { get; set; }
    }

    /// <summary>
    /// 待评价的订单
    /// </summary>
    public class EvaluationOrder
    {
        /// <summary>
        /// Only the order ID is fixed; buyer, seller, amount and product IDs are filled in later,
        /// and ProductIds stays null until set.
        /// </summary>
        public EvaluationOrder(long orderId)
        {
            this.OrderId = orderId;
        }

        public long OrderId { get; private set; }

        public string BuyerLoginId { get; set; }

        public string BuyerName { get; set; }

        public string SellerLoginId { get; set; }

        public double OrderAmout { get; set; }

        public DateTime? OrderPayTime { get; set; }

        public long[] ProductIds { get; set; }

        public string IssueStatus { get; set; }
    }
}
