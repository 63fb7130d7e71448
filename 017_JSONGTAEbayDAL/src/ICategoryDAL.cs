using JSON.GTA.Ebay.Entity;
using System.Collections.Generic;
namespace JSON.GTA.Ebay.DAL
{
    /// <summary>
    /// Ebay 类目数据访问接口
    /// </summary>
    public interface ICategoryDAL
    {
        /// <summary>
        /// 保存主分类到sqlite中
        /// </summary>
        /// <param name="category">分类类型</param>
        void SaveCategory(IList<EbayCategoryType> category);

        /// <summary>
        /// 通过站点获取主分类
        /// </summary>
        /// <returns></returns>
        IList<EbayCategoryType> GetCategorys(int siteID);

        /// <summary>
        /// 删除所有主分类
        /// </summary>
        /// <param name="siteID"></param>
        void DeleteCategory(int siteID);

        /// <summary>
        /// 通过分类ID修改分类名称
        /// </summary>
        /// <param name="siteID"></param>
        /// <param name="categoryList"></param>
        /// <param name="isNullCategory"></param>

        void UpdateCategory(int siteID, IList<EbayCategoryType> categoryList, bool isNullCategory);

        /// <summary>
        /// 通过id获取一个分类
        /// </summary>
        /// <param name="siteID"></param>
        /// <param name="categoryID"></param>
        /// <returns></returns>
        EbayCategoryType GetOneCategory(int siteID, string categoryID);
    }
}
