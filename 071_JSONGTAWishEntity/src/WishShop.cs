using System;

namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// Wish店铺设置（授权令牌、商户ID等）
    /// </summary>
    public class WishShop
    {
        /// <summary>
        /// 店铺内码
        /// </summary>
        public int ShopSeqID { get; set; }

        /// <summary>
        /// 系统登录会员ID
        /// </summary>
        public int LoginMemberId { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 访问令牌
        /// </summary>
        public string ShopToken { get; set; }

        /// <summary>
        /// 商户ID
        /// </summary>
        public string ShopMerchantId { get; set; }

        /// <summary>
        /// 刷新令牌
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 最后下载订单的时间
        /// </summary>
        public DateTime? OrderLastTime { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnable { get; set; }
    }
}
