/*
 * Creates a SQLite database's tables the first time its file is opened, by listening to
 * SQLiteConnection's global Changed event. On Opening it keeps the data source only if the file
 * name is in Schemas, the file does not exist yet and code from this assembly made the call. On
 * the following Opened event it runs the matching embedded SQL script on that connection. The
 * pending name sits in a thread-static field, so Opening and Opened must occur on the same thread.
 * Register must run before such connections open, or they are not seen.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 建立数据库：本程序集的代码打开一个还不存在的速卖通数据库文件时，按文件名执行 Schema 目录下对应的建表脚本。
    /// </summary>
    internal static class AliDatabase
    {
        /// <summary>
        /// 数据库文件名与建表脚本
        /// </summary>
        private static readonly Dictionary<string, string> Schemas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Order.db", "Order.sql" },
            { "Product.db", "Product.sql" },
            { "AliProduct.db", "Product.sql" },
            { "PlatformProduct.db", "PlatformProduct.sql" },
            { "Common.db", "Common.sql" },
            { "IssueDB.db", "Issue.sql" },
            { "AliMapping.db", "Mapping.sql" },
            { "AliBuyerLevels.db", "BuyerLevel.sql" },
            { "Logistics.db", "Logistics.sql" }
        };

        /// <summary>
        /// 正在打开的新数据库文件（打开前不存在）
        /// </summary>
        [ThreadStatic]
        private static string _newFile;

        /// <summary>
        /// 开始监视数据库连接的打开
        /// </summary>
        public static void Register()
        {
            SQLiteConnection.Changed += OnConnectionChanged;
        }

        /// <summary>
        /// 连接是否由本程序集（速卖通DAL）的代码打开；其它平台、程序同名的数据库不在此建表
        /// </summary>
        private static bool IsOpenedHere()
        {
            // Any stack frame from a type in this assembly counts, except AliDatabase's own
            // frames, which are on the stack during every call and would otherwise always match.
            return new StackTrace().GetFrames().Any(f => f.GetMethod() != null && f.GetMethod().DeclaringType != null
                && f.GetMethod().DeclaringType.Assembly == typeof(AliDatabase).Assembly && f.GetMethod().DeclaringType != typeof(AliDatabase));
        }

        private static void OnConnectionChanged(object sender, ConnectionEventArgs e)
        {
            SQLiteConnection connection = sender as SQLiteConnection;
            if (connection == null)
            {
                return;
            }
            if (e.EventType == SQLiteConnectionEventType.Opening)
            {
                string fileName = new SQLiteConnectionStringBuilder(connection.ConnectionString).DataSource;
                // Cleared on every Opening, so a name left over from an earlier open that never
                // reached Opened is not applied to this connection.
                _newFile = null;
                if (!string.IsNullOrEmpty(fileName) && Schemas.ContainsKey(Path.GetFileName(fileName)) && !File.Exists(fileName) && IsOpenedHere())
                {
                    // Creates the target directory first, so that SQLite can create the new file
                    // there.
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
                    _newFile = fileName;
                }
            }
            else if (e.EventType == SQLiteConnectionEventType.Opened && _newFile != null)
            {
                string schema = Schemas[Path.GetFileName(_newFile)];
                _newFile = null;
                // Scripts are embedded resources named JSON.GTA.Ali.DAL.Schema plus the script
                // name; Product.db and AliProduct.db both use Product.sql.
                using (StreamReader reader = new StreamReader(typeof(AliDatabase).Assembly.GetManifestResourceStream("JSON.GTA.Ali.DAL.Schema." + schema)))
                using (SQLiteCommand command = new SQLiteCommand(reader.ReadToEnd(), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
