/*
 * Keeps one in-memory list of Ali buyer groups per shop and mirrors each change to the
 * AliBuyerGroup table in that shop's order database. CreateInstance hands out one cached instance
 * per OnlineShop, and the private constructor fills Datas from ReadAll, which appends the
 * Ungrouped entry after the stored groups. Save and Delete write to the database on a fresh
 * connection first and only then update Datas, so the list changes only after the database write
 * has succeeded.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using JSON.GTA.API.Contract.DAL;
using System;

namespace JSON.GTA.Ali.DAL {

    /// <summary>
    /// 阿里买家分组信息数据库操作
    /// </summary>
    public class BuyerGroupDAL:IBuyerGroupDAL {

        /// <summary>
        /// Cache of instances keyed by shop; entries are added only in CreateInstance and never
        /// removed, so each shop's groups are read from the database once.
        /// </summary>
        private static readonly Dictionary<OnlineShop, IBuyerGroupDAL> _instances = new Dictionary<OnlineShop,IBuyerGroupDAL>();
        private BuyerGroupDAL(OnlineShop currentShop) 
        {
            // The shop is required because its OrderConnectionString is used by ReadAll
            // immediately afterwards and by every later call.
            if (currentShop == null)
            {
                throw new System.ArgumentNullException("CurrentShop");
            }
            this.CurrentShop = currentShop;
            //获取所有的数据库
            this.Datas = new ObservableCollection<AliBuyerGroup>(ReadAll());
        }

        /// <summary>
        /// 获取当前JSON.GTA管理系统店铺
        /// </summary>
        public OnlineShop CurrentShop
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取或设置分组数据集
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Ali.Entity.AliBuyerGroup> Datas
        {
            get;
            private set;
        }

        /// <summary>
        /// 读取当前所有的买家分组数据，方便一次读取，无限制使用。注：线程安全
        /// </summary>
        /// <returns>客户视角分组结果，并且包含未分组项</returns>
        private IList<AliBuyerGroup> ReadAll()
        {
            using (SQLiteConnection cn = new SQLiteConnection(this.CurrentShop.OrderConnectionString))
            {
                cn.Open();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("select GroupId,GroupName,GroupDesc,CountryCodes,IsAutoGroup from AliBuyerGroup", cn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            List<AliBuyerGroup> groups = new List<AliBuyerGroup>();
                            while (reader.Read())
                            {
                                // GroupId and GroupName are read without a NULL check, so those
                                // columns must hold values in every row or the reader throws.
                                AliBuyerGroup group = new AliBuyerGroup()
                                {
                                    GroupId = reader.GetInt64(0),
                                    GroupName = reader.GetString(1),
                                };
                                //分组描述可能为空
                                if (!reader.IsDBNull(2))
                                {
                                    group.GroupDesc = reader.GetString(2);
                                }
                                if (!reader.IsDBNull(3))
                                {
                                    // Codes are stored as one ';'-joined string, the same form
                                    // Save writes: "US;GB" becomes a two-item list.
                                    string countryCodes = reader.GetString(3);
                                    group.ContainCountryCodes = countryCodes.Split(';').ToList();
                                }
                                //当值为空时，则为自动分组（以前逻辑，兼容）
                                group.IsAutoGroup = reader.IsDBNull(4) || reader.GetBoolean(4);

                                groups.Add(group);
                            }

                            //加入未分组项
                            groups.Add(AliBuyerGroup.Ungrouped);
                            // Ungrouped is appended after the loop, so it is always the last item,
                            // even when the table has no rows.
                            return groups;
                        }
                    }
                }
                finally
                {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// 保存阿里买家分组信息。线程安全
        /// </summary>
        /// <param name="group">被保存的分组</param>
        /// <param name="groupName">分组名称</param>
        /// <param name="groupDesc">分组描述</param>
        public void Save(AliBuyerGroup group, string groupName, string groupDesc)
        {
            if (group == null)
            {
                throw new System.ArgumentNullException("group");
            }
            if (string.IsNullOrWhiteSpace(groupName))
            {
                throw new System.ArgumentNullException("groupName");
            }
            using (SQLiteConnection cn = new SQLiteConnection(this.CurrentShop.OrderConnectionString))
            {
                cn.Open();
                try
                {
                    using (SQLiteCommand cmd = cn.CreateCommand())
                    {
                        //分组名默认有值
                        cmd.Parameters.Add(new SQLiteParameter("@GroupName", System.Data.DbType.String, 64) { Value = groupName });
                        //分组描述可能为空
                        var paramGroupDesc = new SQLiteParameter("@GroupDesc", System.Data.DbType.String, 500);
                        // A blank description is stored as NULL, matching the NULL check in
                        // ReadAll.
                        if (string.IsNullOrWhiteSpace(groupDesc))
                        {
                            paramGroupDesc.Value = System.DBNull.Value;
                        }
                        else
                        {
                            paramGroupDesc.Value = groupDesc;
                        }
                        cmd.Parameters.Add(paramGroupDesc);

                        //国家代码列表
                        var paramCountryCodeList = new SQLiteParameter("@CountryCodes", System.Data.DbType.String, 500);
                        // Save writes the Code of each item in ContainCountries, joined by ';',
                        // whereas ReadAll fills ContainCountryCodes. A null or empty country list
                        // is stored as NULL.
                        if (group.ContainCountries != null && group.ContainCountries.Count > 0)
                        {
                            paramCountryCodeList.Value = string.Join(";",
                                group.ContainCountries.Select(t => t.Code).ToArray());
                        }
                        else
                        {
                            paramCountryCodeList.Value = System.DBNull.Value;
                        }
                        cmd.Parameters.Add(paramCountryCodeList);

                        //是否自动分组
                        var paramIsAutoGroup = new SQLiteParameter("@IsAutoGroup",group.IsAutoGroup);
                        cmd.Parameters.Add(paramIsAutoGroup);

                        // A positive GroupId means the row already exists, so REPLACE rewrites it
                        // under the same id; otherwise the insert lets SQLite assign the id.
                        if (group.GroupId > 0)
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@GroupId", group.GroupId));
                            cmd.CommandText = "replace into AliBuyerGroup(GroupId,GroupName,GroupDesc,CountryCodes,IsAutoGroup) values (@GroupId,@GroupName,@GroupDesc,@CountryCodes,@IsAutoGroup);";
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            // The trailing select returns last_insert_rowid() once per table row,
                            // all with the same value. ExecuteScalar takes the first, which SQLite
                            // returns as a 64-bit integer, so the cast to long holds.
                            cmd.CommandText = "insert into AliBuyerGroup(GroupName,GroupDesc,CountryCodes,IsAutoGroup) values (@GroupName,@GroupDesc,@CountryCodes,@IsAutoGroup); select last_insert_rowid() from AliBuyerGroup;";
                            var result = cmd.ExecuteScalar();
                            group.GroupId = (long)result;
                        }
                        // The object is updated only after the write succeeded. GroupDesc keeps
                        // the raw argument, so a blank description is blank in memory but NULL in
                        // the table.
                        group.GroupName = groupName;
                        group.GroupDesc = groupDesc;
                        //更新当前对象的属性
                        Datas.InsertOrReplaceForThread(group);
                    }
                }
                finally
                {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// 删除阿里买家分组信息。线程安全
        /// </summary>
        /// <param name="group"></param>
        public void Delete(AliBuyerGroup group)
        {
            // A group with a non-positive id was never saved, so nothing is deleted and Datas is
            // left unchanged.
            if (group.GroupId > 0)
            {
                using (SQLiteConnection cn = new SQLiteConnection(this.CurrentShop.OrderConnectionString))
                {
                    cn.Open();
                    try
                    {
                        // Deletion is refused while any row in ALI_BUYER_PERSONINFO still refers
                        // to the group: the exception carries the resource message, and both the
                        // table and Datas stay unchanged.
                        using (var cmd = new SQLiteCommand("select count(1) from ALI_BUYER_PERSONINFO where GroupId = " + group.GroupId, cn))
                        {
                            if ((long)cmd.ExecuteScalar() > 0)
                            {
                                throw new Exception(RSDAL.ThereAreCurrentlyGroupedData_DeleteDataAfterRemove);
                            }
                        }
                        using (SQLiteCommand cmd = new SQLiteCommand("delete from AliBuyerGroup where GroupId=" + group.GroupId, cn))
                        {
                            cmd.ExecuteNonQuery();
                        }

                        // The match is by GroupId, not by reference, so a different object with
                        // the same id is removed as well.
                        Datas.RemoveForThread(item => item.GroupId == group.GroupId);
                    }
                    finally
                    {
                        cn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 根据当前店铺创建一个买家分组数据访问对象
        /// </summary>
        /// <param name="currentShop"></param>
        /// <returns></returns>
        public static IBuyerGroupDAL CreateInstance(OnlineShop currentShop)
        {
            // Lookup and creation run inside Send on the application's synchronization context,
            // with the shop passed through as its argument. The first call for a shop builds the
            // instance, which reads the whole group table; later calls return the cached instance.
            return AppContext.asyncOperation.SynchronizationContext
                .Send<OnlineShop, IBuyerGroupDAL>(shop =>
                {
                    IBuyerGroupDAL result;
                    if (!_instances.TryGetValue(shop, out result))
                    {
                        result = new BuyerGroupDAL(shop);
                        _instances[shop] = result;
                    }
                    return result;
                }, currentShop);
        }
    }
}
