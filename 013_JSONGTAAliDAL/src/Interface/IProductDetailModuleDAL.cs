/*
 * Declares storage for the custom product detail modules of the shop in CurrentShop: read them
 * all, or add, update or delete one, each write returning a bool.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 产品详情自定义模块数据访问
    /// </summary>
    public interface IProductDetailModuleDAL
    {
        OnlineShop CurrentShop { get; set; }

        IEnumerable<ProductDetailModuleInfo> GetAllModules();

        bool Add(ProductDetailModuleInfo newModule);

        bool Update(ProductDetailModuleInfo newModule);

        bool Del(ProductDetailModuleInfo delModule);
    }
}
