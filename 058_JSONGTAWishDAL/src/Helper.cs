using System.Collections.Generic;
using JSON.GTA.Entity;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace JSON.GTA.Wish.DAL
{
    public static class Helper
    {
        /// <summary>
        /// Opens nothing; the caller owns the returned connection and must open and dispose it. The
        /// shop must have an Online database entry or the lookup throws.
        /// </summary>
        public static SQLiteConnection CreateConnection(OnlineShop currendShop)
        {
            SQLiteConnection currentShopDBConn = new SQLiteConnection(currendShop.Databases[DatabaseType.Online].ConnectionString);
            return currentShopDBConn;
        }

        /// <summary>
        /// Attribute, shop and declare connections use shared databases, so they take no shop
        /// argument.
        /// </summary>
        public static SQLiteConnection CreateProductAttrConnection()
        {
            SQLiteConnection WsAttrDBConn = new SQLiteConnection(DatabaseInfo.WsAttributeDB.ConnectionString);
            return WsAttrDBConn;
        }

        /// <summary>
        /// Needs a Product database entry on the shop, or the lookup throws.
        /// </summary>
        public static SQLiteConnection CreateProductConnection(OnlineShop currentShop)
        {
            SQLiteConnection currentShopDBConn = new SQLiteConnection(currentShop.Databases[DatabaseType.Product].ConnectionString);
            return currentShopDBConn;
        }

        public static SQLiteConnection CreateShopConnection()
        {
            SQLiteConnection WsShopDBConn = new SQLiteConnection(DatabaseInfo.WSShopDB.ConnectionString);
            return WsShopDBConn;
        }

        public static SQLiteConnection CreateShopDeclareConnection()
        {
            SQLiteConnection WsDeclareDBConn = new SQLiteConnection(DatabaseInfo.WSDeclareDB.ConnectionString);
            return WsDeclareDBConn;
        }

        public static DataSet GetDataSet(string sql, SQLiteCommand command, SQLiteParameter[] param, CommandType type)
        {
            command.CommandText = sql;
            command.CommandType = type;
            // A null array keeps whatever parameters the command already holds, unlike
            // AddParameter, which always clears them.
            if (param != null)
            {
                command.Parameters.Clear();
                command.Parameters.AddRange(param);
            }
            DataSet dsComment = new DataSet();
            // Fill opens and closes the connection itself when it is closed, and leaves an already
            // open one open.
            var adapterComment = new SQLiteDataAdapter() { SelectCommand = command };
            adapterComment.Fill(dsComment);            
            return dsComment;
        }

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
