/*
 * Holds shared helpers for the DAL classes: quoting of string values for SQL text built by hand,
 * and one AutoResetEvent per shop name for writers that use the same database file.
 */
using System.Collections.Generic;
using System.Threading;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 公共DAL
    /// </summary>
    public class CommonDAL
    {
        /// <summary>
        /// 锁对象
        /// </summary>
        public static object obj = new object();

        /// <summary>
        /// 数据总锁，标记共用一个数据文件的数据表
        /// </summary>
        public static Dictionary<string, System.Threading.AutoResetEvent> DBLock = new Dictionary<string, AutoResetEvent>();

        /// <summary>
        /// 获取替换单引号后的值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ReplaceString(string str)
        {
            // Doubles each single quote so the value can sit inside a quoted SQLite literal:
            // O'Neil becomes O''Neil. Null or empty input gives an empty string, not NULL.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            return str.Replace("'", "''");
        }

        /// <summary>
        /// 获取SQLite中String类型表示的sql字母
        /// </summary>
        /// <param name="val"></param>
        /// <returns>如果值为空，则返回NULL；不为空，替换单引号后加单引号</returns>
        public static string GetSqlString(string val)
        {
            // Unlike ReplaceString, this adds the surrounding quotes and maps null, empty or
            // whitespace to the unquoted keyword NULL: a'b becomes 'a''b'.
            if (string.IsNullOrWhiteSpace(val))
            {
                return "NULL";
            }
            else
            {
                return "'" + val.Replace("'", "''") + "'";
            }
        }


        /// <summary>
        /// 获取当前店铺的数据库锁
        /// </summary>
        /// <param name="shopName"></param>
        /// <returns></returns>
        public static AutoResetEvent GetCurrentDBLock(string shopName)
        {
            // The check-and-add runs under obj, so two threads asking for the same new shop name
            // get the same event. Each event starts signaled, so the first WaitOne returns at
            // once.
            lock (obj)
            {
                if (!DBLock.ContainsKey(shopName))
                {
                    DBLock.Add(shopName, new AutoResetEvent(true));
                }

                return DBLock[shopName];
            }
        }
    }
}
