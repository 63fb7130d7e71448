/*
 * Loads and saves the shop's Alibaba product group tree in the SQLite product database named by
 * CurrentShop.ProductConnectionString, so CurrentShop must be set before either call. ReadAll
 * reads every row into a DataTable and rebuilds two levels from it: top-level groups, which have
 * ParentGroupId 0, each with its direct children. SaveAll replaces the whole table in one
 * transaction and walks the tree depth-first through InsertGroups. InsertGroups stores each list's
 * position as Sort and writes the top level under parent 0, which is what ReadAll later filters
 * on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 阿里巴巴店铺的产品分组操作
    /// </summary>
    public class AliProductGroupDAL : IProductGroupDAL
    {
        /// <summary>
        /// 当前的店铺对象
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        #region IProductGroupDAL 成员


        /// <summary>
        /// 获取所有的分组集合
        /// </summary>
        public IList<AliProductGroup> ReadAll()
        {
            using (SQLiteConnection connection = new SQLiteConnection(CurrentShop.ProductConnectionString))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        // The query orders rows by parent first and by Sort within each parent,
                        // which is the sibling order that SaveAll wrote.
                        command.CommandText = "select GroupId,GroupName,ParentGroupId from AliProductGroup order by ParentGroupId,Sort";
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                        {
                            List<AliProductGroup> groups = new List<AliProductGroup>();
                            DataTable table = new DataTable();
                            adapter.Fill(table);

                            // Filter template for DataTable.Select. Ids are numbers, so no quoting
                            // is needed; for example, id 5 gives "ParentGroupId = 5".
                            const string key = "ParentGroupId = {0}";

                            // Only rows under parent 0 become top-level groups. Rows nested deeper
                            // than two levels are read but never placed in the result.
                            foreach (DataRow dr1 in table.Select(string.Format(key, 0)))
                            {
                                long id1 = (long)dr1["GroupId"];
                                string name1 = (string)dr1["GroupName"];
                                List<AliProductGroup> childs1;
                                // Children are found by a second filter over the same in-memory
                                // table, not by another database query.
                                DataRow[] drs = table.Select(string.Format(key, id1));
                                if (drs.Length > 0)
                                {
                                    childs1 = new List<AliProductGroup>(drs.Length);
                                    foreach (DataRow dr2 in drs)
                                    {
                                        // Second-level groups get null children, so grandchildren
                                        // written by SaveAll are not rebuilt here.
                                        childs1.Add(new AliProductGroup((long)dr2["GroupId"], (string)dr2["GroupName"], null));
                                    }
                                }
                                else
                                {
                                    // A group with no children gets null rather than an empty
                                    // list. InsertGroups accepts this because it skips null lists.
                                    childs1 = null;
                                }

                                groups.Add(new AliProductGroup(id1, name1, childs1));
                            }

                            // The result is an array exposed as IList, so callers that try Add or
                            // Remove on it get NotSupportedException.
                            return groups.ToArray();
                        }
                    }
                }
                finally
                {
                    connection.Close();
                }
            }
        }


        /// <summary>
        /// 将分类保存
        /// </summary>
        /// <param name="groups"></param>
        public bool SaveAll(IList<AliProductGroup> groups)
        {
            using (SQLiteConnection connection = new SQLiteConnection(CurrentShop.ProductConnectionString))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // Every existing group is removed first, so the saved table holds exactly
                        // the groups passed in. An empty or null list leaves the table empty.
                        string sqlstring = "DELETE FROM ALIPRODUCTGROUP";
                        using (SQLiteCommand command = new SQLiteCommand(sqlstring, connection, transaction))
                        {
                            command.ExecuteNonQuery();
                        }                        
                        {
                            sqlstring = "insert into AliProductGroup(GroupId,GroupName,ParentGroupId,Sort) values (@GroupId,@GroupName,@ParentGroupId,@Sort);";
                            // The top level is written with parent id 0 to match the filter that
                            // ReadAll uses for root groups.
                            InsertGroups(groups, 0, transaction, sqlstring);

                        }
                        transaction.Commit();
                        return true;
                    }
                    catch
                    {
                        // Any failure in the delete or an insert undoes the whole transaction, so
                        // the old groups stay in place. The exception is then rethrown to the
                        // caller.
                        transaction.Rollback();
                        throw;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one sibling list and then, recursively, each member's children, all on the
        /// transaction's connection. For example, roots A (id 5) and B (id 9), where A has child C,
        /// are written as A (parent 0, sort 1), C (parent 5, sort 1), B (parent 0, sort 2).
        /// </summary>
        private static void InsertGroups(IEnumerable<AliProductGroup> groups, long parentId,
            SQLiteTransaction transaction, string sqlString)
        {
            if (groups != null)
            {
                // Sort restarts at 1 for every sibling list, so it holds the position within the
                // parent, not a global order.
                int sort = 1;
                foreach (AliProductGroup category in groups)
                {
                    using (SQLiteCommand insert = new SQLiteCommand(sqlString, transaction.Connection, transaction))
                    {
                        insert.Parameters.AddRange(GenInsertParameters(category, parentId, sort));
                        insert.ExecuteNonQuery();
                        sort++;
                    }

                    // The recursion runs right after each parent's insert, so a child row is
                    // written only after its parent row.
                    InsertGroups(category.ChildGroups, category.Id, transaction, sqlString);
                }
            }
        }

        /// <summary>
        /// Builds a fresh parameter set for each insert command, binding the group's own id and
        /// name, the given parent id and the sibling position.
        /// </summary>
        private static SQLiteParameter[] GenInsertParameters(AliProductGroup group, long parentId, int sort)
        {
            SQLiteParameter[] parameters = {
				 new SQLiteParameter("@GroupId",DbType.Int64),
				 new SQLiteParameter("@GroupName",DbType.String,255),
                 new SQLiteParameter("@ParentGroupId",DbType.Int64),
                 new SQLiteParameter("@Sort",DbType.Int64),
			};

            parameters[0].Value = group.Id;
            parameters[1].Value = group.Name;
            parameters[2].Value = parentId;
            parameters[3].Value = sort;

            return parameters;
        }

        #endregion
    }
}
