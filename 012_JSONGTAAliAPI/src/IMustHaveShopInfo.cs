using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 店铺信息必须项
    /// </summary>
    public interface IMustHaveShopInfo
    {
        /// <summary>
        /// 店铺信息
        /// </summary>
        OnlineShop CurrentShop { get; }
    }
}
