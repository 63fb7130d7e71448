/*
 * Contract for remembering how source category and attribute names map to target category ids,
 * attribute ids and property values, with read and save pairs for both.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 类目、属性映射关系数据访问
    /// </summary>
    public interface IMappingDAL
    {
        long ReadCategory(string sourceCateName);

        void SaveCategory(string sourceCateName, long cateId);

        long ReadAttributeName(long cateId, string sourceAttrName);

        List<AliProductProperty> ReadAttributeValue(long cateId, string sourceAttrName, string sourceAttrValue);

        void SaveAttribute(long cateId, string sourceAttrName, string sourceAttrValue, long targetAttrId, List<AliProductProperty> targetAttrValue);
    }
}
