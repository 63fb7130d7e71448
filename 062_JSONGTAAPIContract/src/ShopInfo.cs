/*
 * Serializable record of a shop that a member subscribes to: its platform, identity, purchase
 * state, expiry and platform tokens. The full constructor sets every property except
 * ExpirationDate, which stays default(DateTime) until it is assigned separately. The empty
 * constructor leaves every property at its default, for serializers and object initializers.
 */
using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 账户订购的店铺：是否已购买及到期时间。
    /// </summary>
    [Serializable]
    public class ShopInfo
    {
        public ShopInfo()
        {
        }

        public ShopInfo(Guid guid, int id, int memberId, string identity, ShopType shopType, bool isPurchase, string nickname, string refreshToken, string accessToken)
        {
            this.Guid = guid;
            this.Id = id;
            this.MemberId = memberId;
            this.Identity = identity;
            this.ShopType = shopType;
            this.IsPurchase = isPurchase;
            this.Nickname = nickname;
            this.RefreshToken = refreshToken;
            this.AccessToken = accessToken;
        }

        public Guid Guid { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 所属账户ID
        /// </summary>
        public int MemberId { get; set; }

        /// <summary>
        /// 店铺标识（平台登录名）
        /// </summary>
        public string Identity { get; set; }

        /// <summary>
        /// ShopType has aliased members such as Ali, AliExpress and Aliexpress that share one
        /// value, so any of these spellings compares equal here.
        /// </summary>
        public ShopType ShopType { get; set; }

        /// <summary>
        /// 是否已购买
        /// </summary>
        public bool IsPurchase { get; set; }

        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        public string Nickname { get; set; }

        public string RefreshToken { get; set; }

        public string AccessToken { get; set; }
    }
}
