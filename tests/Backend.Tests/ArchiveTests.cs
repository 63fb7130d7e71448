/*
 * Checks the archive data layer against real SQLite files. Shops are read from Data\User.db beside
 * the program and grouped by the order database they point to. Order counting and history deletion
 * then run on tables each test builds itself. Exec opens a fresh connection per statement and
 * binds its values by position as @p0, @p1 and so on. Each test instance gets its own temp folder,
 * which the constructor creates and Dispose deletes with its contents.
 */
using JSON.GTA.Archive.DAL;
using JSON.GTA.Archive.Entity;
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Backend.Tests
{
    public class ArchiveTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "ArchiveTests" + Guid.NewGuid().ToString("N"));

        public ArchiveTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        static void Exec(string connectionString, string sql, params object[] values)
        {
            using (var conn = new SQLiteConnection(connectionString))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        static long Count(ShopDB db, string table)
        {
            using (var conn = new SQLiteConnection(db.ConnectionString))
            using (var cmd = new SQLiteCommand("select count(*) from " + table, conn))
            {
                conn.Open();
                // SQLite returns count(*) as a 64-bit integer, hence the cast to long.
                return (long)cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void ShopDALFindsTheShopDB_DelHistoryDropsOrdersOlderThanTheCutoffWithTheirRows()
        {
            // The shop list lives in Data\User.db beside the program; two shops share one order DB.
            string dataDir = Path.Combine(Path.GetDirectoryName(typeof(ShopDAL).Assembly.Location), "Data");
            Directory.CreateDirectory(dataDir);
            // The user database's connection string sits in a private static field, read by
            // reflection so rows can be inserted into it directly.
            string userDb = (string)typeof(ShopDAL).GetField("ConnectionString", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string orderDb = Path.Combine(_dir, "Order.db");
            ShopDB[] dbs;
            try
            {
                // Query runs once before the insert, which relies on the Shop table existing in
                // User.db afterwards.
                new ShopDAL().Query();
                Exec(userDb, "insert into Shop values(3, 'seller1', 'Shop A', 1, @p0, 'pwd'), (4, 'seller1', 'Shop B', 1, @p0, 'pwd')", orderDb);
                dbs = new ShopDAL().Query();
            }
            finally
            {
                // User.db is removed even when a step fails, so later runs start without these
                // shops.
                File.Delete(Path.Combine(dataDir, "User.db"));
            }
            // Both shops point at the same Order.db, so they come back as one ShopDB holding two
            // RefShops.
            ShopDB db = Assert.Single(dbs);
            Assert.Equal(new[] { "Shop A", "Shop B" }, db.RefShops.Select(s => s.Nickname));
            Assert.Equal("Shop A(seller1)" + Environment.NewLine + "Shop B(seller1)", db.DisplayShop);

            Exec(db.ConnectionString, "create table ALI_ORDER_INFO(ID integer primary key, ORDER_ID text, ORDER_DATE_BEGIN datetime);" +
                "create table ALI_ORDER_PRODUCT(ORDER_ID text); create table ALI_ORDER_PACKET(ORDER_AUTOID integer, PACKAGEID text); create table ALI_PACKET_PRODUCT(PACKET_ID text);" +
                "insert into ALI_ORDER_INFO values(1, 'old', @p0), (2, 'new', @p1);" +
                "insert into ALI_ORDER_PRODUCT values('old'), ('new'); insert into ALI_ORDER_PACKET values(1, 'pk-old'), (2, 'pk-new');" +
                "insert into ALI_PACKET_PRODUCT values('pk-old'), ('pk-new');", DateTime.Now.AddMonths(-5), DateTime.Now.AddMonths(-1));

            DateTime cutoff = DateTime.Now.AddMonths(-3);
            Assert.Equal(2, OrderDAL.QueryQtd(db, null));
            // The orders are 5 and 1 months old, so a 3-month cutoff counts only the older one,
            // while null counts all.
            Assert.Equal(1, OrderDAL.QueryQtd(db, cutoff));

            OrderDAL.DelHistory(db, cutoff);

            Assert.Equal(1, OrderDAL.QueryQtd(db, null));
            Assert.Equal(0, OrderDAL.QueryQtd(db, cutoff));
            // Child rows link by ORDER_ID, by ORDER_AUTOID matching ID, and by PACKET_ID matching
            // PACKAGEID; one row left in each table shows only the old order's rows went.
            foreach (string table in new[] { "ALI_ORDER_PRODUCT", "ALI_ORDER_PACKET", "ALI_PACKET_PRODUCT" })
                Assert.Equal(1, Count(db, table));
        }

        [Fact]
        public void DelWishHistoryDropsOldWishOrdersAndInvoicesNoOrderKeeps()
        {
            var db = new ShopDB(7, "wish1", Path.Combine(_dir, "Wish.db"), "pwd", 7);
            // Orders a and b are seven months old and c is ten days old; b and c share invoice 2,
            // and a alone uses invoice 1.
            Exec(db.ConnectionString, "create table WishOrderInfo(OrderID text, InvoiceSeqID integer, OrderTime datetime); create table WishInvoice(InvoiceSeqID integer);" +
                "insert into WishOrderInfo values('a', 1, @p0), ('b', 2, @p0), ('c', 2, @p1); insert into WishInvoice values(1), (2);",
                DateTime.Now.AddMonths(-7), DateTime.Now.AddDays(-10));

            DateTime cutoff = DateTime.Now.AddMonths(-6);
            Assert.Equal(3, OrderDAL.QueryWishQtd(db, null));
            Assert.Equal(2, OrderDAL.QueryWishQtd(db, cutoff));

            OrderDAL.DelWishHistory(db, cutoff);

            Assert.Equal(1, OrderDAL.QueryWishQtd(db, null));
            // The six-month cutoff drops a and b; invoice 1 goes with them, and invoice 2 stays
            // because c still uses it.
            Assert.Equal(1, Count(db, "WishInvoice"));
        }
    }
}
