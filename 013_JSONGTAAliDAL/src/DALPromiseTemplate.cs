/*
 * Keeps the shop's Alibaba service-promise templates in the ALI_PROMISETEMPLATE table of the
 * product database named by CurrentShop.ProductConnectionString. ReadAll loads every row and keeps
 * only ID and NAME through GetEntity. SaveAll replaces the whole table with the given items in one
 * transaction. CurrentShop must be set before either call.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using System.Data.SQLite;
using System.Data;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 阿里平台服务承诺模板数据库操作
    /// </summary>
    public class DALPromiseTemplate : IPromiseTemplateDAL
    {



        /// <summary>
        /// 当前店铺对象
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        /// <summary>
        /// 从数据库中获取数据List对象
        /// </summary>
        /// <returns>List对象</returns>
        public IList<AliPromiseTemplate> ReadAll()
        {
            IList<AliPromiseTemplate> list = new List<AliPromiseTemplate>();
            string strQsql = "select * FROM ALI_PROMISETEMPLATE";
            // The DataSet is disposed once the rows have been copied into entities, so the result
            // holds no reference to it.
            using (DataSet DS = SqliteHelper.ExecuteDataSet(CurrentShop.ProductConnectionString, CommandType.Text, strQsql))
            {
                DataTable DT = DS.Tables[0];
                // An empty table yields an empty list, not null.
                if (DT != null && DT.Rows.Count > 0)
                {
                    foreach (DataRow DR in DT.Rows)
                    {
                        list.Add(this.GetEntity(DR));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// DataRow转实体对象
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        private AliPromiseTemplate GetEntity(DataRow dr)
        {
            AliPromiseTemplate model = new AliPromiseTemplate();
            // A null ID reads as an empty string and leaves OnineID at its default. Any other
            // value goes through Convert.ToInt64.
            if (dr["ID"].ToString() != "")
            {
                model.OnineID = Convert.ToInt64(dr["ID"]);
            }

            model.Name = dr["NAME"].ToString();
            return model;
        }

        /// <summary>
        /// 增加一批数据
        /// </summary>
        /// <param name="items">List对象</param>
        public void SaveAll(IEnumerable<AliPromiseTemplate> items)
        {
            using (SQLiteConnection connection = new SQLiteConnection(CurrentShop.ProductConnectionString))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // Existing templates are deleted first, so after a commit the table holds
                        // exactly the given items. A null sequence leaves it empty.
                        string sqlstring = "DELETE FROM ALI_PROMISETEMPLATE";
                        using (SQLiteCommand command = new SQLiteCommand(sqlstring, connection, transaction))
                        {
                            command.ExecuteNonQuery();
                        }
                        if (items != null)
                        {
                            sqlstring = "INSERT INTO ALI_PROMISETEMPLATE(ID,NAME) values (@ID,@NAME);";

                            // A single parameter pair is created once and reused across the loop.
                            // Its values are overwritten for each item before that item's command
                            // runs.
                            SQLiteParameter[] parameters = {
				           new SQLiteParameter("@ID",DbType.Int64),
				           new SQLiteParameter("@NAME",DbType.String,200)};

                            foreach (AliPromiseTemplate pt in items)
                            {
                                using (SQLiteCommand command = new SQLiteCommand(sqlstring, connection, transaction))
                                {
                                    parameters[0].Value = pt.OnineID;
                                    parameters[1].Value = pt.Name;

                                    command.Parameters.AddRange(parameters);
                                    command.ExecuteNonQuery();
                                }
                            }

                        }
                        // The delete and all inserts become visible together. If any step fails,
                        // the rollback below restores the previous templates and the exception is
                        // rethrown.
                        transaction.Commit();
                    }
                    catch
                    {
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
    }
}
