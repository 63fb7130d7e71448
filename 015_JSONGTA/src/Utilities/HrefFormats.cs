namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 网址格式
    /// </summary>
    public enum HrefFormats
    {
        /// <summary>
        /// 无
        /// </summary>
        None = -1,

        /// <summary>
        /// 速卖通 订单详情
        /// </summary>
        AliOrderDetail = 0,

        /// <summary>
        /// 速卖通 编辑详细描述中的内容模块
        /// </summary>
        AliEditDetailModuleInfo = 1,

        /// <summary>
        /// 速卖通 添加详细描述中的自定义图片模块-关联添加
        /// </summary>
        AliAddDetailModuleInfoForRelation = 2,

        /// <summary>
        /// 速卖通 添加详细描述中的自定义图片模块-自定义添加
        /// </summary>
        AliAddDetailModuleInfoForCostom = 3,

        /// <summary>
        /// 速卖通 产品详情
        /// </summary>
        AliProductDetail = 4,

        /// <summary>
        /// 速卖通 产品列表
        /// </summary>
        AliProduct = 5,

        /// <summary>
        /// 速卖通 编辑产品
        /// </summary>
        AliEditProduct = 6
    }
}
