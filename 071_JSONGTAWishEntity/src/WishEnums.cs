namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// Wish发货单的本地处理状态（以成员名保存在WishInvoice.LocalStatus）
    /// </summary>
    public enum WishOrderLocalStatus
    {
        /// <summary>
        /// 待下载
        /// </summary>
        PendingDownload,
        /// <summary>
        /// 待审核
        /// </summary>
        PendingApproval,
        /// <summary>
        /// 错误
        /// </summary>
        Error,
        /// <summary>
        /// 已发货
        /// </summary>
        Sent,
        /// <summary>
        /// 已完成
        /// </summary>
        Completed,
    }

    /// <summary>
    /// 地址（或物流）是否与线上一致（以布尔值保存）
    /// </summary>
    public enum AddressIsConsistentEunm
    {
        /// <summary>
        /// 不一致
        /// </summary>
        Inconsistent = 0,
        /// <summary>
        /// 一致
        /// </summary>
        Consistent = 1,
    }

    /// <summary>
    /// 发货单的发货状态（以成员名保存在WishInvoice.ShippingStatus）
    /// </summary>
    public enum WishShippingStatus
    {
        /// <summary>
        /// 待发货
        /// </summary>
        Pending,
        /// <summary>
        /// 已发货
        /// </summary>
        Shipped,
        /// <summary>
        /// 发货失败
        /// </summary>
        Failed,
    }

    /// <summary>
    /// 订单在Wish线上的状态（以成员名保存在WishOrderInfo.OnlineState）
    /// </summary>
    public enum WishOrderOnlineState
    {
        APPROVED,
        SHIPPED,
        REFUNDED,
        REQUIRE_REVIEW,
    }

    /// <summary>
    /// 产品的本地状态（以成员名保存在WishProduct.ProductLocaStatus）
    /// </summary>
    public enum WSProductLocalStatus
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 错误
        /// </summary>
        Error,
    }

    /// <summary>
    /// 产品的审核状态（以成员名保存在WishProduct.ReviewStatus）
    /// </summary>
    public enum ReviewStatusEnum
    {
        /// <summary>
        /// 未检查
        /// </summary>
        Unchecked,
        /// <summary>
        /// 审核中
        /// </summary>
        Pending,
        /// <summary>
        /// 已通过
        /// </summary>
        Approved,
        /// <summary>
        /// 已拒绝
        /// </summary>
        Rejected,
    }
}
