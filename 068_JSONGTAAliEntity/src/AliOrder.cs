/*
 * Local record of one marketplace order for a shop, holding amounts, payment, loan, freeze and
 * dispute states, timestamps, the delivery address, buyer, products, packets and buyer statistics.
 * Merged orders form a two-level link: a parent with MergeFlag set lists its children in
 * ChildOrders, and each child points back through OwnOrder. The shop is fixed at construction, and
 * the rest is filled through public setters. OwnID and IsMarksContaiException are computed again
 * on each read.
 */
using System;
using System.Linq;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 速卖通订单（本地管理系统中的订单，合并订单的子订单挂在 ChildOrders 下）
    /// </summary>
    public class AliOrder
    {
        /// <summary>
        /// Starts OrderProducts and OrderPacketInfoList as empty arrays, so loops over them work
        /// before loading. ChildOrders, Marks, BuyerInfo and OwnOrder stay null until assigned.
        /// </summary>
        public AliOrder(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
            this.OrderProducts = new AliOrderProduct[0];
            this.OrderPacketInfoList = new OrderPacketInfo[0];
        }

        /// <summary>
        /// 订单所属店铺
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        /// 本地自增长ID
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// 平台订单号
        /// </summary>
        public long OrderID { get; set; }

        /// <summary>
        /// 是否为合并后的父订单
        /// </summary>
        public bool MergeFlag { get; set; }

        /// <summary>
        /// 所属的合并订单
        /// </summary>
        public AliOrder OwnOrder { get; set; }

        /// <summary>
        /// 所属合并订单的本地ID，没有所属订单时为空
        /// </summary>
        public long? OwnID
        {
            // Reads the parent's local ID on every call, so it follows later changes to that
            // parent. For example, a child whose OwnOrder has ID 42 gives 42, and an order with no
            // parent gives null rather than 0.
            get { return this.OwnOrder == null ? (long?)null : this.OwnOrder.ID; }
        }

        /// <summary>
        /// 合并订单包含的子订单
        /// </summary>
        public AliOrder[] ChildOrders { get; set; }

        public AliOrderLocalState LocalState { get; set; }

        /// <summary>
        /// 订单标记
        /// </summary>
        public MarkCollection Marks { get; set; }

        /// <summary>
        /// 标记中是否含有异常标记
        /// </summary>
        public bool IsMarksContaiException
        {
            // True only when Marks is set and at least one mark has MType UNNORMAL; a null or
            // empty collection gives false.
            get { return this.Marks != null && this.Marks.Any(m => m.MType == MarkType.UNNORMAL); }
        }

        public AliOrderState OrderState { get; set; }

        public AliLogisticsStatus AliLogisticsStatus { get; set; }

        public bool IsDelete { get; set; }

        public double ProductAmount { get; set; }

        public double ShippingCost { get; set; }

        public double EstimateFreight { get; set; }

        public string PreferredMessage { get; set; }

        public string CurrencyCode { get; set; }

        public double AdjustPrice { get; set; }

        public double OrderAmount { get; set; }

        public double InitOrderAmount { get; set; }

        public double EscrowFee { get; set; }

        public double PayToYou { get; set; }

        public double PayAmount { get; set; }

        public string PaymentMethod { get; set; }

        public string IBAN { get; set; }

        public string BizType { get; set; }

        public DateTime? OrderBeginDate { get; set; }

        public DateTime? OrderPayTime { get; set; }

        public DateTime? RefundDate { get; set; }

        public DateTime? ExpiredDate { get; set; }

        public double RefundAmount { get; set; }

        public string RefundRemark { get; set; }

        public string RefundStatus { get; set; }

        public string LocalRemark { get; set; }

        public string Memo { get; set; }

        public string SellerOperatorLoginId { get; set; }

        public string SellerOperator { get; set; }

        public MoneyState LoanStatus { get; set; }

        public DateTime? LoanTime { get; set; }

        public double LoanAmount { get; set; }

        public bool HasRequestLoan { get; set; }

        public FrozenStatus FrozenStatus { get; set; }

        public IssueStatus IssueStatus { get; set; }

        public MoneyState FundStatus { get; set; }

        public DateTime? SendGoodsTime { get; set; }

        public DateTime? OrderGmtReceived { get; set; }

        public string OrderReceivedStatus { get; set; }

        public DateTime? GmtTradeEnd { get; set; }

        /// <summary>
        /// GmtModified and UpdateTime are not nullable, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime GmtModified { get; set; }

        public DateTime UpdateTime { get; set; }

        public bool? IsPhone { get; set; }

        #region 收货地址

        public string ContactName { get; set; }

        public string DetailAddress { get; set; }

        public string DetailAddress1 { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        /// <summary>
        /// 国家英文名
        /// </summary>
        public string Country { get; set; }

        public string CountryCode { get; set; }

        public string ZIP { get; set; }

        public string Mobile { get; set; }

        public string PhoneCountry { get; set; }

        public string PhoneArea { get; set; }

        public string PhoneNumber { get; set; }

        public string Fax { get; set; }

        #endregion

        /// <summary>
        /// 买家
        /// </summary>
        public BuyerPersonInfo BuyerInfo { get; set; }

        public AliOrderProduct[] OrderProducts { get; set; }

        public OrderPacketInfo[] OrderPacketInfoList { get; set; }

        #region 留言与买家交易统计

        public int MsgCount { get; set; }

        public int MsgReadCount { get; set; }

        public int IssueCount { get; set; }

        /// <summary>
        /// The buyer statistics use decimal for amounts while the order amounts above use double,
        /// so arithmetic mixing the two needs an explicit conversion.
        /// </summary>
        public decimal IssueAmount { get; set; }

        public int PayCount { get; set; }

        public decimal BuyerPayAmount { get; set; }

        public int TotalCount { get; set; }

        public decimal TotalAmount { get; set; }

        #endregion
    }
}
