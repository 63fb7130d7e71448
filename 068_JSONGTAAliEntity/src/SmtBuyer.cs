/*
 * Holds one buyer's trade statistics by login ID: counts and amounts for issues, payments and all
 * orders.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 速卖通买家的交易统计
    /// </summary>
    public class SmtBuyer
    {
        public string BuyerLoginId { get; set; }

        public int IssueCount { get; set; }

        public decimal IssueAmount { get; set; }

        public int PayCount { get; set; }

        public decimal PayAmount { get; set; }

        public int TotalCount { get; set; }

        public decimal TotalAmount { get; set; }
    }
}
