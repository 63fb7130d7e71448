/*
 * Stores and reads Wish shop settings in a SQLite table named WishShop. Each public method opens
 * its own connection from Helper.CreateShopConnection, runs one statement and closes the
 * connection in finally, so no connection outlives a call. Writes go through insertOrReplaceShop,
 * which issues a parameterised REPLACE. The two reads select rows by LoginMemberId and turn each
 * row into a WishShop through getNewShop.
 */
using JSON.GTA.Wish.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using JSON.GTA.Entity;

namespace JSON.GTA.Wish.DAL.Sqlite
{
    public class ShopDAL : IShopDAL
    {
        public ShopDAL(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }
        /// <summary>
        /// Set once by the constructor; the private setter keeps outside code from replacing it.
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }

        #region 店铺设置

        /// <summary>
        /// 插入或者更新店铺设置
        /// </summary>
        /// <param name="shop">店铺设置</param>
        /// <returns>true:成功 false:失败</returns>
        public bool InsertOrUpdateShop(WishShop shop)
        {
            // A fresh connection per call; the using block disposes it even when Open or the write
            // throws.
            using(var conn = Helper.CreateShopConnection())
            {
                conn.Open();
                // Returns what insertOrReplaceShop reports; a database error reaches the caller
                // after finally has closed the connection.
                try { return insertOrReplaceShop(shop, conn); }
                catch(Exception ex) { throw ex; }
                finally { conn.Close(); }
            }
        }

        /// <summary>
        /// 插入或者更新店铺设置
        /// </summary>
        /// <param name="shop">店铺设置</param>
        /// <param name="connection">SQLlite数据库连接</param>
        /// <returns>true:成功 false:失败</returns>
        private static bool insertOrReplaceShop(WishShop shop, SQLiteConnection connection)
        {
            // The connection must already be open; this method neither opens nor closes it, so the
            // caller owns its lifetime.
            using(var cmd = connection.CreateCommand())
            {
                StringBuilder commandSql = new StringBuilder();
                // SQLite's REPLACE inserts the row, and if it breaks a UNIQUE or PRIMARY KEY
                // constraint it first deletes the clashing row, so saving an existing shop
                // overwrites every listed column instead of failing.
                commandSql.Append("replace into WishShop(");
                commandSql.Append("ShopSeqID,LoginMemberId,ShopName,ShopToken,ShopMerchantId,RefreshToken,UpdateTime,OrderLastTime,IsEnable");
                commandSql.Append(") values(");
                commandSql.Append("@ShopSeqID,@LoginMemberId,@ShopName,@ShopToken,@ShopMerchantId,@RefreshToken,@UpdateTime,@OrderLastTime,@IsEnable");
                commandSql.Append(");");
                // Each placeholder in the SQL is bound here by matching name; 200 and 250 are the
                // declared sizes of the text parameters.
                SQLiteParameter[] pars = {
                                        new SQLiteParameter("@ShopSeqID",DbType.Int32){Value=shop.ShopSeqID},
                                        new SQLiteParameter("@LoginMemberId",DbType.Int32){Value=shop.LoginMemberId},
                                        new SQLiteParameter("@ShopName",DbType.String,200){Value=shop.ShopName},
                                        new SQLiteParameter("@ShopToken",DbType.String,250){Value=shop.ShopToken},
                                        new SQLiteParameter("@ShopMerchantId",DbType.String,250){Value=shop.ShopMerchantId},
                                        new SQLiteParameter("@RefreshToken",DbType.String,250){Value=shop.RefreshToken},
                                        new SQLiteParameter("@UpdateTime",DbType.DateTime){Value=shop.UpdateTime},
                                        new SQLiteParameter("@OrderLastTime",DbType.DateTime){Value=shop.OrderLastTime},
                                        new SQLiteParameter("@IsEnable",DbType.Boolean){Value=shop.IsEnable},
                                    };
                Helper.AddParameter(cmd, pars);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = commandSql.ToString();
                // ExecuteNonQuery returns the number of rows changed; any positive count means
                // success, and zero gives false.
                if(cmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 获取旧版还未新增LoginMemberId列存储LoginMemberId的店铺数据
        /// </summary>
        /// <returns>returns 返回已设置的店铺列表</returns>
        public WishShop[] GetOldShop()
        {
            using(var conn = Helper.CreateShopConnection())
            {
                conn.Open();
                try
                {
                    using(var cmd = conn.CreateCommand())
                    {
                        StringBuilder querySql = new StringBuilder();
                        // 对于LoginMemberId==1则表示是新添加的列，使用时认为是数据库默认值
                        querySql.AppendFormat("select * from WishShop where ifnull(loginmemberid,1)==1;");
                        // GetDataSet gets no parameters because the filter is literal SQL text,
                        // and the rows are read from its first table.
                        using(var ds = Helper.GetDataSet(querySql.ToString(), cmd, null, CommandType.Text))
                        {
                            using(var dt = ds.Tables[0])
                            {
                                IList<WishShop> oldShop = new List<WishShop>();
                                foreach(DataRow dr in dt.Rows)
                                {
                                    // getNewShop always returns an object, so each selected row
                                    // yields one element of the result.
                                    var newSortRuleSetting = getNewShop(dr);
                                    if(newSortRuleSetting != null)
                                    {
                                        oldShop.Add(newSortRuleSetting);
                                    }
                                }
                                // When no row matches, the result is an empty array, not null.
                                return oldShop.ToArray();
                            }
                        }
                    }
                }
                catch(Exception ex) { throw ex; }
                finally { conn.Close(); }
            }
        }

        /// <summary>
        /// 获取指定登录会员的店铺
        /// </summary>
        /// <param name="memberId">系统登录会员ID</param>
        /// <returns>返回已设置的店铺列表</returns>
        public WishShop[] GetShop(int memberId)
        {
            using(var conn = Helper.CreateShopConnection())
            {
                conn.Open();
                try
                {
                    using(var cmd = conn.CreateCommand())
                    {
                        StringBuilder querySql = new StringBuilder();
                        // memberId is an int, so only a number is formatted into the text; for
                        // memberId 5 the query is select * from WishShop where LoginMemberId==5;
                        // and == is SQLite's equality operator, the same as =.
                        querySql.AppendFormat("select * from WishShop where LoginMemberId=={0};", memberId);
                        using(var ds = Helper.GetDataSet(querySql.ToString(), cmd, null, CommandType.Text))
                        {
                            using(var dt = ds.Tables[0])
                            {
                                IList<WishShop> enableShop = new List<WishShop>();
                                foreach(DataRow dr in dt.Rows)
                                {
                                    var newSortRuleSetting = getNewShop(dr);
                                    if(newSortRuleSetting != null)
                                    {
                                        enableShop.Add(newSortRuleSetting);
                                    }
                                }
                                // When no shop belongs to the member, this returns an empty array.
                                return enableShop.ToArray();
                            }
                        }
                    }
                }
                catch(Exception ex) { throw ex; }
                finally { conn.Close(); }
            }
        }

        /// <summary>
        /// 获取SQLiteDR收据的WishShop
        /// </summary>
        /// <param name="dr">数据库中取出的数据集</param>
        /// <returns>返回收据为WishShop的数据类型</returns>
        private WishShop getNewShop(DataRow dr)
        {
            // A NULL text column reads as DBNull, whose ToString() is an empty string, so such
            // columns become "" on the WishShop rather than null.
            WishShop Shop = new WishShop();
            // Do Not check Null｜Empty｜WhiteSpace
            if(dr["ShopToken"].ToString() != null) { Shop.ShopToken = dr["ShopToken"].ToString(); }
            // LoginMemberId is set only when the value is neither NULL nor blank; otherwise the
            // WishShop default stays.
            if(dr["LoginMemberId"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["LoginMemberId"].ToString())) { Shop.LoginMemberId = Convert.ToInt32(dr["LoginMemberId"]); }
            // Do Not check Null｜Empty｜WhiteSpace
            if(dr["ShopSeqID"].ToString() != null) { Shop.ShopSeqID = Convert.ToInt32(dr["ShopSeqID"]); }
            // Do Not check Null｜Empty｜WhiteSpace
            if(dr["ShopName"].ToString() != null) { Shop.ShopName = dr["ShopName"].ToString(); }
            // Do Not check Null｜Empty｜WhiteSpace
            if(dr["ShopMerchantId"] != null) { Shop.ShopMerchantId = dr["ShopMerchantId"].ToString(); }
            // Do Not check Null｜Empty｜WhiteSpace
            if(dr["RefreshToken"] != null) { Shop.RefreshToken = dr["RefreshToken"].ToString(); }
            // Do Not check Null｜Empty｜WhiteSpace
            if(dr["UpdateTime"].ToString() != null) { Shop.UpdateTime = Convert.ToDateTime(dr["UpdateTime"]); }
            // OrderLastTime and, on the next line, IsEnable are skipped when NULL, which leaves
            // the WishShop defaults in place.
            if(dr["OrderLastTime"] != DBNull.Value && dr["OrderLastTime"].ToString() != null) { Shop.OrderLastTime = Convert.ToDateTime(dr["OrderLastTime"]); }
            if(dr["IsEnable"] != DBNull.Value && dr["IsEnable"].ToString() != null) { Shop.IsEnable = Convert.ToBoolean(dr["IsEnable"]); }
            // The object is returned even if some fields were skipped, so callers get a partly
            // filled WishShop rather than null.
            return Shop;
        }

        #endregion

    }
}
