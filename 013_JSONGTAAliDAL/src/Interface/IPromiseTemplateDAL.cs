/*
 * Reads and writes the shop's service promise templates as a whole set; unlike the group store,
 * SaveAll returns nothing.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 服务承诺模板数据访问
    /// </summary>
    public interface IPromiseTemplateDAL
    {
        OnlineShop CurrentShop { get; set; }

        IList<AliPromiseTemplate> ReadAll();

        void SaveAll(IEnumerable<AliPromiseTemplate> items);
    }
}
