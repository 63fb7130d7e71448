/*
 * Defines the status codes for platform orders: the order state reported by the platform, the
 * local processing state, and the logistics, frozen, issue and fund states, plus the seller's
 * sending method. Every member has an explicit value, so stored numbers stay the same if members
 * are reordered. FrozenStatus, IssueStatus and MoneyState are byte-backed, so their values must
 * stay within 0 to 255.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 平台订单状态（名称与平台的状态值一致）
    /// </summary>
    public enum AliOrderState
    {
        UNKNOWN = 0,
        PLACE_ORDER_SUCCESS = 1,
        IN_CANCEL = 2,
        WAIT_SELLER_SEND_GOODS = 3,
        SELLER_PART_SEND_GOODS = 4,
        WAIT_BUYER_ACCEPT_GOODS = 5,
        FUND_PROCESSING = 6,
        IN_ISSUE = 7,
        RISK_CONTROL = 8,
        IN_PAYMENT_MODIFY = 9,
        WAIT_BUYER_PAY = 10,
        WAIT_PAYMENT_CONFIRM = 11,
        WAIT_SELLER_EVAL_PHONE = 12,
        FINISH = 13,
        /// <summary>
        /// Alias of FINISH with the same value 13; Enum.ToString for 13 may return either name, so
        /// compare values, not names.
        /// </summary>
        OrderFinish = FINISH
    }

    /// <summary>
    /// 订单在本地管理系统中的处理状态
    /// </summary>
    public enum AliOrderLocalState
    {
        /// <summary>
        /// 已付款
        /// </summary>
        PaySuccess = 1,

        /// <summary>
        /// 部分发货
        /// </summary>
        PartFullfilled = 2
    }

    /// <summary>
    /// 订单的物流状态
    /// </summary>
    public enum AliLogisticsStatus
    {
        UNSEND = 0,
        WAIT = 1,
        PARTIAL_COMPLETE = 2,
        COMPLETE = 3,
        OPERATED = 4,
        CANCEL = 5
    }

    /// <summary>
    /// 订单冻结状态（1 为冻结）
    /// </summary>
    public enum FrozenStatus : byte
    {
        normal = 0,
        SZFraud = 1,
        SZForcedFrozen = 2
    }

    /// <summary>
    /// 订单纠纷状态（1 为纠纷中）
    /// </summary>
    public enum IssueStatus : byte
    {
        None = 0,
        /// <summary>
        /// Alias of None, so a stored 0 matches both names.
        /// </summary>
        no_issue = None,
        HOpen = 1,
        CloseIssue = 2,
        NotNew = 3
    }

    /// <summary>
    /// 资金、放款状态
    /// </summary>
    public enum MoneyState : byte
    {
        NO = 0,
        Unsetupload = 1,
        Approved = 2,
        AliFinancecompleted = 3
    }

    /// <summary>
    /// 产品的发货方（卖家或仓库），以字节保存
    /// </summary>
    public enum SendGoodsOperator : byte
    {
    }

    /// <summary>
    /// 卖家发货方式
    /// </summary>
    public enum SendType
    {
        Self = 0,
        SelfExpress = 1,
        ViaAliExpress = 2,
        Agent = 3
    }
}
