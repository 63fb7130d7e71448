/*
 * One solution proposed in a dispute, with its refund amounts, the side that proposed it, the side
 * that bears the logistics fee, and its status and acceptance times. It keeps a reference to the
 * AliIssueInfo it belongs to, passed once through the constructor.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 纠纷的一个解决方案
    /// </summary>
    public class AliIssueProcessDTO
    {
        public AliIssueProcessDTO(AliIssueInfo issue)
        {
            this.Issue = issue;
        }

        /// <summary>
        /// 方案所属的纠纷
        /// </summary>
        public AliIssueInfo Issue { get; private set; }

        public long Id { get; set; }

        /// <summary>
        /// Set separately from Issue: the constructor does not copy Issue.IssueID here, so the two
        /// agree only if the code filling this object sets both.
        /// </summary>
        public long IssueID { get; set; }

        public DateTime? GmtCreate { get; set; }

        public DateTime? GmtModified { get; set; }

        public int Version { get; set; }

        public long BuyerAliid { get; set; }

        public long SellerAliid { get; set; }

        public long OrderId { get; set; }

        /// <summary>
        /// RefundMoney and RefundMoneyPost are independent AliIssueMoney values that stay null
        /// until assigned.
        /// </summary>
        public AliIssueMoney RefundMoney { get; set; }

        public AliIssueMoney RefundMoneyPost { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// 方案提出方
        /// </summary>
        public MenberType SolutionOwner { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// 运费承担方
        /// </summary>
        public MenberType LogisticsFeeBearRole { get; set; }

        public long LogisticsFeeAmount { get; set; }

        public string LogisticsFeeAmountCurrency { get; set; }

        public string SolutionType { get; set; }

        public string Status { get; set; }

        public string ReachedType { get; set; }

        public DateTime? ReachedTime { get; set; }

        public DateTime? BuyerAcceptTime { get; set; }

        public DateTime? SellerAcceptTime { get; set; }
    }
}
