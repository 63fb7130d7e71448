/*
 * Counts and purges old orders in a shop's SQLite database, using either the ALI_ORDER_* tables or
 * the WishOrderInfo and WishInvoice pair. Each method opens its own connection from
 * ShopDB.ConnectionString, runs its statements and closes it, so calls share no state and can be
 * made in any order. A count method and the matching delete method use the same date filter, so a
 * count with a cutoff predicts how many head rows a delete with that cutoff removes. Deletes then
 * remove orphaned child rows and vacuum the file.
 */
using JSON.GTA.Archive.Entity;
using System;
using System.Data.SQLite;
using System.Linq;

namespace JSON.GTA.Archive.DAL
{
    static class OrderDAL
    {
        /// <summary>
        /// Returns the number of ALI_ORDER_INFO rows. With a null beforeDate it counts all of them;
        /// otherwise it counts those whose ORDER_DATE_BEGIN is below the cutoff, which is sent as
        /// date-only 'yyyy-MM-dd' text, so any time of day in beforeDate is dropped.
        /// </summary>
        public static int QueryQtd(ShopDB shopDB, DateTime? beforeDate)
        {
            using (var conn = new SQLiteConnection(shopDB.ConnectionString))
            {
                conn.Open();
                try
                {
                    string sql;
                    if (beforeDate.HasValue)
                        sql = "select count(*) from ALI_ORDER_INFO where ORDER_DATE_BEGIN < @beforeDate";
                    else
                        sql = string.Format("select count(*) from ALI_ORDER_INFO");

                    using (var cmd = new SQLiteCommand(sql, conn))
                    {
                        if (beforeDate.HasValue)
                            cmd.Parameters.AddWithValue("@beforeDate", beforeDate.Value.ToString("yyyy-MM-dd"));
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Same counting rule as QueryQtd, applied to WishOrderInfo.OrderTime.
        /// </summary>
        public static int QueryWishQtd(ShopDB shopDB, DateTime? beforeDate)
        {
            using (var conn = new SQLiteConnection(shopDB.ConnectionString))
            {
                conn.Open();
                try
                {
                    string sql;
                    if (beforeDate.HasValue)
                        sql = "select count(*) from WishOrderInfo where OrderTime < @beforeDate";
                    else
                        sql = string.Format("select count(*) from WishOrderInfo");

                    using (var cmd = new SQLiteCommand(sql, conn))
                    {
                        if (beforeDate.HasValue)
                            cmd.Parameters.AddWithValue("@beforeDate", beforeDate.Value.ToString("yyyy-MM-dd"));
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Deletes ALI_ORDER_INFO rows before the cutoff, then, in this order, the products,
        /// packets and packet products that no longer link to a remaining parent. Packet products
        /// come last because they hang off packets that the statement before may just have removed.
        /// </summary>
        public static void DelHistory(ShopDB shopDB, DateTime beforeDate)
        {
            using (var conn = new SQLiteConnection(shopDB.ConnectionString))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "delete from ALI_ORDER_INFO where ORDER_DATE_BEGIN < @beforeDate";
                        cmd.Parameters.AddWithValue("@beforeDate", beforeDate.ToString("yyyy-MM-dd"));
                        cmd.ExecuteNonQuery();
                        // The later statements take no parameters, so the cutoff binding is
                        // dropped before the command is reused.
                        cmd.Parameters.Clear();

                        cmd.CommandText = "delete from ALI_ORDER_PRODUCT where ORDER_ID NOT IN (SELECT ORDER_ID from ALI_ORDER_INFO)";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from ALI_ORDER_PACKET where ORDER_AUTOID NOT IN (SELECT ID from ALI_ORDER_INFO)";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from ALI_PACKET_PRODUCT where PACKET_ID NOT IN (SELECT PACKAGEID from ALI_ORDER_PACKET)";
                        cmd.ExecuteNonQuery();


                        // Rebuilds the database file so the space freed by the deletes is given
                        // back and the file shrinks.
                        cmd.CommandText = "vacuum";//回收垃圾
                        cmd.ExecuteNonQuery();
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Counterpart of DelHistory for the Wish tables: removes old WishOrderInfo rows, then
        /// WishInvoice rows whose InvoiceSeqID no longer appears in any order, then vacuums.
        /// </summary>
        public static void DelWishHistory(ShopDB shopDB, DateTime beforeDate)
        {
            using (var conn = new SQLiteConnection(shopDB.ConnectionString))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "delete from WishOrderInfo where OrderTime < @beforeDate";
                        cmd.Parameters.AddWithValue("@beforeDate", beforeDate.ToString("yyyy-MM-dd"));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        cmd.CommandText = "delete from WishInvoice where InvoiceSeqID NOT IN (SELECT InvoiceSeqID from WishOrderInfo)";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "vacuum";//回收垃圾
                        cmd.ExecuteNonQuery();
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }
    }
}
