/*
 * Serializable account record for a logged-in member: identity and contact fields, the menus a
 * sub-account may use, its subscribed shops, the API version and its logistics ways. It holds data
 * only, and GetMemberId is its one method.
 */
using System;
using System.Collections.ObjectModel;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// （服务器）登录的账户详细
    /// </summary>
    [Serializable]
    public class MemberInfo
    {
        public int Id { get; set; }

        /// <summary>
        /// 主账户ID，主账户为0
        /// </summary>
        public int ParentId { get; set; }

        public string Account { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// 二级密码
        /// </summary>
        public string SecondaryPassword { get; set; }

        public string Phone { get; set; }

        public bool IsVerifyPhone { get; set; }

        public string QQ { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// 子账户可用的功能
        /// </summary>
        public NavigationMenus NavigationMenu { get; set; }

        /// <summary>
        /// 账户订购的店铺
        /// </summary>
        public ReadOnlyCollection<ShopInfo> Shops { get; set; }

        /// <summary>
        /// 账户使用的接口版本
        /// </summary>
        public ApiVersion ApiVersion2 { get; set; }

        /// <summary>
        /// 账户的速卖通物流方式
        /// </summary>
        public MemberAliLogisticsWay[] AliLogisticsWays { get; set; }

        /// <summary>
        /// Returns Id unchanged, so a sub-account with a nonzero ParentId still yields its own Id
        /// rather than the parent's.
        /// </summary>
        public int GetMemberId()
        {
            return this.Id;
        }
    }
}
