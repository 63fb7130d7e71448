/*
 * Builds SQLite connections to per-shop and shared database files, creating a missing file from an
 * embedded schema script the first time its connection is requested. The returned connections are
 * not opened; the caller opens and disposes them. The query helpers run SQL through a command the
 * caller supplies.
 */
using System.Collections.Generic;
using JSON.GTA.Entity;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace JSON.GTA.Wish.DAL
{
    public static class Helper
    {
        public static SQLiteConnection CreateConnection(OnlineShop currendShop)
        {
            SQLiteConnection currentShopDBConn = new SQLiteConnection(CreateDatabase(currendShop.Databases[DatabaseType.Online].ConnectionString, "Online.sql"));
            return currentShopDBConn;
        }

        /// <summary>
        /// Product-attribute, shop and declaration connections use shared settings from
        /// DatabaseInfo rather than a particular shop.
        /// </summary>
        public static SQLiteConnection CreateProductAttrConnection()
        {
            SQLiteConnection WsAttrDBConn = new SQLiteConnection(CreateDatabase(DatabaseInfo.WsAttributeDB.ConnectionString, "WSProductAttr.sql"));
            return WsAttrDBConn;
        }

        public static SQLiteConnection CreateProductConnection(OnlineShop currentShop)
        {
            SQLiteConnection currentShopDBConn = new SQLiteConnection(CreateDatabase(currentShop.Databases[DatabaseType.Product].ConnectionString, "Product.sql"));
            return currentShopDBConn;
        }

        public static SQLiteConnection CreateShopConnection()
        {
            SQLiteConnection WsShopDBConn = new SQLiteConnection(CreateDatabase(DatabaseInfo.WSShopDB.ConnectionString, "WSShop.sql"));
            return WsShopDBConn;
        }

        public static SQLiteConnection CreateShopDeclareConnection()
        {
            SQLiteConnection WsDeclareDBConn = new SQLiteConnection(CreateDatabase(DatabaseInfo.WSDeclareDB.ConnectionString, "WSDeclare.sql"));
            return WsDeclareDBConn;
        }

        /// <summary>
        /// 数据库文件不存在时，创建数据库及指定Schema文件中的表；返回原连接字符串
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="schemaName">本程序集中Schema目录下的.sql文件名</param>
        private static string CreateDatabase(string connectionString, string schemaName)
        {
            // The file path is taken from the connection string's Data Source, and only its
            // existence is checked, so an existing file is never given the schema again.
            string fileName = new SQLiteConnectionStringBuilder(connectionString).DataSource;
            if (File.Exists(fileName)) return connectionString;
            // The folder must exist before SQLite can create the file when the connection opens.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (StreamReader reader = new StreamReader(typeof(Helper).Assembly.GetManifestResourceStream("JSON.GTA.Wish.DAL.Schema." + schemaName)))
            {
                connection.Open();
                // The whole script runs as one command, so it may hold several CREATE statements.
                using (SQLiteCommand command = new SQLiteCommand(reader.ReadToEnd(), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            return connectionString;
        }

        /// <summary>
        /// Reuses the caller's command and connection. When param is null, the command keeps any
        /// parameters left from its earlier use.
        /// </summary>
        public static DataSet GetDataSet(string sql, SQLiteCommand command, SQLiteParameter[] param, CommandType type)
        {
            command.CommandText = sql;
            command.CommandType = type;
            if (param != null)
            {
                command.Parameters.Clear();
                command.Parameters.AddRange(param);
            }
            DataSet dsComment = new DataSet();
            var adapterComment = new SQLiteDataAdapter() { SelectCommand = command };
            // Fill opens a closed connection and closes it again; each result set becomes one
            // table.
            adapterComment.Fill(dsComment);            
            return dsComment;
        }

        /// <summary>
        /// Unlike GetDataSet, this always clears the existing parameters, so null leaves the
        /// command with none.
        /// </summary>
        public static void AddParameter(this SQLiteCommand command, SQLiteParameter[] param)
        {
            command.Parameters.Clear();
            if (param != null)
            {
                foreach (SQLiteParameter p in param)
                {
                    command.Parameters.Add(p);
                }
            }
        }
    }
}
