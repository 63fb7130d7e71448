using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Entity.CaiNiao
{
    /// <summary>
    /// 表示菜鸟API数据架构的类型的编号
    /// </summary>
    public enum CaiNiaoApiId : byte
    {
        /// <summary>
        /// 打印
        /// </summary>
        CAINIAO_GLOBAL_OPEN_CLOUDPRINTDATA = 0x01,

        /// <summary>
        /// 根据包裹编号查询
        /// </summary>
        CAINIAO_GLOBAL_OPEN_HANDOVER_QUERYPACKAGEORDER = 0x02,

        /// <summary>
        /// 打印交接单
        /// </summary>
        CAINIAO_GLOBAL_OPEN_HANDOVER_PRINTHANDOVER = 0x03,

        /// <summary>
        /// 交接包裹
        /// </summary>
        CAINIAO_GLOBAL_OPEN_DISTRIBUTION_CONSIGN = 0x04,

        /// <summary>
        /// 取消交接单
        /// </summary>
        CAINIAO_GLOBAL_OPEN_HANDOVER_CANCELHANDOVER = 0x05,

        /// <summary>
        /// 查询交接单
        /// </summary>
        CAINIAO_GLOBAL_OPEN_HANDOVER_QUERYHANDOVER = 0x06,

        /// <summary>
        /// 创建交接单
        /// </summary>
        CAINIAO_GLOBAL_OPEN_HANDOVER_CREATEHANDOVER = 0x07,

        /// <summary>
        /// 用户注册
        /// </summary>
        CNUSER_GET_MERCHANT_USER = 0x08
    }

    /// <summary>
    /// 打印合并方式
    /// </summary>
    public enum CaiNiaoPrintMergeBy
    {
        /// <summary>
        /// 按产品ID与规格
        /// </summary>
        [Display(Name = "按产品ID与规格")]
        ByProduct,

        /// <summary>
        /// 按SKU
        /// </summary>
        [Display(Name = "按SKU")]
        BySku
    }

    /// <summary>
    /// 拣货单打印模板
    /// </summary>
    public enum CaiNiaoPrintTempl
    {
        /// <summary>
        /// 不打印拣货单
        /// </summary>
        [Display(Name = "不打印拣货单")]
        NoPrint = 0,

        /// <summary>
        /// 产品名+规格属性+数量
        /// </summary>
        [Display(Name = "产品名+规格属性+数量")]
        NameAndSku,

        /// <summary>
        /// 报关名+规格属性+数量
        /// </summary>
        [Display(Name = "报关名+规格属性+数量")]
        TradeNameAndSku,

        /// <summary>
        /// 库存产品简要+仓位+数量
        /// </summary>
        [Display(Name = "库存产品简要+仓位+数量")]
        InventoryAndSku,

        /// <summary>
        /// 报关品名+产品备注+数量
        /// </summary>
        [Display(Name = "报关品名+产品备注+数量")]
        TradeNameAndRemark,

        /// <summary>
        /// 自定义拣货单内容
        /// </summary>
        [Display(Name = "自定义拣货单内容")]
        CustomTemplate
    }

    /// <summary>
    /// 拣货单排序方式
    /// </summary>
    public enum CaiNiaoOrderBy
    {
        /// <summary>
        /// 拣货单在前
        /// </summary>
        [Display(Name = "拣货单在前")]
        AforePicking,
        
        /// <summary>
        /// 地址标签在前
        /// </summary>
        [Display(Name = "地址标签在前")]
        AforeLable
    }

    /// <summary>
    /// 表示打印状态
    /// </summary>
    public enum PrintStatus
    {
        /// <summary>
        /// 预览成功
        /// </summary>
        PreviewSuccess,

        /// <summary>
        /// 预览失败
        /// </summary>
        PreviewFailure,

        /// <summary>
        /// 打印成功
        /// </summary>
        PrintSuccess,

        /// <summary>
        /// 打印失败
        /// </summary>
        PrintFailure
    }

    /// <summary>
    /// 交接单状态，暂时只记录“已创建”与“已取消”值（//-10：已取消,0：已删除,1：待创建,2：创建中,3：等待交接,4：已发货取消）
    /// </summary>
    public enum HandoverStatus
    {
        /// <summary>
        /// 10 is not among the codes listed above (-10, 0, 1, 2, 3, 4). Only the two values
        /// declared here can be named, and any other status number received will not match a
        /// member.
        /// </summary>
        已创建 = 10,
        /// <summary>
        /// Matches the -10 "cancelled" code in the list above. The Chinese identifiers are the
        /// member names themselves, so ToString() and Enum.Parse work with these exact strings.
        /// </summary>
        已取消 = -10
    }

    /// <summary>
    /// Picking-list layout. Values 0 to 4 are explicit and CustomTemplate takes 5 implicitly.
    /// CaiNiaoPrintTempl also has NoPrint = 0 and CustomTemplate = 5, but its values 1 to 4 mean
    /// different layouts, so a number must not be cast from one enum to the other.
    /// </summary>
    public enum PickingTemplate
    {
        /// <summary>
        /// 不打印拣货单
        /// </summary>
        [Display(Name = "不打印拣货单")]
        NoPrint = 0,

        /// <summary>
        /// 产品名+规格属性+数量
        /// </summary>
        [Display(Name = "产品名+规格属性+数量")]
        ProductAndQuantity = 1,

        /// <summary>
        /// 产品名+规格属性+店铺名+备注
        /// </summary>
        [Display(Name = "产品名+规格属性+店铺名+备注")]
        ProductAndRemark= 2,

        /// <summary>
        /// 产品属性+库存信息+仓位(产品可合并)
        /// </summary>
        [Display(Name = "产品属性+库存信息+仓位(产品可合并)")]
        ProductAndInventoryAndMerge = 3,

        /// <summary>
        /// 产品名+规格属性+数量(产品可合并)
        /// </summary>
        [Display(Name = "产品名+规格属性+数量(产品可合并)")]
        ProductAndQuantityAndMerge = 4,

        /// <summary>
        /// 自定义拣货单内容
        /// </summary>
        [Display(Name = "自定义拣货单内容")]
        CustomTemplate
    }
}
