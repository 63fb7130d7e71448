using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 产品详细信息模块
    /// </summary>
    public interface IProductDetailModule : IMustHaveShopInfo
    {
        /// <summary>
        /// 获取所有详情信息模块
        /// </summary>
        IList<ProductDetailModuleInfo> GetAll();
    }
}
