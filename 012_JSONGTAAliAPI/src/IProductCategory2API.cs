using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 分类,属性
    /// </summary>
    public interface IProductCategory2API : IMustHaveShopInfo
    {
        /// <summary>
        /// 根据发布类目和属性路径获取子属性
        /// </summary>
        /// <param name="isRefresh">强刷</param>
        AliProductAttribute2[] GetChildAttributesResultByPostCateIdAndPath(long cateId, List<KeyValuePair<long, long>> parentAttrValueList = null, bool isRefresh = false);

        /// <summary>
        /// 根据分类编号获取子分类
        /// </summary>
        AliProductCategory[] GetChildrenPostCategoryById(long cateId = 0);

        /// <summary>
        /// 其它发布分类信息接口
        /// </summary>
        AliProductCategory GetPostCategoryById(long cateId);
    }
}
