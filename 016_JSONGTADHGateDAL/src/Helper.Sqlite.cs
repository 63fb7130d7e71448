/*
 * Opens SQLite connections to a shop's sales-data database and creates the database file and its
 * tables from an embedded script the first time. It also runs queries into DataSets, attaches
 * parameter arrays to commands, and converts nullable dates to and from tick counts. Encrypt and
 * Decrypt pack a jagged string array into one string, with '^' between rows and ';' between cells.
 * Those two characters are escaped inside cells so that Decrypt can split the string back apart.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using System.Collections.Generic;
using JSON.GTA.Entity;
using System.Data.Common;
using System.IO;

namespace JSON.GTA.DHGate.DAL
{
    internal static class Helper
    {

        #region 私有字段

        /// <summary>
        /// Separates rows in the string built by Encrypt.
        /// </summary>
        private const char RowSplitChar = '^';

        /// <summary>
        /// Separates cells within one row of that string.
        /// </summary>
        private const char ColumnSplitChar = ';';

        #endregion

        #region 公共方法

        /// <summary>
        /// 创建Order SQLite连接
        /// </summary>
        /// <param name="currentShop">当前店铺</param>
        /// <returns></returns>
        public static SQLiteConnection CreateOrderCollection(OnlineShop currentShop)
        {
            // The enum value is cast and used as a list index, so the order of the shop's
            // Databases list must match DatabaseType.
            string connectionString = currentShop.Databases[(int)DatabaseType.SalesData].ConnectionString;
            // Runs before the connection is handed out, so the file and tables already exist when
            // the caller opens it.
            CreateDatabase(connectionString);
            return new SQLiteConnection(connectionString);
        }

        /// <summary>
        /// 数据库文件不存在时，创建数据库及Schema.sql中的表
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        private static void CreateDatabase(string connectionString)
        {
            string fileName = new SQLiteConnectionStringBuilder(connectionString).DataSource;
            // An existing file is left untouched, so later changes to the schema script never
            // reach it.
            if (File.Exists(fileName)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (StreamReader reader = new StreamReader(typeof(Helper).Assembly.GetManifestResourceStream("JSON.GTA.DHGate.DAL.Schema.sql")))
            {
                connection.Open();
                // The whole script is sent as one command text, so it may hold several statements
                // that run in order.
                using (SQLiteCommand command = new SQLiteCommand(reader.ReadToEnd(), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 获取DataSet
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="command"></param>
        /// <param name="param"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DataSet GetDataSet(string sql, SQLiteCommand command, SQLiteParameter[] param, CommandType type)
        {
            // The caller's command is reused and its text and type are overwritten. When param is
            // null, parameters from an earlier use stay attached.
            command.CommandText = sql;
            command.CommandType = type;
            if (param != null)
            {
                command.Parameters.Clear();
                command.Parameters.AddRange(param);
            }
            DataSet ds = new DataSet();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter() { SelectCommand = command };
            adapter.Fill(ds);
            return ds;
        }
        /// <summary>
        /// A null date stays null; otherwise only the tick count is kept.
        /// </summary>
        public static long? ToTicks(this DateTime? date)
        {
            if (date.HasValue)
            {
                return date.Value.Ticks;
            }
            return null;
        }
        /// <summary>
        /// Despite the shared name, this overload turns ticks back into a date. The result's Kind
        /// is Unspecified, so a Utc or Local marking from the original value does not survive the
        /// round trip.
        /// </summary>
        public static DateTime? ToTicks(this long? ticks)
        {
            if (ticks.HasValue)
            {
                return new DateTime(ticks.Value);
            }
            return null;
        }

        /// <summary>
        /// 添加SQL参数.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="param"></param>
        public static void AddParameters(this SQLiteCommand command, SQLiteParameter[] param)
        {
            // Unlike GetDataSet, this always clears first, so a null array leaves the command with
            // no parameters.
            command.Parameters.Clear();
            if (param != null)
            {
                foreach (SQLiteParameter p in param)
                {
                    command.Parameters.Add(p);
                }
            }
        }

        #endregion

        #region SqlLite专用
        private static string DecryptString(string source)
        {
            if (string.IsNullOrEmpty(source)) return source;
            // Reverses EncryptString by turning "&#94" back into '^' and "&#59" back into ';'.
            return source.Replace(((int)RowSplitChar).ToString("&\\#0"), RowSplitChar.ToString()).Replace(((int)ColumnSplitChar).ToString("&\\#0"), ColumnSplitChar.ToString());
        }

        private static string EncryptString(string source)
        {
            if (string.IsNullOrEmpty(source)) return source;
            // The "&\#0" format writes the character's numeric code as "&#94" or "&#59", which
            // holds neither split character.
            return source.Replace(RowSplitChar.ToString(), ((int)RowSplitChar).ToString("&\\#0")).Replace(ColumnSplitChar.ToString(), ((int)ColumnSplitChar).ToString("&\\#0"));
        }

        /// <summary>
        /// 加密.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Encrypt(string[][] source)
        {
            if (source != null)
            {
                // Example: {{"a","b;c"},{"d"}} becomes "a;b&#59c^d".
                return string.Join(RowSplitChar.ToString(), source.Select(r => string.Join(ColumnSplitChar.ToString(), r.Select(c => EncryptString(c)))));
            }

            return null;
        }

        /// <summary>
        /// 解密.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string[][] Decrypt(string source)
        {
            // An empty string gives null rather than an empty array. So does the output of Encrypt
            // for an empty array or for a single empty row, since both are "".
            if (string.IsNullOrEmpty(source)) return null;
            string[] rows = source.Split(new char[] { RowSplitChar });
            string[][] result = new string[rows.Length][];
            for (int i = 0; i < rows.Length; i++)
            {
                // Splitting on the raw characters is sound because Encrypt escaped them inside
                // cells. For example, "a;b&#59c^d" splits into {"a","b&#59c"} and {"d"}, and the
                // escape is then undone to give "b;c".
                result[i] = rows[i].Split(new char[] { ColumnSplitChar });
                for (int j = 0; j < result[i].Length; j++)
                {
                    result[i][j] = DecryptString(result[i][j]);
                }
            }

            return result;
        }

        #endregion

    }
}
