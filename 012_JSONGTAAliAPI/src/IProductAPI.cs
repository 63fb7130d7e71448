/*
 * Declares product operations for one shop. The interface extends IMustHaveShopInfo, and no member
 * takes a shop argument, so the shop is exposed only through the inherited CurrentShop. Many
 * members report success as a bool, and the listing call returns its total through an out
 * parameter.
 */
using System.Collections.ObjectModel;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    public interface IProductAPI : IMustHaveShopInfo
    {
        /// <summary>
        /// 添加子分组
        /// </summary>
        /// <param name="name">分组名称</param>
        /// <param name="groupId">分组父编号</param>
        /// <returns>成功：true,不成功：false</returns>
        bool AddProductChildGroup(string name, long groupId);

        /// <summary>
        /// 编辑商品属性
        /// </summary>
        bool EditProductAttr(AliProduct product, Field field);
        bool EditSimpleProductFiled(long productId, string fieldName, string fieldvalue);

        /// <summary>
        /// 获取产品详情
        /// </summary>
        AliProduct GetProduct(long productId);

        /// <summary>
        /// 缓存读取
        /// </summary>
        /// <param name="isRefresh">强刷</param>
        AliProduct GetProductCKG(long productId, bool isRefresh = false);

        /// <summary>
        /// 获取产品分组列表
        /// </summary>
        AliProductGroup[] GetProductGroupList();

        ProductSizeChart[] GetSizeChartInfoByCategoryId(long categoryId);

        bool OfflineAeProduct(long productId);

        bool OnlineAeProduct(long productId);

        bool Publish(AliProduct product);

        /// <summary>
        /// The group ids come in as a ReadOnlyCollection, so the caller's list cannot be changed
        /// through this parameter's API.
        /// </summary>
        long[] SetProductGroupIds(long productId, ReadOnlyCollection<long> groupIds);

        bool EnlargeProdcutRenewExpire(long? productId);

        /// <summary>
        /// total is an out parameter placed before pageSize, so positional callers must pass it in
        /// that order. productIds and groupId default to null when they are not supplied.
        /// </summary>
        AliProduct[] GetProducts(int currentPage, out int total, int pageSize, ProductOnlineState? onlineState, long[] productIds = null, long? groupId = null);

        bool EditSizeChartId(long productID, long sizeCharID);

        bool EditSKUStocks(long productId, AliProductSkuOption[] skuOptions);

        #region 违禁词判断

        ProhibitedInfo[] FindAeProductProhibitedWords(
            long categoryId, string title, string[] keywords, string[] productProperties, string detail);

        #endregion
    }
}
