/*
 * Holds one order dispute loaded for a shop. It carries the ids that tie the dispute to an order
 * and a sub-order, plus its status, times, refund limit, buyer and product details, return
 * logistics and marks. The three solution arrays hold AliIssueProcessDTO entries, and each entry
 * can point back to its dispute through its own Issue property. The shop is fixed at construction,
 * while every other value has a public setter and is filled in afterwards.
 */
using System;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 订单纠纷
    /// </summary>
    public class AliIssueInfo
    {
        /// <summary>
        /// Starts the buyer, seller and platform solution lists as empty arrays, so code that reads
        /// them before loading gets zero items rather than null. Marks and the string fields are
        /// not set here and stay null until assigned.
        /// </summary>
        public AliIssueInfo(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
            this.BuyerSolutionList = new AliIssueProcessDTO[0];
            this.SellerSolutionList = new AliIssueProcessDTO[0];
            this.PlatformSolutionList = new AliIssueProcessDTO[0];
        }

        public OnlineShop CurrentShop { get; private set; }

        public long IssueID { get; set; }

        public long OrderID { get; set; }

        public long ChildOrderID { get; set; }

        public AliIssueStatusEnum IssueStatus { get; set; }

        public DateTime GmtCreate { get; set; }

        public DateTime GmtModified { get; set; }

        public DateTime? SendGoodsTime { get; set; }

        public DateTime? ExpiredDate { get; set; }

        public double LimitRefundAmount { get; set; }

        public double LimitRefundLocalAmount { get; set; }

        public string LimitRefundAmountCurrencyCode { get; set; }

        public string BuyerID { get; set; }

        public string BuyerName { get; set; }

        public string BuyerPhone { get; set; }

        public string BuyerMobile { get; set; }

        public string Country { get; set; }

        public string CountryName { get; set; }

        public string ReceiptCountry { get; set; }

        public long ProductID { get; set; }

        public string ProductName { get; set; }

        public string ProductImageURI { get; set; }

        public string ProductURI { get; set; }

        public double ProductAmount { get; set; }

        public int ProductQuantity { get; set; }

        public string ProductUnit { get; set; }

        public int LotNum { get; set; }

        public string SkuCode { get; set; }

        public string SkuProperties { get; set; }

        public string ProductSellerOperator { get; set; }

        public string ReasonChinese { get; set; }

        public string ReasonEnglish { get; set; }

        public string TrackNumber { get; set; }

        public string LogisticsType { get; set; }

        /// <summary>
        /// 是否售后保障期内的纠纷
        /// </summary>
        public bool AfterSaleWarranty { get; set; }

        public string BuyerReturnLogisticsCompany { get; set; }

        public string BuyerReturnLogisticsLpNo { get; set; }

        public MarkCollection Marks { get; set; }

        /// <summary>
        /// Each solution array is replaced as a whole through its setter; assigning null gives up
        /// the empty-array start the constructor provides.
        /// </summary>
        public AliIssueProcessDTO[] BuyerSolutionList { get; set; }

        public AliIssueProcessDTO[] SellerSolutionList { get; set; }

        public AliIssueProcessDTO[] PlatformSolutionList { get; set; }
    }
}
