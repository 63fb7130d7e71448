/*
 * Small string helpers: random alphanumeric strings, a byte count that weighs non-ASCII characters
 * double, scheme completion for addresses that begin with two slashes, URL encoding and
 * control-character removal.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringUtility
    {
        /// <summary>
        /// The set holds 62 characters, so each position is drawn uniformly from the digits and
        /// both letter cases.
        /// </summary>
        private const string RandomChars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private static readonly Random _random = new Random();

        /// <summary>
        /// 生成指定长度的随机字符串（数字与大小写字母）
        /// </summary>
        public static string BuildRandomString(int length)
        {
            var sb = new StringBuilder(length);
            // Random is not thread-safe, so the shared instance is locked for the whole loop.
            lock (_random)
            {
                for (int i = 0; i < length; i++)
                {
                    sb.Append(RandomChars[_random.Next(RandomChars.Length)]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 字节数：ASCII 字符计 1 个字节，其它字符（如中文）计 2 个字节；null 为 0
        /// </summary>
        public static int CountByteNumber(string source)
        {
            if (string.IsNullOrEmpty(source))
                return 0;
            int count = 0;
            foreach (char c in source)
            {
                // Each UTF-16 char above 0x7F adds 2. For example, "a中" gives 1 + 2 = 3, and a
                // character outside the BMP, stored as two chars, gives 4.
                count += c > 0x7F ? 2 : 1;
            }
            return count;
        }

        /// <summary>
        /// 补全地址：以 "//" 开头的补上 http:，其余原样返回
        /// </summary>
        public static string CompletionUri(this string uri)
        {
            // Only a value that starts with two slashes changes, gaining the http: scheme. Null
            // and blank values come back unchanged.
            if (!string.IsNullOrWhiteSpace(uri) && uri.StartsWith("//"))
                return "http:" + uri;
            return uri;
        }

        /// <summary>
        /// URL 编码（UTF-8）
        /// </summary>
        public static string UrlEncode(this string value)
        {
            // HttpUtility.UrlEncode uses UTF-8 and turns spaces into '+'.
            return System.Web.HttpUtility.UrlEncode(value);
        }

        /// <summary>
        /// 去掉单行文本中的无效字符：换行、制表符和其它控制字符
        /// </summary>
        public static string RemoveInvalidCharForSingle(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            // Removes every char from 0x00 to 0x1F plus 0x7F, which covers CR, LF and tab.
            // Ordinary spaces are kept.
            return Regex.Replace(value, @"[\x00-\x1F\x7F]", string.Empty);
        }
    }
}
