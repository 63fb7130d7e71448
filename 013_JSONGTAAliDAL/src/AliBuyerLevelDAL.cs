/*
 * Stores and reads a buyer's credit level in the buyer-level SQLite database, one row per
 * BuyerLoginCn with the time it was last written. Writes go through SaveOrReplate, which holds the
 * class-wide DBLock and a transaction while SetBuyerLevel issues a REPLACE stamped with the
 * current time. Reads go through GetBuyerLevel, which takes no lock and treats a row older than 20
 * days as absent.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using JSON.GTA.Entity;
using JSON.GTA.API.Contract.DAL;
using System.Data.SQLite;
using System.Data;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 买家信誉等级DAL
    /// </summary>
    public class AliBuyerLevelDAL : IAliBuyerLevelDAL
    {
        /// <summary>
        /// 表锁，标记共用一个数据文件的数据表
        /// </summary>
        public static System.Threading.AutoResetEvent DBLock = new AutoResetEvent(true);

        /// <summary>
        /// 获取买家信誉等级
        /// </summary>
        /// <param name="buyerCn">买家中文账号</param>
        /// <returns>买家等级；如果不存在或已过期，则为空</returns>
        public string GetBuyerLevel(string buyerCn)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT Level,UpdateTime from BuyerLevels ");
            sql.Append(" WHERE BuyerLoginCn=@BuyerLoginCn");
            //创建search参数数组
            SQLiteParameter[] parms = new SQLiteParameter[]{                
                new SQLiteParameter("@BuyerLoginCn", DbType.String,4){
                    Value=buyerCn
                }
            };
            //执行查询语句
            DataSet dataSet = SqliteHelper.ExecuteDataSet(DatabaseInfo.AliBuyerLevel.ConnectionString, CommandType.Text, sql.ToString(), parms);
            // Only the first matching row is used; with no row the method falls through to return
            // null.
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                DataRow row = dataSet.Tables[0].Rows[0];
                // The cast requires UpdateTime to come back as a DateTime; a NULL or differently
                // typed value throws here instead of returning null.
                DateTime updateTime = (DateTime)row["UpdateTime"];
                // Levels expire after 20 days of local time: a row written 21 days ago gives
                // TotalDays of about 21, so null is returned exactly as for an unknown buyer.
                if ((DateTime.Now - updateTime).TotalDays > 20)
                {
                    return null;
                }
                return row["Level"].ToString();
            }
            return null;
        }

        /// <summary>
        /// 插入或更新数据
        /// </summary>
        public bool SaveOrReplate(string buyerCn, string level)
        {
            //获取打开表的锁
            DBLock.WaitOne();
            // The outer finally sets the lock again whether the write succeeds or throws; while it
            // is held, a second writer blocks in WaitOne.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(DatabaseInfo.AliBuyerLevel.ConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        //开始更新数据库
                        try
                        {
                            SetBuyerLevel(buyerCn, level, transaction);
                            transaction.Commit();
                            // This is the only return, so the method never returns false; every
                            // failure leaves by the rethrown exception after the rollback.
                            return true;
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            throw ex;
                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }
            }
            finally
            {
                //释放对表的锁
                DBLock.Set();
            }
        }

        /// <summary>
        /// 设置买家信誉等级
        /// </summary>
        /// <param name="buyerCn">买家账号CN表示</param>
        /// <param name="level">买家信誉等级</param>
        private void SetBuyerLevel(string buyerCn, string level, SQLiteTransaction transaction)
        {
            // REPLACE lets one call both add a new buyer and overwrite an existing row wherever
            // the table's unique key conflicts. DateTime.Now below is the timestamp that
            // GetBuyerLevel later measures the 20-day age against.
            StringBuilder sql = new StringBuilder();
            sql.Append("REPLACE into BuyerLevels(");
            sql.Append("BuyerLoginCn,Level,UpdateTime");
            sql.Append(") values(");
            sql.Append("@BuyerLoginCn,@Level,@UpdateTime");
            sql.Append(");");
            //创建search参数数组
            SQLiteParameter[] parms = new SQLiteParameter[]{
                new SQLiteParameter("@BuyerLoginCn", DbType.String){Value=buyerCn},
                new SQLiteParameter("@Level", DbType.String){ Value=level},
                new SQLiteParameter("@UpdateTime", DbType.DateTime){Value=DateTime.Now}
            };
            //执行sql语句
            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, sql.ToString(), parms);
        }
    }
}
