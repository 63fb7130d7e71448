using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 流量报表API
    /// </summary>
    public interface IProductTrafficApi : IMustHaveShopInfo
    {
        /// <summary>
        /// 获取产品流量信息
        /// </summary> 
        /// <param name="productId">产品编号</param>
        AliProEverydayBusinessInfo[] GetTrafficByProductId(long productId);
    }
}
