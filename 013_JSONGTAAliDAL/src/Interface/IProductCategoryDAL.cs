/*
 * Contract for product categories and saved category attribute templates, with a settable
 * CurrentShop. Categories can be read in full, from a cache, by language, or as leaf categories by
 * id. Templates can be added, renamed, updated and deleted, by category and name or by name and
 * template type.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Ali.Entity.DisplayIdentity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 产品类目与类目属性模板数据访问
    /// </summary>
    public interface IProductCategoryDAL
    {
        OnlineShop CurrentShop { get; set; }

        List<AliProductCategory> GetLeafCategoryListByIds(params long[] categoryIds);

        List<AliProductCategory> GetCategoryCacheList();

        List<AliProductCategory> GetCategoryList();

        List<AliProductCategory> GetCategoryList(LanguageSwitcher langguage);

        void SaveCategoryList(AliProductCategory[] categoryList);

        CategoryProAttrTemplate[] GetAllProAttrTemplate();

        bool UpdateTemplateName(long cateGoryId, string oldName, string newName);

        bool UpdateTemplateName(string oldName, string newName, int templatetype);

        bool UpdateTemplate(CategoryProAttrTemplate template, string oldName);

        bool DeleteProAttrTemplate(long CategoryId, string TemplateName);

        bool DeleteProAttrTemplate(string TemplateName, TemplateType templateType);

        bool AddProAttrTemplate(CategoryProAttrTemplate template);

        /// <summary>
        /// AddProSku and GetProSkuByCategoryID save and read a SKU string keyed by category id.
        /// </summary>
        bool AddProSku(Int64 categoryID, string Sku);

        string GetProSkuByCategoryID(long categoryID);
    }
}
