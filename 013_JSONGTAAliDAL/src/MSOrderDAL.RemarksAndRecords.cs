/*
 * Reads and writes order data in each shop's SQLite order database. It permanently removes
 * archived orders, counts orders, finds the latest modification time and saves an order memo. It
 * also keeps a list of order ids in AliOrderDeleteRecord that is added to, read back and removed
 * from one id at a time. Each method opens its own connection from the shop's
 * OrderConnectionString and closes it before returning. Every method except GetDeleteOrderRecord
 * first locks the OnlineShop object, so such calls passing the same shop instance run one after
 * another.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using System.Data;
using JSON.GTA.API.Contract;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;

namespace JSON.GTA.Ali.DAL
{
    public partial class MSOrderDAL : IMSOrderDAL
    {
        #region field
        /// <summary>
        /// Single shared instance of this class, created once together with the type.
        /// </summary>
        private static readonly MSOrderDAL _current = new MSOrderDAL();
        #endregion

        #region method

        /// <summary>
        /// 永久删除搁置区或归档区的订单信息。
        /// </summary>
        /// <param name="orders">要删除的订单。</param>
        public bool DeleteOrderArchive(OnlineShop currentShop, params AliOrder[] orders)
        {
            // Locking on the shop instance keeps this delete from overlapping other locked calls
            // made with the same shop object.
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    // All deletes run in one transaction, so either every given order leaves
                    // ALI_ORDER_Archive or, on any error, none of them does.
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    {
                        try
                        {
                            foreach (AliOrder order in orders)
                            {
                                // A merged order is deleted by its ID, then each of its child
                                // orders by OrderID, so the merged row and its parts are removed
                                // in the same transaction.
                                if (order.MergeFlag)
                                {
                                    string sqlString = "delete from ALI_ORDER_Archive where OrderId=@OrderId";
                                    using (SQLiteCommand cmd = new SQLiteCommand(sqlString, tran.Connection, tran))
                                    {
                                        cmd.CommandType = CommandType.Text;
                                        cmd.Parameters.AddWithValue("@OrderId", order.ID);
                                        cmd.ExecuteNonQuery();
                                    }

                                    foreach (AliOrder childOrder in order.ChildOrders)
                                    {
                                        string sqlString2 = "delete from ALI_ORDER_Archive where OrderId=@OrderId";
                                        using (SQLiteCommand cmd = new SQLiteCommand(sqlString2, tran.Connection, tran))
                                        {
                                            cmd.CommandType = CommandType.Text;
                                            cmd.Parameters.AddWithValue("@OrderId", childOrder.OrderID);
                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                }
                                else
                                {
                                    // A plain order is matched by OrderID only.
                                    string sqlString3 = "delete from ALI_ORDER_Archive where OrderId=@OrderId";
                                    using (SQLiteCommand cmd = new SQLiteCommand(sqlString3, tran.Connection, tran))
                                    {
                                        cmd.CommandType = CommandType.Text;
                                        cmd.Parameters.AddWithValue("@OrderId", order.OrderID);
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                            }
                            // The result is true only after the commit. An empty orders array
                            // commits nothing and still returns true, and a failure never returns
                            // false but throws.
                            tran.Commit();
                            return true;
                        }
                        catch (Exception)
                        {
                            // Undoes the deletes done so far, then rethrows so the caller still
                            // sees the failure.
                            tran.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        public int GetAllOrderCount(OnlineShop currentShop)
        {
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    try
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand("select Count(1) from ALI_ORDER_INFO", conn))
                        {
                            cmd.CommandType = CommandType.Text;
                            // The scalar count is converted by the ToInt32 helper, with 0 passed
                            // as its default argument.
                            return cmd.ExecuteScalar().ToInt32(0);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Finds the largest GmtModified in ALI_ORDER_INFO. SQLite's Max returns NULL when the
        /// table has no rows, and turning the scalar into the nullable result is left to
        /// ToDateTime.
        /// </summary>
        public DateTime? GetMaxGmtModified(OnlineShop currentShop)
        {
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    try
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand("select Max(GmtModified) from ALI_ORDER_INFO", conn))
                        {
                            cmd.CommandType = CommandType.Text;
                            return cmd.ExecuteScalar().ToDateTime();
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// 保存订单备注
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="remark">订单备注</param>
        /// <returns>保存成功返回真</returns>
        public Boolean SaveOrderRemark(OnlineShop shop, Int64 orderId, String remark)
        {
            lock (shop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(shop.OrderConnectionString))
                {
                    conn.Open();
                    var sb = new StringBuilder();
                    // The remark is written to the column named Mome on the row matched by
                    // ORDER_ID. Both values are bound as parameters rather than joined into the
                    // SQL text.
                    sb.Append("update [ALI_ORDER_INFO] set ");
                    sb.Append(" Mome = @Memo");
                    sb.Append(" where ORDER_ID=@OrderID ");
                    SQLiteParameter[] parameters ={
                                                  new SQLiteParameter("@OrderID",DbType.Int64){Value =orderId},
                                                  new SQLiteParameter("@Memo",DbType.String){Value = remark}};
                    // True when at least one row changed; an orderId with no ALI_ORDER_INFO row
                    // gives false rather than an error.
                    return SqliteHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters) > 0;
                }
            }
        }

        /// <summary>
        /// 保存需要删除订单
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Boolean SaveDeleteOrderRecord(OnlineShop shop, Int64 orderId)
        {
            lock (shop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(shop.OrderConnectionString))
                {
                    conn.Open();
                    var sb = new StringBuilder();
                    // REPLACE inserts the id. If a uniqueness constraint on the table already
                    // holds the same value, SQLite swaps the old row for the new one instead of
                    // failing.
                    sb.Append("REPLACE into [AliOrderDeleteRecord]( ");
                    sb.Append(" OrderId ");
                    sb.Append(") values(");
                    sb.Append("@OrderId");
                    sb.Append(")");
                    SQLiteParameter[] parameters ={
                                                  new SQLiteParameter("@OrderId",DbType.Int64){Value =orderId}
                                                  };
                    // True when SQLite reports at least one row written.
                    return SqliteHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters) > 0;
                }
            }
        }
        /// <summary>
        /// 获取删除订单记录
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public long[] GetDeleteOrderRecord(OnlineShop shop)
        {
            // Reads without locking the shop, loading the whole AliOrderDeleteRecord table into
            // one DataSet through the connection string.
            try
            {
                var sb = new StringBuilder();
                sb.Append("select * from AliOrderDeleteRecord;");
                IList<Int64> onlines = new List<Int64>();
                //打开连接，执行查询操作
                using (DataSet ds = SqliteHelper.ExecuteDataSet(shop.OrderConnectionString, CommandType.Text, sb.ToString(), null))
                {
                    using (DataTable dt = ds.Tables[0])
                    {
                        foreach (DataRow r in dt.Rows)
                        {
                            // Each row's OrderId is converted to Int64. An empty table yields an
                            // empty array, not null.
                            onlines.Add(Convert.ToInt64(r["OrderId"]));
                        }
                    }
                }
                return onlines.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Boolean DeleteOrderRecord(OnlineShop shop, Int64 orderId)
        {
            lock (shop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(shop.OrderConnectionString))
                {
                    conn.Open();
                    var sb = new StringBuilder();
                    // Removes one recorded id. The result is false when that id was not in the
                    // table.
                    sb.Append("delete from [AliOrderDeleteRecord] where OrderId=@OrderId ");

                    SQLiteParameter[] parameters ={
                                                  new SQLiteParameter("@OrderId",DbType.Int64){Value =orderId}
                                                  };
                    return SqliteHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters) > 0;
                }
            }
        }
        #endregion

    }
}
