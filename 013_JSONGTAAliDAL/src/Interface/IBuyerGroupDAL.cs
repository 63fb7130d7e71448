/*
 * Contract for a shop's buyer groups: read them as an ObservableCollection that bound views can
 * watch, save a group with a name and description, or delete one.
 */
using System.Collections.ObjectModel;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 阿里买家分组数据访问
    /// </summary>
    public interface IBuyerGroupDAL
    {
        OnlineShop CurrentShop { get; }

        /// <summary>
        /// 全部分组（含未分组项）
        /// </summary>
        ObservableCollection<AliBuyerGroup> Datas { get; }

        void Save(AliBuyerGroup group, string groupName, string groupDesc);

        void Delete(AliBuyerGroup group);
    }
}
