/*
 * Each call reads every row of the Shop table in ShopId order and folds the rows by database file.
 * The first row seen for a file creates its ShopDB with that row's id, login, password and type.
 * Every row, that first one included, adds its Nickname as a Shop. The array keeps the order in
 * which files first appear.
 */
using JSON.GTA.Archive.Entity;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace JSON.GTA.Archive.DAL
{
    /// <summary>
    /// Lists the shops from the main program's user database, Data\User.db under RootPath (the
    /// file and password that JSON.GTA opens as DatabaseInfo.UserDB). Each row names a shop and its
    /// order database; shops sharing one database file give one ShopDB holding them in RefShops.
    /// </summary>
    class ShopDAL
    {
        /// <summary>
        /// Built once when the class is first used, so AppContext.RootPath must be set before then;
        /// later changes to it are not seen.
        /// </summary>
        private static readonly string ConnectionString = string.Format("Data Source={0};Version=3;Password={1};", System.IO.Path.Combine(AppContext.RootPath, "Data", "User.db"), "<user-db-password>");

        public ShopDB[] Query()
        {
            var dbs = new List<ShopDB>();
            // Keys ignore case, so Data\A.db and data\a.db count as one file.
            var dbsByFile = new Dictionary<string, ShopDB>(StringComparer.OrdinalIgnoreCase);
            using (var conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        // Creating the table when absent lets a new User.db yield an empty array
                        // instead of a query error.
                        cmd.CommandText = "create table if not exists Shop(ShopId integer, ShopLoginId text, Nickname text, ShopType integer, DBFile text, DBPassword text)";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "select ShopId, ShopLoginId, Nickname, ShopType, DBFile, DBPassword from Shop order by ShopId";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A null DBFile reads as an empty string, so all such rows share
                                // one ShopDB; a null ShopId or ShopType throws from
                                // Convert.ToInt32.
                                string dbFile = Convert.ToString(reader["DBFile"]);
                                ShopDB db;
                                if (!dbsByFile.TryGetValue(dbFile, out db))
                                {
                                    db = new ShopDB(Convert.ToInt32(reader["ShopId"]), Convert.ToString(reader["ShopLoginId"]), dbFile, Convert.ToString(reader["DBPassword"]), Convert.ToInt32(reader["ShopType"]));
                                    dbsByFile.Add(dbFile, db);
                                    dbs.Add(db);
                                }
                                db.RefShops.Add(new Shop(Convert.ToString(reader["Nickname"])));
                            }
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
            return dbs.ToArray();
        }
    }
}
