/*
 * Contract for loading every freight template and for saving a whole list at once.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 运费模板数据访问
    /// </summary>
    public interface IFreightTemplateDAL
    {
        IList<AliFreightTemplate> ReadAll();

        void SaveAll(IList<AliFreightTemplate> items);
    }
}
