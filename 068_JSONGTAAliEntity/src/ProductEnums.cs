/*
 * Defines the codes for a product's local publishing state, its platform state, stock reduction
 * strategy, image reference filter, attribute template kind, and detail module state and type.
 * Most are byte-backed, and every member has an explicit value, so stored numbers survive
 * reordering.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品在本地的发布状态，以字节保存
    /// </summary>
    public enum LocalState : byte
    {
        Default = 0,
        PublishSuccess = 1,
        PublishFial = 2,
        Timeout = 3,
        Upate = 4,
        Delete = 5
    }

    /// <summary>
    /// 产品在平台上的状态，以字节保存
    /// </summary>
    public enum ProductOnlineState : byte
    {
        Unknown = 0,
        Online = 1,
        offline = 2,
        AuditFailed = 3,
        Draft = 4,
        EditingRequired = 5,
        Expire = 6,
        GoingLive = 7
    }

    /// <summary>
    /// 减库存方式，以字节保存（未保存时按付款减库存）
    /// </summary>
    public enum AliReduceStrategy : byte
    {
        minusStock = 0,
        inventory = 1,
        payment = 2
    }

    /// <summary>
    /// 图片是否被引用的筛选
    /// </summary>
    public enum HasReferenceImage
    {
        /// <summary>
        /// None is 0, the enum's default value, so an unset filter field reads as None.
        /// </summary>
        None = 0,

        /// <summary>
        /// 未被引用
        /// </summary>
        NaviReference = 1
    }

    /// <summary>
    /// 类目属性模板的种类
    /// </summary>
    public enum TemplateType : byte
    {
        /// <summary>
        /// 类目属性模板
        /// </summary>
        ProductCategory_AttributeTemplate = 0
    }

    /// <summary>
    /// 产品详情模块的状态，以字节保存
    /// </summary>
    public enum DetailModuleState : byte
    {
        approved = 0,
        DELETE = 1,
        DELETED = 2,
        SYSTEM = 3
    }

    /// <summary>
    /// 产品详情模块的类型，以字节保存
    /// </summary>
    public enum ModuleType : byte
    {
        /// <summary>
        /// ModuleType.SYSTEM is 1 while DetailModuleState.SYSTEM is 3, so the two enums cannot be
        /// matched or cast by name.
        /// </summary>
        ProductContent = 0,
        SYSTEM = 1,
        USER_DEFINED = 2
    }
}
