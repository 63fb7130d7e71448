/*
 * Reads and replaces a shop's Ali freight templates in the ALI_FREIGHT_TEMPLATE table of the
 * shop's product database. ReadAll turns each row into an AliFreightTemplate through GetEntity.
 * SaveAll rewrites the whole table in one transaction, so after a successful save the table holds
 * exactly the last list saved. CurrentShop must be set before either call, since both take their
 * connection string from it.
 */
using JSON.GTA.Entity;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using JSON.GTA.API.Contract.DAL;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// SQLite运费模板DAL
    /// </summary>
    public class DALFreightTemplate : IFreightTemplateDAL, IBaseDAL
    {
        /// <summary>
        /// 当前店铺
        /// </summary>
        public OnlineShop CurrentShop
        {
            get;
            set;
        }

        #region IFreightTemplateDAL 成员

        /// <summary>
        /// 获取所有阿里运费模板。
        /// </summary>
        /// <returns>阿里运费模板集合,如果没有则返回空集合</returns>
        public IList<AliFreightTemplate> ReadAll()
        {

            // GetEntity reads the columns of select * by name, so only TEMPLATE_ID, NAME and
            // IS_DEFAULT are used and the column order does not matter.
            StringBuilder sql = new StringBuilder();
            sql.Append("select * ");
            sql.Append(" FROM ALI_FREIGHT_TEMPLATE ");
           
            IList<AliFreightTemplate> items = new List<AliFreightTemplate>();
            //获取所有数据集

            DataSet dataSet = SqliteHelper.ExecuteDataSet(CurrentShop.ProductConnectionString, CommandType.Text, sql.ToString());
            // With no rows the loop adds nothing, so an empty list is returned rather than null.
            if (dataSet != null)
            {
                //遍历数据集中所有数据行，创建FreightTemplate对象并放入IList集合中
                foreach (DataRow item in dataSet.Tables[0].Rows)
                {
                    AliFreightTemplate m = GetEntity(item);
                    items.Add(m);
                }
            }
            return items;

        }

        /// <summary>
        /// 根据DataRow数据创建FreightTemplate对象
        /// </summary>
        /// <param name="dr">SQLite数据表中的数据行</param>
        /// <returns>FreightTemplate对象</returns>
        private AliFreightTemplate GetEntity(DataRow dr)
        {
            if (dr != null)
            {
                AliFreightTemplate Model = new AliFreightTemplate();
                // An empty TEMPLATE_ID, which includes NULL because DBNull's ToString is empty,
                // leaves ID at its default. Any other text must parse as a long, or the whole read
                // throws.
                if (dr["TEMPLATE_ID"].ToString() != "")
                {
                    Model.ID = long.Parse(dr["TEMPLATE_ID"].ToString());
                }
                Model.Name = dr["NAME"].ToString();
                if (dr["IS_DEFAULT"].ToString() != "")
                {
                    // IS_DEFAULT may come back as an integer or a boolean. "1" or "True" (compared
                    // lower-cased) give true, any other non-empty text gives false, and an empty
                    // value leaves IsDefault at its default.
                    if (dr["IS_DEFAULT"].ToString() == "1" || dr["IS_DEFAULT"].ToString().ToLower() == "true")
                    {
                        Model.IsDefault = true;
                    }
                    else
                    {
                        Model.IsDefault = false;
                    }
                }
                
                return Model;
            }
            return null;

        }

        /// <summary>
        /// 保存运费模板。
        /// </summary>
        /// <param name="items">运费模板集合</param>
        public void SaveAll(IList<AliFreightTemplate> items)
        {
            using (SQLiteConnection cn = new SQLiteConnection(CurrentShop.ProductConnectionString))
            {
                //设置连接和事务。
                cn.Open();
                using (SQLiteTransaction tran = cn.BeginTransaction())
                {
                    try
                    {
                        //先删除指定店铺的所有运费模板
                        string sqlDelete = "DELETE FROM ALI_FREIGHT_TEMPLATE";
                        // The delete runs inside the same transaction as the inserts, so a later
                        // failure rolls back to the old templates. A null or empty list therefore
                        // leaves the table empty.
                        using (SQLiteCommand deleteCommand = new SQLiteCommand(sqlDelete, cn, tran))
                        {
                            deleteCommand.ExecuteNonQuery();
                        }

                        if (items != null)
                        {
                            // The three parameter objects are created once and reused. Each loop
                            // pass assigns new values and adds the same objects to a fresh
                            // command, which is disposed before the next pass.
                            string sql = "INSERT INTO ALI_FREIGHT_TEMPLATE(TEMPLATE_ID,NAME,IS_DEFAULT) values (@TEMPLATE_ID,@NAME,@IS_DEFAULT);";
                            //创建参数对象数组并赋值
                            SQLiteParameter[] parms = new SQLiteParameter[]{
                                 new SQLiteParameter("@TEMPLATE_ID", DbType.Int64),
                                 new SQLiteParameter("@NAME", DbType.String,200),
                                 new SQLiteParameter("@IS_DEFAULT", DbType.Boolean)
                            };
                            //循环运费模板集合
                            foreach (AliFreightTemplate item in items)
                            {
                                //创建Command对象，并设置连接和事务
                                using (SQLiteCommand command = new SQLiteCommand(sql, cn, tran))
                                {
                                    //为Command对象添加创建的参数对象数组
                                    parms[0].Value = item.ID;
                                    parms[1].Value = item.Name;
                                    parms[2].Value = item.IsDefault;
                                    command.Parameters.AddRange(parms);
                                    //执行sql语句
                                    command.ExecuteNonQuery();
                                }
                            }
                        }

                        //提交事务
                        tran.Commit();
                    }
                    catch
                    {
                        //回滚事务
                        tran.Rollback();
                        // The bare throw rethrows the original exception after the rollback,
                        // keeping its stack trace.
                        throw;
                    }
                    finally
                    {
                        //释放资源
                        cn.Close();
                    }
                }
            }
        }

        #endregion
    }
}
