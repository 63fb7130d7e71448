/*
 * Enumerations for disputes: the dispute status, the party proposing a solution, and the solution
 * type.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 纠纷状态，以名称保存
    /// </summary>
    public enum AliIssueStatusEnum
    {
        ACCEPTISSUE,
        ACCEPTITEM
    }

    /// <summary>
    /// 纠纷方案的提出方，以名称保存（两种写法为同一成员）
    /// </summary>
    public enum MenberType
    {
        BUYER = 0,
        /// <summary>
        /// Each alias shares its underlying value with the upper-case name, so Buyer equals BUYER
        /// and parsing either name gives the same value. ToString on such a value may return either
        /// name.
        /// </summary>
        Buyer = BUYER,
        SELLER = 1,
        Seller = SELLER,
        SYSTEM = 2,
        TaobaoCustomer = SYSTEM
    }

    /// <summary>
    /// 纠纷方案的类型
    /// </summary>
    public enum AliIssueSolutionType
    {
        NONE
    }
}
