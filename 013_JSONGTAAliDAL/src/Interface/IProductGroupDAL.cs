/*
 * Reads and writes the shop's product groups as one whole list; SaveAll reports success as a bool.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 产品分组数据访问
    /// </summary>
    public interface IProductGroupDAL
    {
        OnlineShop CurrentShop { get; set; }

        IList<AliProductGroup> ReadAll();

        bool SaveAll(IList<AliProductGroup> groups);
    }
}
