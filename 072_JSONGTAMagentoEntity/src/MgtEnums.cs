/*
 * Enums for Magento order and product codes. Each is either named to match a service code or
 * numbered with one, so renaming or renumbering a member changes what is exchanged.
 */
namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// 订单状态（名称即Magento的状态代码，holded按服务的拼写）
    /// </summary>
    public enum MgtOrderStatus
    {
        canceled,
        closed,
        complete,
        fraud,
        holded,
        payment_review,
        pending,
        pending_payment,
        pending_paypal,
        processing
    }

    /// <summary>
    /// 订单地址类型
    /// </summary>
    public enum MgtOrderAdressType
    {
        billing,
        shipping
    }

    /// <summary>
    /// 产品自定义选项类型，顺序与服务代码表一致
    /// </summary>
    public enum MgtProductOptionType : byte
    {
        /// <summary>
        /// Values run from 0 through 9 with no gaps.
        /// </summary>
        Field = 0,
        Area = 1,
        File = 2,
        DropDown = 3,
        Radio = 4,
        Checkbox = 5,
        Multiple = 6,
        Date = 7,
        DateTime = 8,
        Time = 9
    }

    /// <summary>
    /// 价格类型
    /// </summary>
    public enum MgtPriceType : byte
    {
        Fixed = 0,
        Percent = 1
    }

    /// <summary>
    /// 产品状态（值即服务的代码）
    /// </summary>
    public enum MgtProductStatus : byte
    {
        /// <summary>
        /// Starts at 1, so default(MgtProductStatus) is 0, which is not a named member.
        /// </summary>
        Enabled = 1,
        Disabled = 2
    }

    /// <summary>
    /// 客户组（值即服务的组ID，All发送为"all"）
    /// </summary>
    public enum MgtProductCustomerGroup : byte
    {
        NotLoggedIn = 0,
        General = 1,
        Wholesale = 2,
        Retailer = 3,
        /// <summary>
        /// 255 is the largest byte value and sits well apart from the group IDs 0 to 3.
        /// </summary>
        All = 255
    }

    /// <summary>
    /// 产品可见性（值即服务的代码）
    /// </summary>
    public enum MgtProductVisibility : byte
    {
        /// <summary>
        /// Also starts at 1, so a field left at its default holds an unnamed 0.
        /// </summary>
        NotVisibleIndividually = 1,
        Catalog = 2,
        Search = 3,
        CatalogSearch = 4
    }

    /// <summary>
    /// 产品类型（小写名称即服务的代码）
    /// </summary>
    public enum MgtProductType : byte
    {
        /// <summary>
        /// Implicit values run from Simple = 0 to Downloadable = 5, so inserting a member shifts
        /// the number of every member after it.
        /// </summary>
        Simple,
        Grouped,
        Configurable,
        Virtual,
        Bundle,
        Downloadable
    }
}
