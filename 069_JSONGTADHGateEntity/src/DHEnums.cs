namespace JSON.GTA.DHGate.Entity
{
    /// <summary>
    /// 敦煌订单的本地处理状态（以一个字节保存在DHInvoice.LocalStatus）
    /// </summary>
    public enum DHOrderLocalStatus : byte
    {
        /// <summary>
        /// 待审核
        /// </summary>
        PendingApproval = 0,
        /// <summary>
        /// 已发货
        /// </summary>
        Sent = 1,
        /// <summary>
        /// 已完成
        /// </summary>
        Completed = 2,
        /// <summary>
        /// 错误
        /// </summary>
        Error = 3,
    }

    /// <summary>
    /// 敦煌线上订单状态，值为DHOrder.Status中保存的状态码
    /// </summary>
    public enum DHOrderStatus
    {
    }

    /// <summary>
    /// 包裹产品的发货状态（以一个字节保存在DHPackageProduct.ShippingStatus）
    /// </summary>
    public enum DHShippingStatus : byte
    {
        /// <summary>
        /// 待发货
        /// </summary>
        Pending = 0,
        /// <summary>
        /// 已发货
        /// </summary>
        Shipped = 1,
        /// <summary>
        /// 发货失败
        /// </summary>
        Failed = 2,
    }
}
