/*
 * Wraps System.Data.SQLite calls and reads typed column values. Each execute overload builds its
 * command through CreateCommand. The connection-string overloads open and dispose their own
 * connection, while the connection and transaction overloads run on one the caller owns and leave
 * it open. The column getters are IDataRecord extensions that funnel into GetValue<T>, which turns
 * null, DBNull, a missing column or a failed conversion into null or the given default.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace JSON.GTA
{
    /// <summary>
    /// SQLite 访问辅助：在连接字符串、连接或事务上执行SQL，按列名读取数据行，转换参数值。
    /// </summary>
    public static class SqliteHelper
    {
        #region 执行SQL

        /// <summary>
        /// Opens a connection for this one statement and disposes it on return, so nothing carries
        /// over between calls; returns the affected row count.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                return ExecuteNonQuery(connection, commandType, commandText, parameters);
            }
        }

        /// <summary>
        /// The connection must already be open; it is left open for the caller, and only the
        /// command is disposed.
        /// </summary>
        public static int ExecuteNonQuery(SQLiteConnection connection, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand command = CreateCommand(connection, null, commandType, commandText, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            // Runs on the transaction's own connection and enlists in the transaction, so the
            // change commits or rolls back with it.
            using (SQLiteCommand command = CreateCommand(transaction.Connection, transaction, commandType, commandText, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (SQLiteCommand command = CreateCommand(connection, null, commandType, commandText, parameters))
                {
                    // Returns the first column of the first row, or null when the statement yields
                    // no rows.
                    return command.ExecuteScalar();
                }
            }
        }

        public static object ExecuteScalar(SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand command = CreateCommand(transaction.Connection, transaction, commandType, commandText, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// 每个结果集为一个表
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (SQLiteCommand command = CreateCommand(connection, null, commandType, commandText, parameters))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                {
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
        }

        /// <summary>
        /// 第一个结果集
        /// </summary>
        public static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            // Requires at least one result set; any further result sets are read and dropped.
            return ExecuteDataSet(connectionString, commandType, commandText, parameters).Tables[0];
        }

        private static SQLiteCommand CreateCommand(SQLiteConnection connection, SQLiteTransaction transaction, CommandType commandType, string commandText, SQLiteParameter[] parameters)
        {
            SQLiteCommand command = new SQLiteCommand(commandText, connection, transaction);
            command.CommandType = commandType;
            // parameters is null only when a caller passes null explicitly; omitting it gives an
            // empty array, which adds nothing.
            if (parameters != null)
            {
                foreach (SQLiteParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        #endregion

        #region 读取列

        /// <summary>
        /// 列值为空（DBNull）时返回 null
        /// </summary>
        public static string GetString(this IDataRecord reader, string name)
        {
            // The indexer throws for an unknown column name, so unlike GetValue this method does
            // not turn a missing column into null.
            object value = reader[name];
            return value == null || value == DBNull.Value ? null : value.ToString();
        }

        /// <summary>
        /// Each typed getter is a thin wrapper on GetValue: the nullable form returns null for
        /// missing or unconvertible values, the form with a default returns that default instead.
        /// </summary>
        public static long? GetInt64(this IDataRecord reader, string name)
        {
            return GetValue<long>(reader, name);
        }

        public static long GetInt64(this IDataRecord reader, string name, long defaultValue)
        {
            return GetValue(reader, name, defaultValue);
        }

        public static double? GetDouble(this IDataRecord reader, string name)
        {
            return GetValue<double>(reader, name);
        }

        public static double GetDouble(this IDataRecord reader, string name, double defaultValue)
        {
            return GetValue(reader, name, defaultValue);
        }

        public static decimal? GetDecimal(this IDataRecord reader, string name)
        {
            return GetValue<decimal>(reader, name);
        }

        /// <summary>
        /// For text, only "1" and "true" in any case give true, so "yes" gives false, not the
        /// default; numbers go through Convert.ChangeType, so 0 is false and any other value true.
        /// </summary>
        public static bool GetBoolean(this IDataRecord reader, string name, bool defaultValue)
        {
            return GetValue(reader, name, defaultValue);
        }

        public static byte GetByte(this IDataRecord reader, string name, byte defaultValue)
        {
            return GetValue(reader, name, defaultValue);
        }

        public static DateTime? GetDateTime(this IDataRecord reader, string name)
        {
            return GetValue<DateTime>(reader, name);
        }

        public static DateTime GetDateTime(this IDataRecord reader, string name, DateTime defaultValue)
        {
            return GetValue(reader, name, defaultValue);
        }

        public static Guid GetGuid(this IDataRecord reader, string name, Guid defaultValue)
        {
            return GetValue(reader, name, defaultValue);
        }

        /// <summary>
        /// 列值转为 T；列值为空、没有该列或不能转换时返回 null
        /// </summary>
        public static T? GetValue<T>(this IDataRecord reader, string name)
            where T : struct
        {
            // Every failure inside, such as a missing column, a bad enum name or an overflow, is
            // caught and reported as null.
            try
            {
                object value = reader[name];
                if (value == null || value == DBNull.Value)
                {
                    return null;
                }
                if (value is T)
                {
                    return (T)value;
                }
                Type type = typeof(T);
                if (type.IsEnum)
                {
                    // Text is parsed by enum name, case-sensitively; a number is converted without
                    // checking it is defined, so stored 99 yields an enum value 99.
                    return (T)(value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value));
                }
                if (type == typeof(Guid))
                {
                    // A blob must be exactly 16 bytes and text must be a Guid string; anything
                    // else throws and becomes null.
                    return (T)(object)(value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString()));
                }
                if (type == typeof(bool) && value is string)
                {
                    return (T)(object)((string)value == "1" || string.Compare((string)value, "true", true) == 0);
                }
                // Invariant culture makes the text 1.5 read as 1.5 in any locale; a double
                // converted to an integer type rounds half to even, so 2.5 gives 2 and 3.5 gives
                // 4.
                return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        public static T GetValue<T>(this IDataRecord reader, string name, T defaultValue)
            where T : struct
        {
            T? value = GetValue<T>(reader, name);
            // Null from any cause, including a failed conversion, falls back to defaultValue.
            return value == null ? defaultValue : value.Value;
        }

        #endregion

        #region 参数值

        /// <summary>
        /// 空值转为 DBNull，其余原样返回
        /// </summary>
        public static object ToSqlParamterValue(this object value)
        {
            return value ?? DBNull.Value;
        }

        /// <summary>
        /// 转为SQL字符串常量：加单引号并把单引号写两遍；空值为 NULL
        /// </summary>
        public static string ToSqlValue(this string value)
        {
            // Example: it's becomes 'it''s'. Null gives the bare keyword NULL, while an empty
            // string gives ''.
            return value == null ? "NULL" : "'" + value.Replace("'", "''") + "'";
        }

        #endregion
    }
}
