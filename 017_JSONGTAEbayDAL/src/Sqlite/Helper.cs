/*
 * Opens SQLite connections for a shop's content and product databases, building the database file
 * from an embedded schema script the first time it is missing. It also runs queries into DataSets
 * and hands out one AutoResetEvent per shop name from a shared dictionary guarded by obj. The rest
 * packs data into flat strings for storage and unpacks it again: Encrypt and Decrypt handle string
 * grids with '^' between rows and ':' between cells, and the two ItemAttr overloads handle
 * attribute arrays with their own multi-character separators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using System.IO;
using System.Threading;
using JSON.GTA.Entity;
using JSON.GTA.Ebay.Entity;

namespace JSON.GTA.Ebay.DAL.Sqlite
{
    internal static class Helper
    {
        /// <summary>
        /// GetCurrentDBLock locks on obj so two callers asking for the same new shop at once cannot
        /// both try to add it to DBLock.
        /// </summary>
        public static object obj = new object();
        public static Dictionary<string, AutoResetEvent> DBLock = new Dictionary<string, AutoResetEvent>();
        private const char RowSplitChar = '^';
        private const char ColumnSplitChar = ':';

        public static SQLiteConnection CreateConnection(OnlineShop currentShop)
        {
            // CreateDatabase runs first, so the file and its tables exist before the caller opens
            // the returned connection; the connection is not opened here and the caller disposes
            // it.
            return new SQLiteConnection(CreateDatabase(currentShop.Databases[DatabaseType.Content].ConnectionString, "Content.sql"));
        }

        public static SQLiteConnection CreateProductConnection(OnlineShop currentShop)
        {
            return new SQLiteConnection(CreateDatabase(currentShop.Databases[DatabaseType.Product].ConnectionString, "Product.sql"));
        }

        /// <summary>
        /// 数据库文件不存在时，创建数据库及其表（Sqlite\Content.sql、Sqlite\Product.sql）
        /// </summary>
        private static string CreateDatabase(string connectionString, string schema)
        {
            // DataSource is the file path; the schema script runs only when that file is missing,
            // so an existing file is never altered here.
            string fileName = new SQLiteConnectionStringBuilder(connectionString).DataSource;
            if (!File.Exists(fileName))
            {
                // The folder must exist before SQLite can create the file on Open; CreateDirectory
                // does nothing when it already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                using (StreamReader reader = new StreamReader(typeof(Helper).Assembly.GetManifestResourceStream("JSON.GTA.Ebay.DAL.Sqlite." + schema)))
                {
                    connection.Open();
                    // The whole embedded script is sent as one command text, so all its statements
                    // run in a single call.
                    using (SQLiteCommand command = new SQLiteCommand(reader.ReadToEnd(), connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            return connectionString;
        }

        public static DataSet GetDataSet(string sql, SQLiteCommand command, SQLiteParameter[] param, CommandType type)
        {
            command.CommandText = sql;
            command.CommandType = type;
            // Parameters are replaced only when param is non-null; passing null keeps any
            // parameters left on the command by an earlier call, unlike AddParameter, which always
            // clears.
            if (param != null)
            {
                command.Parameters.Clear();
                command.Parameters.AddRange(param);
            }
            DataSet ds = new DataSet();
            SQLiteDataAdapter adpt = new SQLiteDataAdapter();
            adpt.SelectCommand = command;
            // Fill opens a closed connection and closes it again afterwards; each result set of
            // the query becomes its own table in ds.
            adpt.Fill(ds);
            return ds;
        }

        public static AutoResetEvent GetCurrentDBLock(string shopName)
        {
            lock (obj)
            {
                if (!DBLock.ContainsKey(shopName))
                {
                    // The event starts signaled, so the first WaitOne for a shop passes at once
                    // and resets it; each holder must call Set to let the next caller in.
                    DBLock.Add(shopName, new AutoResetEvent(true));
                }
                return DBLock[shopName];
            }
        }

        #region 辅助方法

        /// <summary>
        /// Values at or before 1990-01-01 count as no date, e.g. 1989-12-31 gives null; later
        /// values are converted with ToLocalTime.
        /// </summary>
        public static DateTime? IsNullOrTime(this DateTime? data)
        {
            if (data != null)
            {
                if (data.Value > new DateTime(1990, 1, 1, 0, 0, 0))
                {
                    return data.Value.ToLocalTime();
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This overload uses 1900-01-01 as its cutoff instead of 1990.
        /// </summary>
        public static DateTime? IsNullOrTime(this DateTime date)
        {
            if (date > new DateTime(1900, 1, 1, 0, 0, 0))
            {
                return date.ToLocalTime();
            }
            else
            {
                return null;
            }
        }

        public static void AddParameter(this SQLiteCommand command, SQLiteParameter[] param)
        {
            // Parameters are cleared even when param is null, leaving the command with none.
            command.Parameters.Clear();
            if (param != null)
            {
                foreach (var p in param)
                {
                    command.Parameters.Add(p);
                }
            }
        }

        private static string DecryptString(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;
            // Undoes EncryptString by turning each escaped code back into its delimiter.
            return source.Replace(((int)RowSplitChar).ToString("&\\#0"), RowSplitChar.ToString())
                .Replace(((int)ColumnSplitChar).ToString("&\\#0"), ColumnSplitChar.ToString());
        }

        private static string EncryptString(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;
            // Each delimiter inside a cell is swapped for its character code, "&#94" or "&#58",
            // so Split in Decrypt cannot break the cell there.
            return source.Replace(RowSplitChar.ToString(), ((int)RowSplitChar).ToString("&\\#0"))
                .Replace(ColumnSplitChar.ToString(), ((int)ColumnSplitChar).ToString("&\\#0"));
        }

        public static string Encrypt(string[][] source)
        {
            // Example: {{"a","b"},{"c"}} gives "a:b^c"; a null grid gives null.
            return source == null ? null : string.Join(RowSplitChar.ToString(), source.Select(r =>
                string.Join(ColumnSplitChar.ToString(), r.Select(c => EncryptString(c)))));
        }

        public static string[][] Decrypt(string source)
        {
            if (string.IsNullOrEmpty(source))
                return null;
            // Whitespace-only rows are dropped, so "a:b^^c" yields [["a","b"],["c"]], while a row
            // such as ":" is kept as two empty cells.
            string[] row = source.Split(RowSplitChar).Where(ro => !string.IsNullOrWhiteSpace(ro)).ToArray();
            string[][] all = new string[row.Length][];
            for (int i = 0; i < row.Length; i++)
            {
                all[i] = row[i].Split(ColumnSplitChar);
                for (int j = 0; j < all[i].Length; j++)
                {
                    all[i][j] = DecryptString(all[i][j]);
                }
            }
            return all;
        }

        #endregion

        public static string ItemAttr(EbayItemAttr[] attr)
        {
            if (attr != null && attr.Count() > 0)
            {
                List<string> list = new List<string>();
                foreach (var a in attr)
                {
                    // Each attribute is stored as Name|*|v1|-|v2|&|True, and attributes are joined
                    // with |+|; a null or empty array gives null.
                    list.Add(a.Name + "|*|" + string.Join("|-|", a.Value) + "|&|" + a.IsCustom.ToString());
                }
                return string.Join("|+|", list);
            }
            return null;
        }

        public static EbayItemAttr[] ItemAttr(string attr, EbayItemBusinessProduct product)
        {
            List<EbayItemAttr> list = new List<EbayItemAttr>();
            if (attr != null && attr != "")
            {
                foreach (var a in attr.Split(new string[] { "|+|" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var arrs = a.Split(new string[] { "|*|" }, StringSplitOptions.RemoveEmptyEntries);
                    var ebayItemAttr = new EbayItemAttr();
                    ebayItemAttr.Product = product;
                    ebayItemAttr.Name = arrs[0];
                    // A part without the |&| marker is still read, but then IsCustom is not set
                    // here and keeps its default.
                    if (arrs[1].IndexOf("|&|") >= 0)
                    {
                        var custom = arrs[1].Split(new string[] { "|&|" }, StringSplitOptions.None);
                        ebayItemAttr.Value = custom[0].Split(new string[] { "|-|" }, StringSplitOptions.RemoveEmptyEntries);
                        // custom[1] is the text written by bool.ToString, so Convert.ToBoolean
                        // parses it back.
                        ebayItemAttr.IsCustom = Convert.ToBoolean(custom[1]);
                    }
                    else
                    {
                        ebayItemAttr.Value = arrs[1].Split(new string[] { "|-|" }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    list.Add(ebayItemAttr);
                }
            }
            return list.ToArray();
        }
    }
}
